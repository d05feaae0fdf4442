/*
 * protobuf-net message for three required float coordinates.
 */
using UnityEngine;
using System;
using ProtoBuf;
namespace Vallalor.Protocol{
	[global::ProtoBuf.ProtoContract(Name=@"NTVector3")]
	[global::System.Serializable]
	public class NTVector3 : global::ProtoBuf.IExtensible
	{
		public NTVector3() {}
		
		private float _x;
		/// <summary>
		/// FixedSize writes each float as 4 raw bytes after a 1-byte tag, so a full vector is
		/// always 15 bytes whatever the values.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"x", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float x
		{
			get { return _x; }
			set { _x = value; }
		}
		private float _y;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"y", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float y
		{
			get { return _y; }
			set { _y = value; }
		}
		private float _z;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"z", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float z
		{
			get { return _z; }
			set { _z = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Keeps fields read from the wire that are not among x, y and z.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
