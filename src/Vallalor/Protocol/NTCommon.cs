/*
 * protobuf-net message holding one required int netId; MatchEventNtf and MatchRandomReq embed it
 * as their field 1.
 */
using UnityEngine;
using System;
using ProtoBuf;
namespace Vallalor.Protocol{
	[global::ProtoBuf.ProtoContract(Name=@"NTCommon")]
	[global::System.Serializable]
	public class NTCommon : global::ProtoBuf.IExtensible
	{
		public NTCommon() {}
		
		private int _netId;
		/// <summary>
		/// Because it is required, netId is written even when it is 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"netId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int netId
		{
			get { return _netId; }
			set { _netId = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
