/*
 * Carries a variable list of arguments over protobuf as two parallel lists, holding serialized
 * bytes and ClassTypeHelper type ids, with one entry per argument in order. SerializeParameters
 * fills the lists just before writing, and DeserializeParameters rebuilds the object array after
 * reading.
 */
using System.Collections.Generic;
using TorlaNex.RocketBoy.Utilities;
using ProtoBuf;
namespace TorlaNex.RocketBoy.Contracts
{
	[ProtoContract]
	public class GenericMessageParameters
	{
		[ProtoIgnore]
		public object[] parameters { get; set; }
		[ProtoMember(1)]
		public List<byte[]> serializedParameters { get; set; }
		[ProtoMember(2)]
		public List<int> serializedTypes { get; set; }
		public GenericMessageParameters()
		{
			serializedParameters = new List<byte[]>();
			serializedTypes = new List<int>();
		}
		public GenericMessageParameters(params object[] data):this()
		{
			parameters = data;
		}
		[ProtoBeforeSerialization]
		public void SerializeParameters()
		{
			// With null or empty parameters the lists are not touched, so whatever they already
			// hold is what gets written.
			if (parameters != null && parameters.Length > 0)
			{
				// Clearing first stops a second serialization of the same instance from appending
				// duplicates.
				serializedParameters.Clear();
				serializedTypes.Clear();
				for (int i = 0; i < parameters.Length; i++)
				{
					// A null argument travels as empty bytes with type id -1, which no listed type
					// has, so later arguments keep their indices.
					if (parameters[i] != null)
					{
						serializedParameters.Add(TypeModelSerializer.Serialize(parameters[i]));
						serializedTypes.Add(ClassTypeHelper.GetId(parameters[i].GetType().AssemblyQualifiedName));
					}
					else
					{
						serializedParameters.Add(new byte[0]);
						serializedTypes.Add(-1);
					}
				}
			}
		}
		[ProtoAfterDeserialization]
		public void DeserializeParameters()
		{
			// The index i is shared by both lists, so serializedTypes must have at least as many
			// entries as serializedParameters.
			parameters = new object[serializedParameters.Count];
			for (int i = 0; i < serializedParameters.Count; i++)
			{
				parameters[i] = serializedTypes[i] == -1 ? null : TypeModelSerializer.Deserialize(serializedParameters[i], ClassTypeHelper.GetClassType(serializedTypes[i]));
			}
		}
	}
}
