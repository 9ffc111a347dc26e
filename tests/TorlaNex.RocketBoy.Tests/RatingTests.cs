/*
 * Tests check that the Glicko2 RatingPeriodResults records wins and draws per player, keeps
 * participants in the order first seen, and clears results without dropping participants.
 */
using Glicko2;
using Xunit;

namespace TorlaNex.RocketBoy.Tests
{
	public class RatingTests
	{
		[Fact]
		public void RatingPeriodCollectsResultsAndParticipants()
		{
			Rating a = new Rating(), b = new Rating(), c = new Rating(), idle = new Rating();
			var period = new RatingPeriodResults();
			period.AddResult(a, b);
			// A draw counts for both players, so b has one loss and one draw, 2 results in all.
			period.AddDraw(b, c);

			var won = Assert.Single(period.GetResults(a));
			Assert.Same(a, won.GetWinner());
			Assert.Same(b, won.GetLoser());
			Assert.Equal(2, period.GetResults(b).Count);
			Assert.Empty(period.GetResults(idle));
			Assert.Equal(new[] { a, b, c }, period.GetParticipants());

			period.AddParticipant(idle);
			// Clear removes results but keeps every participant, including one added without any
			// game.
			period.Clear();
			Assert.Empty(period.GetResults(a));
			Assert.Equal(new[] { a, b, c, idle }, period.GetParticipants());
		}
	}
}
