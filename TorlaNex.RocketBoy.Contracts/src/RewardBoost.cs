/*
 * Purchasable boost with a name, XP and soft currency multipliers and a duration in hours. Its
 * equality is defined by those values.
 */
using System;
using ProtoBuf;

namespace TorlaNex.RocketBoy.Contracts
{
	[ProtoContract]
	[Serializable]
	public class RewardBoost : PurchasableItem
	{
		[ProtoMember(1)]
		public string name { get; set; }

		[ProtoMember(2)]
		public float xpMultiplier { get; set; }

		[ProtoMember(3)]
		public float softCurrencyMultiplier { get; set; }

		[ProtoMember(4)]
		public int durationInHours { get; set; }

		public override string ToString()
		{
			return string.Format("{0}: {1}", id, name);
		}

		public override bool Equals(object obj)
		{
			// Two boosts are equal when both multipliers and the duration match, regardless of id
			// or name. Any object that is not a RewardBoost falls back to base equality.
			var boost = obj as RewardBoost;

			if(boost != null)
			{
				return boost.xpMultiplier == xpMultiplier && 
					boost.softCurrencyMultiplier == softCurrencyMultiplier &&
					boost.durationInHours == durationInHours;
			}

			return base.Equals(obj);
		}

		/// <summary>
		/// Hashing uses the same fields as Equals, so boosts that compare equal hash alike.
		/// </summary>
		public override int GetHashCode ()
		{
			return xpMultiplier.GetHashCode () ^ softCurrencyMultiplier.GetHashCode () ^ durationInHours;
		}
	}
}
