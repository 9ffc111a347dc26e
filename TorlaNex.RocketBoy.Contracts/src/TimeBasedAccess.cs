/*
 * Purchasable item that is accessible on enabled weekdays within a daily window. IsAccessible
 * checks the window by comparing minutes since midnight.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace TorlaNex.RocketBoy.Contracts
{
	[ProtoContract]
	[Serializable]
	public class TimeBasedAccess : PurchasableItem
	{
		public TimeBasedAccess()
		{
			enabledDays = new Dictionary<DayOfWeek, bool>();
		}

		[ProtoMember(1)]
		public Dictionary<DayOfWeek, bool> enabledDays { get; set; }

		[ProtoMember(2)]
		public int startHour { get; set; }

		[ProtoMember(3)]
		public int startMinute { get; set; }

		[ProtoMember(4)]
		public int endHour { get; set; }

		[ProtoMember(5)]
		public int endMinute { get; set; }

		public bool IsAccessible(DateTime currentTime)
		{
			var dayEnabled = false;
			// A day missing from enabledDays counts as disabled.
			if(!enabledDays.TryGetValue(currentTime.DayOfWeek, out dayEnabled) || !dayEnabled)
			{
				return false;
			}

			var currentMinutes = currentTime.Hour * 60 + currentTime.Minute;
			var startMinutes = startHour * 60 + startMinute;
			var endMinutes = endHour * 60 + endMinute;

			// Both ends are inclusive and seconds are ignored. For example, 09:30–17:00 is
			// 570–1020, so 17:00:59 (1020) passes and 17:01 does not.
			if(currentMinutes >= startMinutes && currentMinutes <= endMinutes)
			{
				return true;
			}

			return false;
		}
	}
}
