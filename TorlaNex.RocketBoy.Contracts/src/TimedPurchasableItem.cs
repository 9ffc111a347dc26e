/*
 * Records an item by id and ItemType together with an unlock end time. SetItem fills the id and
 * type from a PurchasableItem, and IsUnlocked checks that a given item matches both.
 */
using System;
using ProtoBuf;

namespace TorlaNex.RocketBoy.Contracts
{
	[Serializable]
	[ProtoContract]
	public class TimedPurchasableItem
	{
		[ProtoMember(1)]
		public DateTime unlockedEndTime { get; set; }

		[ProtoMember(2)]
		public ItemType itemType { get; set; }

		[ProtoMember(3)]
		public int itemId { get; set; }

		public bool IsUnlocked(PurchasableItem item)
		{
			if(itemId != item.id)
			{
				return false;
			}

			// The item's runtime type must match itemType. Types outside these six cases give
			// false.
			switch(itemType)
			{
				case ItemType.Unit:
					return item is UnitData;
				case ItemType.Skin:
					return item is SkinData;
				case ItemType.RewardBoost:
					return item is RewardBoost;
				case ItemType.Mission:
					return item is MissionData;
				case ItemType.PremiumRevive:
					return item is PremiumRevive;
				case ItemType.ItemCrate:
					return item is PurchasableItemCrate;
			}

			return false;
		}

		public void SetItem(PurchasableItem item)
		{
			itemId = item.id;

			// An item of none of these types still sets itemId but leaves itemType unchanged.
			if(item is UnitData)
			{
				itemType = ItemType.Unit;
			}
			else if(item is SkinData)
			{
				itemType = ItemType.Skin;
			}
			else if(item is RewardBoost)
			{
				itemType = ItemType.RewardBoost;
			}
			else if(item is MissionData)
			{
				itemType = ItemType.Mission;
			}
			else if(item is PremiumRevive)
			{
				itemType = ItemType.PremiumRevive;
			}
			else if(item is PurchasableItemCrate)
			{
				itemType = ItemType.ItemCrate;
			}
		}
	}
}
