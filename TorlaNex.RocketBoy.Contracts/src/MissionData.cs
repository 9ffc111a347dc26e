/*
 * Mission definition sold as a PurchasableItem. Equality and hashing use only id, so two instances
 * with the same id match in sets and dictionary keys whatever their scenes or flags.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace TorlaNex.RocketBoy.Contracts {
	[Serializable]
	[ProtoContract]
	public class MissionData : PurchasableItem {
		[ProtoMember(1)]
		public List<String> scenes { get; set; }

		[ProtoMember(2)]
		public bool skipBriefing { get; set; }

		[ProtoMember(3)]
		public TimeBasedAccess enabledTimes { get; set; }

		[ProtoMember(4)]
		public bool alwaysAvailable { get; set; }

		[ProtoMember(5)]
		public int maxPlayers { get; set; }

		public MissionData () {
			scenes = new List<String>();
		}

        public override int GetHashCode () {
            return id;
        }

        public override bool Equals (object obj) {
            return obj is MissionData && ((MissionData)obj).id == this.id;
        }

		public override string ToString () {
            // Builds "id: scene, scene"; e.g. id 4 with scenes A and B gives "4: A, B", and with
            // no scenes the trim leaves "4:".
            string scenesString = $"{this.id}: ";
            for (int i = 0; i < scenes.Count; i++) {
                scenesString += scenes[i] + ", ";
            }
            scenesString = scenesString.TrimEnd(' ', ',');
            return scenesString;
		}

	}

}
