/*
 * Serializable bundle record with a comment, item infos, code strings and a code count. Both lists
 * start empty, and numberOfCodes is a separate value, not tied to codes.Count.
 */
using System;
using System.Collections.Generic;

namespace TorlaNex.RocketBoy.Contracts.DataModel.Utility
{
	[Serializable]
	public class RedeemableCodeBundleInfo
	{
		public string comment { get; set; }
		
		public List<ItemInfo> itemInfo { get; set; }
		
		public List<string> codes { get; set; }

		public int numberOfCodes { get; set; }

		public RedeemableCodeBundleInfo()
		{
			itemInfo = new List<ItemInfo>();
			codes = new List<string>();
		}
	}
}
