/*
 * Static protobuf-net helpers that move objects to and from byte arrays and streams through one
 * shared TypeModel. SetSerializer installs a model that every later call uses. Until a model is
 * set, or after null is set, the runtime default model applies.
 */
using System.IO;
using ProtoBuf;
using ProtoBuf.Meta;
using TorlaNex.RocketBoy.Contracts;
using TorlaNex.RocketBoy.Contracts.AbilitySystem;

namespace TorlaNex.RocketBoy.Contracts
{
	public static class TypeModelSerializer
	{
		static TypeModel m_AssignedSerializer = null;
		public static TypeModel Serializer
		{
			get { return m_AssignedSerializer == null ? RuntimeTypeModel.Default : m_AssignedSerializer; }
		}

		public static void SetSerializer(TypeModel model)
		{
			m_AssignedSerializer = model;
		}

		public static byte[] Serialize(object obj)
		{
			using(MemoryStream ms = new MemoryStream())
			{
				Serializer.Serialize(ms, obj);
				return ms.ToArray();
			}
		}

		public static object Deserialize(byte[] bytes, System.Type type)
		{
			using(MemoryStream ms = new MemoryStream(bytes))
			{
				return Serializer.Deserialize(ms, null, type);
			}
		}
		
		public static T Deserialize<T>(byte[] bytes)
		{
			return (T)Deserialize(bytes, typeof(T));
		}
		
		public static T Deserialize<T>(Stream stream, PrefixStyle prefix)
		{
			// Reads one length-prefixed message in the given prefix style, passing field number 0.
			return (T)Serializer.DeserializeWithLengthPrefix(stream, null, typeof(T), prefix, 0);
		}

		public static T Copy<T>(object source)
		{
			// DeepClone builds a new object graph through the model, so the source type must be
			// known to it.
			return (T)Serializer.DeepClone(source);
		}

		/// <summary>
		/// Serializes source and reads those bytes into target under protobuf merge rules, so
		/// fields written by source overwrite target's values and repeated fields are appended.
		/// Target itself is modified and returned.
		/// </summary>
		public static T Merge<T>(T source, T target)
		{
			using(var ms = new MemoryStream(Serialize(source)))
				Serializer.Deserialize(ms, target, typeof(T));
			
			return target;
		}
	}
}
