/*
 * protobuf-net request with a required NTCommon header, a required user id and an optional mode
 * that defaults to 0.
 */
using UnityEngine;
using System;
using ProtoBuf;
namespace Vallalor.Protocol{
	[global::ProtoBuf.ProtoContract(Name=@"MatchRandomReq")]
	[global::System.Serializable]
	public class MatchRandomReq : global::ProtoBuf.IExtensible
	{
		public MatchRandomReq() {}
		
		private NTCommon _common;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"common", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public NTCommon common
		{
			get { return _common; }
			set { _common = value; }
		}
		private int _userID;
		/// <summary>
		/// TwosComplement is plain varint encoding, so a negative userID such as -1 takes ten bytes
		/// on the wire while small positive values take one.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"userID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int userID
		{
			get { return _userID; }
			set { _userID = value; }
		}
		
		private int _mode = default(int);
		/// <summary>
		/// A mode of 0 is left off the wire, and a reader sees 0 either way.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"mode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
		public int mode
		{
			get { return _mode; }
			set { _mode = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
