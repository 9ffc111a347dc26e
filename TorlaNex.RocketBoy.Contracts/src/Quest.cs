/*
 * An empty protobuf contract type with no serialized members at all.
 */
using ProtoBuf;

namespace TorlaNex.RocketBoy.Contracts
{
	[ProtoContract]
	public class Quest
	{
	}
}
