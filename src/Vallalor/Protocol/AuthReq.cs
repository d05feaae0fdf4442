/*
 * protobuf-net message for authentication that ChatProcessor.Login builds and serializes. Field 1
 * is the int id and field 2 is the token string, and both are marked required.
 */
using UnityEngine;
using System;
using ProtoBuf;
namespace Vallalor.Protocol{
	[global::ProtoBuf.ProtoContract(Name=@"AuthReq")]
	[global::System.Serializable]
	public class AuthReq : global::ProtoBuf.IExtensible
	{
		public AuthReq() {}
		
		private int _id;
		/// <summary>
		/// Required fields are written even at their default, so an id of 0 still appears on the
		/// wire.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		private string _token;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"token", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string token
		{
			get { return _token; }
			set { _token = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Holds fields read from the wire that the contract does not list; storage is created only
		/// when createIfMissing is true.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
