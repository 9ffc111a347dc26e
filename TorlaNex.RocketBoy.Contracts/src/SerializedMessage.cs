/*
 * Network envelope: a message type byte, sender id, payload bytes and an encryption flag go over
 * the wire, while thisServerOnly stays local. SetData and GetData turn a contract object into the
 * payload and back through TypeModelSerializer. protocol picks UDP for Ping and NetViewStateUpdate
 * and TCP for every other type. Reset clears everything but the type, so an instance can be
 * reused.
 */
using System;
using System.Diagnostics;
using TorlaNex.RocketBoy.Utilities;
using ProtoBuf;
namespace TorlaNex.RocketBoy.Contracts
{
	[System.Serializable]
	[ProtoContract]
	public class SerializedMessage
	{
		/// <summary>
		/// fieldid:1
		/// </summary>
		[ProtoMember(1)]
		public byte type { get; set; }
		/// <summary>
		/// fieldid:2
		/// </summary>
		[ProtoMember(2)]
		public Guid senderId { get; set; }
		/// <summary>
		/// fieldid:3
		/// </summary>
		[ProtoMember(3)]
		public byte[] data { get; set; }
		/// <summary>
		/// fieldid:4
		/// </summary>
		[ProtoMember(4)]
		public bool encrypted { get; set; }
		/// <summary>
		/// Not serialized, so the flag never reaches the other end.
		/// </summary>
		[ProtoIgnore]
		public bool thisServerOnly { get; set; }
	
		[ProtoIgnore]
		public MsgType msgType { get { return (MsgType) type;}}
		[ProtoIgnore]
		public MessageProtocol protocol
		{
			get
			{
				switch(msgType)
				{
				case MsgType.Ping:
				case MsgType.NetViewStateUpdate:
					return MessageProtocol.UDP;
				}
				return MessageProtocol.TCP;
			}
		}
		public SerializedMessage()
		{
		}
		public SerializedMessage(MsgType type):this()
		{
			this.type = (byte)type;
		}
		public T GetData<T>()
		{
			// A missing or empty payload yields default(T), which is null for reference types,
			// without calling the deserializer.
			if (this.data == null || this.data.Length == 0) return default(T);
			return TypeModelSerializer.Deserialize<T>(this.data);
		}
		public SerializedMessage SetData(object contract)
		{
			this.data = TypeModelSerializer.Serialize(contract);
			// Returns the same instance so the call can be chained after the constructor.
			return this;
		}
		public override bool Equals(object obj)
		{
			if(obj is SerializedMessage)
			{
				var other = (SerializedMessage)obj;
				// Compares type, sender and then payload byte by byte. encrypted and
				// thisServerOnly take no part.
				if(this.type != other.type)
				{
					return false;
				}
				if(this.senderId != other.senderId)
				{
					return false;
				}
				// A message without data equals only another without data.
				if(other.data == null || this.data == null)
				{
					return other.data == this.data;
				}
				if(other.data.Length != this.data.Length)
				{
					return false;
				}
				for(int i = 0; i < this.data.Length;i++)
				{
					if(other.data[i] != this.data[i])
					{
						return false;
					}
				}
				return true;
			}
			// For an object that is not a message this falls back to reference equality, which
			// gives false.
			return base.Equals(obj);
		}
		public override int GetHashCode()
		{
			// No data hashes as empty data does, so equal messages without data hash alike.
			if (data == null)
				return int.MinValue;

			// doesn't need to be super exact
			int hashcode = int.MinValue;
			// For each byte b, adds 1 << b, where C# uses only the low five bits of the shift
			// count. The sum starts from int.MinValue and wraps on overflow, and byte order has no
			// effect. For data {1, 3} the result is MinValue + 2 + 8.
			for (int i = 0; i < data.Length; i++)
				hashcode += 1 << data[i];
			return hashcode;
		}

		public void Reset()
		{
			// type is kept, so a reset message still reports the same msgType and protocol.
			this.data = null;
			this.encrypted = false;
			this.senderId = System.Guid.Empty;
			this.thisServerOnly = false;
		}
		/// <summary>
		/// Calls to this are removed at compile time unless LOG_TIMING is defined, and the body is
		/// empty either way.
		/// </summary>
		[Conditional ("LOG_TIMING")]
		public void LogTiming(string key)
		{
		}
		public string GetTimings()
		{
			return string.Empty;
		}
	}
}
