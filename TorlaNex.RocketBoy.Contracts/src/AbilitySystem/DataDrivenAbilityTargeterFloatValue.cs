/*
 * Resolves a float that is either a constant, a random pick between two bounds or a sample of a
 * curve, then adjusts it by ability perks. GetValue chooses the raw value by mode and passes it
 * through GetPerkValue. That step always looks up Size-type perks from valueAbilityPerks against
 * the caller's slot ranks.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using TorlaNex.RocketBoy.Utilities;

namespace TorlaNex.RocketBoy.Contracts.AbilitySystem
{
	[ProtoContract]
	public class DataDrivenAbilityTargeterFloatValue
	{
		[ProtoMember(1)]
		public DataDrivenAbilityTargeterFloatValueMode mode { get; set; }
		
		[ProtoMember(2), ShowPropertyBool("mode", ShowPropertyOp.NotEqual, "CURVE")]
		public float minValue { get; set; }
		
		[ProtoMember(3), ShowPropertyBool("mode", ShowPropertyOp.Equals, "RANDOM_RANGE")]
		public float maxValue { get; set; }
		
		[ProtoMember(4), ShowPropertyBool("mode", ShowPropertyOp.Equals, "CURVE")]
		public DataDrivenAbilityCurve curve { get; set; }

		[ProtoMember(5)]
		public List<DataDrivenAbilityPerk> valueAbilityPerks { get; set; }

		public DataDrivenAbilityTargeterFloatValue() : base()
		{
			valueAbilityPerks = new List<DataDrivenAbilityPerk>();
		}

		public float GetValue(Func<DataDrivenAbilityCurve, float> curveSampleFunc, Dictionary<AbilityPerkSlot, int> perks)
		{
			switch(mode)
			{
				case DataDrivenAbilityTargeterFloatValueMode.CONSTANT:
				{	
					return (GetPerkValue(minValue, perks));
				}
				case DataDrivenAbilityTargeterFloatValueMode.RANDOM_RANGE:
				{
					// The value is computed in double. With min 2 and max 6, a draw of 0.25 gives
					// 0.25 × 4 + 2 = 3 before perks.
					double range = ((double)maxValue - minValue);
					double rndVal = WeightedRandomization.random.NextDouble();
					return (GetPerkValue((float)((rndVal * range) + minValue), perks));
				}
				case DataDrivenAbilityTargeterFloatValueMode.CURVE:
				{
					// Sampling is left to the caller's function, which receives the stored curve.
					return (GetPerkValue(curveSampleFunc.Invoke(curve), perks));
				}
				default:
				{
					// Any other mode returns 0 without applying perks.
					return 0.0f;
				}
			}
		}

		private float GetPerkValue(float input, Dictionary<AbilityPerkSlot, int> perks)
		{
			return StatFunctions.GetPerkValue(input, AbilityPerkType.Size, valueAbilityPerks, perks);
		}
	}
}
