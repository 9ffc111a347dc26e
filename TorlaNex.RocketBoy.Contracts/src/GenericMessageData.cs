/*
 * Wraps an arbitrary object for protobuf by storing its serialized bytes and a numeric type id
 * from ClassTypeHelper. protobuf-net calls SerializeData before writing and DeserializeData after
 * reading, so data is rebuilt on the receiving side.
 */
using System;
using TorlaNex.RocketBoy.Utilities;
using ProtoBuf;
namespace TorlaNex.RocketBoy.Contracts
{
	[ProtoContract]
	[System.Serializable]
	public class GenericMessageData
	{
		[ProtoIgnore]
		public object data { get; set; }
		[ProtoMember(1)]
		public byte[] serializedData { get; set; }
		[ProtoMember(2)]
		public int serializedType { get; set; }
		public GenericMessageData()
		{
			// Starting with an empty array lets DeserializeData test Length with no null check
			// when no payload was set.
			serializedData = new byte[0];
		}
		public GenericMessageData(object data):this()
		{
			this.data = data;
		}
		[ProtoBeforeSerialization]
		public void SerializeData()
		{
			if (data != null)
			{
				serializedData = TypeModelSerializer.Serialize(data);
				// GetId throws ArgumentException for a type missing from the type table, which
				// stops the serialization.
				serializedType = ClassTypeHelper.GetId(data.GetType().AssemblyQualifiedName);
			}
		}
		[ProtoAfterDeserialization]
		public void DeserializeData()
		{
			if (serializedData.Length > 0)
			{
				data = TypeModelSerializer.Deserialize(serializedData, ClassTypeHelper.GetClassType(serializedType));
			}
		}
		/// <summary>
		/// DO NOT CALL THIS ON THE CLIENT
		/// </summary>
		public T GetData<T>()
		{
			return (T) data;
		}
		public override string ToString()
		{
			return data != null ? data.ToString() : string.Empty;
		}
		public override bool Equals(object obj)
		{
			// Equality is reference identity of the wrapped objects, not a comparison of their
			// serialized bytes.
			return obj is GenericMessageData && ((GenericMessageData) obj).data == data;
		}

		public override int GetHashCode()
		{
			// Null data is equal to null data, so all such messages hash alike.
			if (data != null) return data.GetHashCode();
			return 0;
		}
	}
}
