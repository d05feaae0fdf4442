/*
 * protobuf-net error message with a required int code and an optional text message.
 */
using UnityEngine;
using System;
using ProtoBuf;
namespace Vallalor.Protocol{
	[global::ProtoBuf.ProtoContract(Name=@"NTProtocolError")]
	[global::System.Serializable]
	public class NTProtocolError : global::ProtoBuf.IExtensible
	{
		public NTProtocolError() {}
		
		private int _code;
		/// <summary>
		/// Because it is required, code is written even when it is 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int code
		{
			get { return _code; }
			set { _code = value; }
		}
		
		/// <summary>
		/// The initializer and DefaultValue are both "", so an empty message is not written and a
		/// missing one reads as "" rather than null.
		/// </summary>
		private string _message = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"message", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string message
		{
			get { return _message; }
			set { _message = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
