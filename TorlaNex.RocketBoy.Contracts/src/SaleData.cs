/*
 * Serializable sale definitions. SaleData has an id, a name, an enabled flag, start and end times
 * and a list of SaleItemData. Each SaleItemData names an item as an ItemInfo and holds a discount
 * percentage and a list of currencies.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace TorlaNex.RocketBoy.Contracts
{
	[ProtoContract]
	[Serializable]
	public class SaleItemData
	{
		public SaleItemData()
		{
			// Both constructors in this file start their lists empty rather than null.
			discountedCurrencies = new List<CurrencyType>();
		}

		[ProtoMember(1)]
		public ItemInfo item { get; set; }

		[ProtoMember(2)]
		public List<CurrencyType> discountedCurrencies { get; set; }

		/// <summary>
		/// The percentage off of the original price
		/// </summary>
		[ProtoMember(3)]
		public float discountPercent { get; set; }
	}

	[ProtoContract]
	[Serializable]
	public class SaleData
	{
		public SaleData()
		{
			saleItems = new List<SaleItemData>();
		}

		[ProtoMember(1)]
		public int id { get; set; }

		[ProtoMember(2)]
		public string name { get; set; }

		[ProtoMember(3)]
		public bool enabled { get; set; }

		[ProtoMember(4)]
		public DateTime startTime { get; set; }

		[ProtoMember(5)]
		public DateTime endTime { get; set; }

		[ProtoMember(6)]
		public List<SaleItemData> saleItems { get; set; }


		public override string ToString()
		{
			return string.Format("{0}: {1}", id, name);
		}
	}
}
