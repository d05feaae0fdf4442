/*
 * protobuf-net message with a required NTCommon header, a required int eventId and two optional
 * int parameters.
 */
using UnityEngine;
using System;
using ProtoBuf;
namespace Vallalor.Protocol{
	[global::ProtoBuf.ProtoContract(Name=@"MatchEventNtf")]
	[global::System.Serializable]
	public class MatchEventNtf : global::ProtoBuf.IExtensible
	{
		public MatchEventNtf() {}
		
		private NTCommon _common;
		/// <summary>
		/// The header is written as a length-delimited sub-message under field 1.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"common", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public NTCommon common
		{
			get { return _common; }
			set { _common = value; }
		}
		private int _eventId;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"eventId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int eventId
		{
			get { return _eventId; }
			set { _eventId = value; }
		}
		
		private int _param1 = default(int);
		/// <summary>
		/// With DefaultValue 0, protobuf-net skips the field when it equals 0, so a sent 0 and a
		/// missing field both read back as 0; param2 below behaves the same.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"param1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
		public int param1
		{
			get { return _param1; }
			set { _param1 = value; }
		}
		
		private int _param2 = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"param2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
		public int param2
		{
			get { return _param2; }
			set { _param2 = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Unknown fields read from the wire are kept here, created on demand.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
