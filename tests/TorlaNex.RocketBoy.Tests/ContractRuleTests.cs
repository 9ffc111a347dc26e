/*
 * Checks small rules in the contracts: the comparison operators of the ShowPropertyBool attribute
 * and the rules declared on real properties. It also checks the table from classification to
 * damage stat, wormhole completion, and that each ApplicationLogger method raises its matching
 * static event.
 */
using System;
using System.Collections.Generic;
using TorlaNex.RocketBoy.Contracts;
using TorlaNex.RocketBoy.Contracts.AbilitySystem;
using Xunit;

namespace TorlaNex.RocketBoy.Tests
{
	public class ContractRuleTests
	{
		[Fact]
		public void ShowPropertyRuleAppliesEachOperation()
		{
			// NotEqual hides the property when the watched value equals the listed one, matching
			// an enum value against its name.
			Assert.False(new ShowPropertyBoolAttribute("itemType", ShowPropertyOp.NotEqual, "Currency").ShouldDraw(ItemType.Currency));
			Assert.True(new ShowPropertyBoolAttribute("itemType", ShowPropertyOp.NotEqual, "Currency").ShouldDraw(ItemType.Unit));
			// With several listed values, Equals draws when any one of them matches.
			Assert.True(new ShowPropertyBoolAttribute("mode", ShowPropertyOp.Equals, "CONSTANT", "CURVE").ShouldDraw("CURVE"));
			Assert.False(new ShowPropertyBoolAttribute("mode", ShowPropertyOp.Equals, "CURVE").ShouldDraw("CONSTANT"));
			// The numeric operators parse the listed string and compare strictly, so 3 > 2 draws
			// and 2 > 2 does not.
			Assert.True(new ShowPropertyBoolAttribute("level", ShowPropertyOp.GreaterThan, "2").ShouldDraw(3f));
			Assert.False(new ShowPropertyBoolAttribute("level", ShowPropertyOp.GreaterThan, "2").ShouldDraw(2f));
			Assert.True(new ShowPropertyBoolAttribute("level", ShowPropertyOp.LessThan, "2").ShouldDraw(1f));
			Assert.False(new ShowPropertyBoolAttribute("level", ShowPropertyOp.LessThan, "2").ShouldDraw(2f));
		}

		/// <summary>
		/// Reads the rule off the named property, then fetches the owner's value of the property
		/// the rule watches and asks the rule about that value.
		/// </summary>
		static bool Draws(object owner, string property)
		{
			var rule = (ShowPropertyBoolAttribute)Attribute.GetCustomAttribute(owner.GetType().GetProperty(property), typeof(ShowPropertyBoolAttribute));
			return rule.ShouldDraw(owner.GetType().GetProperty(rule.propertyName).GetValue(owner));
		}

		[Fact]
		public void DeclaredShowPropertyRulesCanBeMet()
		{
			// hiredByDefault shows only for units that are not NPCs.
			Assert.True(Draws(new UnitData { npc = false }, "hiredByDefault"));
			Assert.False(Draws(new UnitData { npc = true }, "hiredByDefault"));
			// statType shows only when the perk type is AdditionalStat.
			Assert.True(Draws(new DataDrivenAbilityPerk { type = AbilityPerkType.AdditionalStat }, "statType"));
			Assert.False(Draws(new DataDrivenAbilityPerk { type = AbilityPerkType.Cooldown }, "statType"));
		}

		[Fact]
		public void EveryClassificationHasItsDamageStat()
		{
			var expected = new Dictionary<ObjectClassification, UnitStatType>
			{
				{ ObjectClassification.Normal, UnitStatType.CLASSIFICATION_BONUS_DAMAGE_NORMAL },
				{ ObjectClassification.Ice, UnitStatType.CLASSIFICATION_BONUS_DAMAGE_ICE },
				{ ObjectClassification.Fire, UnitStatType.CLASSIFICATION_BONUS_DAMAGE_FIRE },
				{ ObjectClassification.Earth, UnitStatType.CLASSIFICATION_BONUS_DAMAGE_EARTH },
				{ ObjectClassification.Dark, UnitStatType.CLASSIFICATION_BONUS_DAMAGE_DARK },
				{ ObjectClassification.Mechanical, UnitStatType.CLASSIFICATION_BONUS_DAMAGE_MECHANICAL },
			};
			foreach (var pair in expected)
				Assert.Equal(pair.Value, ObjectClassificationToStat.GetDamageStatForClassification(pair.Key));
		}

		[Fact]
		public void WormholeIsCompletedOnceTheRequiredTokensAreIn()
		{
			// completed turns true once currentTokens reaches requiredTokens: 2 of 3 is not done,
			// and 3 of 3 is.
			Assert.False(new WormholeState { requiredTokens = 3, currentTokens = 2 }.completed);
			Assert.True(new WormholeState { requiredTokens = 3, currentTokens = 3 }.completed);
		}

		[Fact]
		public void LoggerRaisesEachEvent()
		{
			var seen = new List<string>();
			// The events are static and shared with every other test, so the handlers lock the
			// list and are removed in finally.
			Action<string> log = m => { lock (seen) seen.Add("log " + m); };
			Action<string> warning = m => { lock (seen) seen.Add("warning " + m); };
			Action<string> error = m => { lock (seen) seen.Add("error " + m); };
			Action<Exception> exception = e => { lock (seen) seen.Add("exception " + e.Message); };
			ApplicationLogger.OnLog += log;
			ApplicationLogger.OnWarning += warning;
			ApplicationLogger.OnError += error;
			ApplicationLogger.OnException += exception;
			try
			{
				// Arguments that are not strings are still accepted and arrive as text, so 1 is
				// logged as "1".
				ApplicationLogger.Log(1);
				ApplicationLogger.LogWarning(2);
				ApplicationLogger.LogError(3);
				ApplicationLogger.LogFormat("{0}-{1}", 4, 5);
				ApplicationLogger.LogWarningFormat("{0}", 6);
				ApplicationLogger.LogErrorFormat("{0}", 7);
				ApplicationLogger.LogException(new Exception("8"));
			}
			finally
			{
				ApplicationLogger.OnLog -= log;
				ApplicationLogger.OnWarning -= warning;
				ApplicationLogger.OnError -= error;
				ApplicationLogger.OnException -= exception;
			}
			// Contains is used rather than an exact sequence, since other tests may log through
			// the same events while this one runs.
			foreach (var line in new[] { "log 1", "warning 2", "error 3", "log 4-5", "warning 6", "error 7", "exception 8" })
				Assert.Contains(line, seen);
		}
	}
}
