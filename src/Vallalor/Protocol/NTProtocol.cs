/*
 * protobuf-net envelope in the form that ChatProcessor.Process receives messages. Only version is
 * required. The int fields 2 to 5, the data bytes, the timestamp and sidx are optional and are
 * left off the wire at their defaults, so a zero or null value reads back the same as an absent
 * one.
 */
using UnityEngine;
using System;
using ProtoBuf;
namespace Vallalor.Protocol{
	[global::ProtoBuf.ProtoContract(Name=@"NTProtocol")]
	[global::System.Serializable]
	public class NTProtocol : global::ProtoBuf.IExtensible
	{
		public NTProtocol() {}
		
		private int _version;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int version
		{
			get { return _version; }
			set { _version = value; }
		}
		
		private int _type = default(int);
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
		/// Raw bytes written with a length prefix; null is not written and reads back as null.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(default(byte[]))]
		public byte[] data
		{
			get { return _data; }
			set { _data = value; }
		}
		
		private long _timestamp = default(long);
		/// <summary>
		/// A long in varint form; this contract does not fix its unit.
		/// </summary>
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"timestamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(long))]
		public long timestamp
		{
			get { return _timestamp; }
			set { _timestamp = value; }
		}
		
		private int _sidx = default(int);
		/// <summary>
		/// Field 8 has no match in NetworkMsg, so a NetworkMsg reading these bytes keeps sidx in
		/// its extension storage rather than in a property.
		/// </summary>
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"sidx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
		public int sidx
		{
			get { return _sidx; }
			set { _sidx = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Extension storage for unknown fields, created only when createIfMissing is true.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
