/*
 * Tests cover SerializedMessage and TypeModelSerializer, a static helper over a protobuf-net
 * TypeModel. Messages carry a payload set with SetData and read with GetData. Their protocol
 * follows the message type, and equality compares type, sender and data. Other tests round-trip
 * game data, nested generic payloads, length-prefixed streams, deep copies and merges through the
 * shared Serializer property. SetSerializer swaps that shared model.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ProtoBuf;
using ProtoBuf.Meta;
using TorlaNex.RocketBoy.Contracts;
using Xunit;

namespace TorlaNex.RocketBoy.Tests
{
	public class MessageTests
	{
		[Fact]
		public void SerializedMessageCarriesDataProtocolAndEquality()
		{
			// SetData returns the message itself, so it can be chained. A message with no data
			// yields the default of the requested type: 0 for int, null for string.
			var msg = new SerializedMessage(MsgType.ChatMessage) { senderId = Guid.NewGuid() }.SetData("hi");
			Assert.Equal("hi", msg.GetData<string>());
			Assert.Equal(0, new SerializedMessage(MsgType.Ping).GetData<int>());
			Assert.Null(new SerializedMessage(MsgType.Ping).GetData<string>());

			// Ping and NetViewStateUpdate are sent over UDP, while ChatMessage goes over TCP.
			Assert.Equal(MessageProtocol.UDP, new SerializedMessage(MsgType.Ping).protocol);
			Assert.Equal(MessageProtocol.UDP, new SerializedMessage(MsgType.NetViewStateUpdate).protocol);
			Assert.Equal(MessageProtocol.TCP, msg.protocol);

			// A different payload, type or sender makes messages unequal. A message with data and
			// one without are unequal in both directions. Two empty messages with the same sender
			// are equal and hash alike.
			Assert.Equal(new SerializedMessage(MsgType.ChatMessage) { senderId = msg.senderId }.SetData("hi"), msg);
			Assert.NotEqual(new SerializedMessage(MsgType.ChatMessage) { senderId = msg.senderId }.SetData("ho"), msg);
			Assert.NotEqual(new SerializedMessage(MsgType.Event) { senderId = msg.senderId }.SetData("hi"), msg);
			Assert.NotEqual(new SerializedMessage(MsgType.ChatMessage).SetData("hi"), msg);
			var empty = new SerializedMessage(MsgType.ChatMessage) { senderId = msg.senderId };
			Assert.NotEqual(empty, msg);
			Assert.NotEqual(msg, empty);
			Assert.Equal(new SerializedMessage(MsgType.ChatMessage) { senderId = msg.senderId }, empty);
			Assert.Equal(new SerializedMessage(MsgType.ChatMessage) { senderId = msg.senderId }.GetHashCode(), empty.GetHashCode());

			msg.encrypted = true;
			msg.thisServerOnly = true;
			// Reset clears the data, both flags and the sender, but keeps msgType.
			msg.Reset();
			Assert.Equal((null, false, Guid.Empty, false, MsgType.ChatMessage), (msg.data, msg.encrypted, msg.senderId, msg.thisServerOnly, msg.msgType));
		}

		[Fact]
		public void LengthPrefixedMessagesReadBackInARow()
		{
			var stream = new MemoryStream();
			// Two messages are written back to back, each with a Base128 length prefix. They are
			// read back in the same order, and a read at the end of the stream returns null
			// instead of throwing.
			foreach (MsgType type in new[] { MsgType.Ping, MsgType.RPC })
				TypeModelSerializer.Serializer.SerializeWithLengthPrefix(stream, new SerializedMessage(type).SetData(type.ToString()), typeof(SerializedMessage), PrefixStyle.Base128, -1);
			stream.Position = 0;
			Assert.Equal("Ping", TypeModelSerializer.Deserialize<SerializedMessage>(stream, PrefixStyle.Base128).GetData<string>());
			Assert.Equal(MsgType.RPC, TypeModelSerializer.Deserialize<SerializedMessage>(stream, PrefixStyle.Base128).msgType);
			Assert.Null(TypeModelSerializer.Deserialize<SerializedMessage>(stream, PrefixStyle.Base128));
		}

		[Fact]
		public void CopyIsDeepAndMergeOverwritesScalarsAndAppendsLists()
		{
			var source = new MatchmakingQueueGroup { isQueued = true };
			source.memberPlayerIds.Add("a");
			// Copy gives the clone its own list. Merge writes into the target and returns it: the
			// scalar isQueued is overwritten, and the source list is appended after the target's
			// "b", following protobuf merge rules for repeated fields.
			var copy = TypeModelSerializer.Copy<MatchmakingQueueGroup>(source);
			Assert.NotSame(source.memberPlayerIds, copy.memberPlayerIds);
			Assert.Equal(new[] { "a" }, copy.memberPlayerIds);

			var target = new MatchmakingQueueGroup();
			target.memberPlayerIds.Add("b");
			Assert.Same(target, TypeModelSerializer.Merge(source, target));
			Assert.True(target.isQueued);
			Assert.Equal(new[] { "b", "a" }, target.memberPlayerIds);
		}

		[Fact]
		public void SetSerializerNullRevertsToDefaultModel()
		{
			// Passing null restores RuntimeTypeModel.Default. Ending the test with null puts the
			// shared static back to the model the other tests use.
			var model = RuntimeTypeModel.Create();
			TypeModelSerializer.SetSerializer(model);
			Assert.Same(model, TypeModelSerializer.Serializer);
			TypeModelSerializer.SetSerializer(null);
			Assert.Same(RuntimeTypeModel.Default, TypeModelSerializer.Serializer);
		}

		[Fact]
		public void PurchasableItemsKeepIdAndCostsThroughTheSerializer()
		{
			var meta = new GameMetaData();
			var unit = new UnitData { id = 7, name = "Hero" };
			unit.costs.Add(new PurchaseCost { currencyType = CurrencyType.Hard, amount = 30 });
			meta.units.Add(unit.id, unit);
			var player = new PlayerData();
			player.expeditions.Add(new Expedition { id = 4, percentage = 0.5f });

			// A round trip keeps the dictionary key 7 along with the unit's id, name and cost
			// list.
			var unitCopy = TypeModelSerializer.Deserialize<GameMetaData>(TypeModelSerializer.Serialize(meta)).units[7];
			Assert.Equal((7, "Hero", CurrencyType.Hard, 30), (unitCopy.id, unitCopy.name, unitCopy.costs[0].currencyType, unitCopy.costs[0].amount));
			var expedition = TypeModelSerializer.Deserialize<PlayerData>(TypeModelSerializer.Serialize(player)).expeditions[0];
			Assert.Equal((4, 0.5f), (expedition.id, expedition.percentage));
			// Enum values keep their identity through a round trip: Tier2 does not come back as
			// Tier1.
			Assert.NotEqual(CrateType.Mystery_Tier1, TypeModelSerializer.Deserialize<CrateType>(TypeModelSerializer.Serialize(CrateType.Mystery_Tier2)));
		}

		[Fact]
		public void GenericParametersAndDataKeepTypesAndValues()
		{
			// The parameters are an object array of mixed types, including null. Each value comes
			// back with its original runtime type, so the boxed int 5 still equals 5.
			var rpc = new RPCModel { objectId = 3, parameters = new GenericMessageParameters(5, null, "x", new SerializedVector3(1, 2, 3)) };
			var copy = TypeModelSerializer.Deserialize<RPCModel>(TypeModelSerializer.Serialize(rpc));
			Assert.Equal(new object[] { 5, null, "x", new SerializedVector3(1, 2, 3) }, copy.parameters.parameters);

			var state = new GameUnitSyncState { position = new SerializedVector3(1, 0, 0), forward = new SerializedVector3(0, 0, 1), health = 80, animationState = new StateAnimatorState() };
			// GenericMessageData keeps the concrete GameUnitSyncState type through serialization,
			// and the copy is value-equal to the original.
			var view = new NetViewStateModel { objectId = 3, state = new GenericMessageData(state) };
			var viewCopy = TypeModelSerializer.Deserialize<NetViewStateModel>(TypeModelSerializer.Serialize(view));
			Assert.IsType<GameUnitSyncState>(viewCopy.state.data);
			Assert.Equal(state, viewCopy.state.data);
		}

		[Fact]
		public void ClassTypeHelperRejectsUnlistedTypes()
		{
			// A type missing from the helper's list and an id of -1 both throw ArgumentException
			// instead of returning a fallback.
			Assert.Throws<ArgumentException>(() => ClassTypeHelper.GetId(typeof(GameMetaData).AssemblyQualifiedName));
			Assert.Throws<ArgumentException>(() => ClassTypeHelper.GetClassType(-1));
		}
	}
}
