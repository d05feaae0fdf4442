/*
 * protobuf-net envelope with a required int version, optional routing ints, optional payload bytes
 * and an optional long timestamp; optional fields at their defaults are not written.
 */
using UnityEngine;
using System;
using ProtoBuf;
namespace Vallalor.protocal{
	/// <summary>
	/// Same fields 1-7 as NTProtocol, without sidx, in the Vallalor.protocal namespace. Either
	/// message can read the other's shared fields, so renumbering here breaks that match.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"NetworkMsg")]
	[global::System.Serializable]
	public class NetworkMsg : global::ProtoBuf.IExtensible
	{
		public NetworkMsg() {}
		
		private int _version;
		/// <summary>
		/// Because version is required, it is written even when it is 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int version
		{
			get { return _version; }
			set { _version = value; }
		}
		
		private int _type = default(int);
		/// <summary>
		/// With DefaultValue 0, a type of 0 is skipped on write, and a reader cannot tell it from
		/// an absent field; stype, dtype and cid below work the same way.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		
		private int _stype = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"stype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
		public int stype
		{
			get { return _stype; }
			set { _stype = value; }
		}
		
		private int _dtype = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"dtype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
		public int dtype
		{
			get { return _dtype; }
			set { _dtype = value; }
		}
		
		private int _cid = default(int);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"cid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
		public int cid
		{
			get { return _cid; }
			set { _cid = value; }
		}
		
		private byte[] _data = default(byte[]);
		/// <summary>
		/// Payload bytes are length-prefixed, and a null array is not written.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(default(byte[]))]
		public byte[] data
		{
			get { return _data; }
			set { _data = value; }
		}
		
		private long _timestamp = default(long);
		/// <summary>
		/// Timestamp as a varint long; the default 0 is skipped.
		/// </summary>
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"timestamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(long))]
		public long timestamp
		{
			get { return _timestamp; }
			set { _timestamp = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Fields this contract lacks, such as an NTProtocol sidx at field 8, are kept here on read
		/// and written out again when this object is serialized.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
