/*
 * Tests check that ApplySales discounts a unit's costs only in the currencies a sale lists, only
 * for enabled sales, and only while the time lies between start and end inclusive. ResetSalePrices
 * restores full prices, and GetAmount rounds a discounted price up.
 */
using System;
using TorlaNex.RocketBoy.Contracts;
using Xunit;

namespace TorlaNex.RocketBoy.Tests
{
	public class SaleTests
	{
		[Fact]
		public void SalesDiscountListedCurrenciesWithinInclusiveBounds()
		{
			var meta = Metadata.Create();
			var unit = new UnitData { id = 1 };
			unit.costs.Add(new PurchaseCost { currencyType = CurrencyType.Soft, amount = 100 });
			unit.costs.Add(new PurchaseCost { currencyType = CurrencyType.Hard, amount = 100 });
			meta.units.Add(1, unit);
			var start = new DateTime(2026, 1, 1);
			// The two sales are identical except that one is disabled. A price of 75 rather than a
			// doubled discount shows only the enabled sale applies.
			foreach (bool enabled in new[] { true, false })
			{
				var sale = new SaleData { id = enabled ? 1 : 2, enabled = enabled, startTime = start, endTime = start.AddDays(1) };
				var item = new SaleItemData { item = new ItemInfo { itemType = ItemType.Unit, itemId = 1 }, discountPercent = 0.25f };
				item.discountedCurrencies.Add(CurrencyType.Soft);
				sale.saleItems.Add(item);
				meta.sales.Add(sale.id, sale);
			}

			// The end time is applied twice in a row and still gives 75, so applying again does
			// not compound the discount.
			foreach (var time in new[] { start, start.AddDays(1), start.AddDays(1) })
			{
				meta.ApplySales(time);
				Assert.Equal(75, unit.costs[0].GetAmount());
				Assert.Equal(100, unit.costs[1].GetAmount());
			}
			// One tick past the end, the sale no longer applies and the full price returns.
			meta.ApplySales(start.AddDays(1).AddTicks(1));
			Assert.Equal(100, unit.costs[0].GetAmount());
			meta.ApplySales(start);
			meta.ResetSalePrices();
			Assert.Equal(100, unit.costs[0].GetAmount());
		}

		[Fact]
		public void DiscountedAmountRoundsUp()
		{
			// 99 times 0.75 is 74.25, which rounds up to 75. With no discount the amount is
			// unchanged.
			Assert.Equal(75, new PurchaseCost { amount = 99, discountAmount = 0.25f }.GetAmount());
			Assert.Equal(99, new PurchaseCost { amount = 99 }.GetAmount());
		}
	}
}
