namespace Glicko2
{
    using System.Collections.Generic;

    /**
     * A <code>RatingPeriodResults</code> object holds the results of the games within
     * a rating period in appropriate containers. Use this class in the scenarios
     * commented.
     */
    public class RatingPeriodResults
    {
        private readonly List<Result> _results = new List<Result>();
        private readonly HashSet<Rating> _participants = new HashSet<Rating>();

        /**
	     * Empty constructor
	     */
        public RatingPeriodResults()
        {
        }

        /**
	     * Used to supply a list of participants, beforehand, if the session doesn't use
	     * the <code>addResult(Rating, Rating)</code> or <code>addDraw(Rating, Rating)</code>
	     * methods.
	     * 
	     * @param participants The contributors to this rating period.
	     */
        public RatingPeriodResults(HashSet<Rating> participants)
        {
            // The given set is kept, not copied, so participants added later through
            // AddParticipant or GetParticipants also appear in the caller's set.
            _participants = participants;
        }

        /**
         * Scenarios: Matches. Adds a result to the current rating period, using winner, loser
         * arguments
         * 
         * @param winner The winning <code>Rating</code> from the game.
         * 
         * @param loser  The losing <code>Rating</code> from the game
         */
        public void AddResult(Rating winner, Rating loser)
        {
            // Results are only appended, so the same pair can be added once per game played.
            Result result = new Result(winner, loser, false);
            _results.Add(result);
        }

        /**
	     * Scenarios: Matches. Adds a draw to the current rating period, using player1, player2 arguments
	     *
	     * @player1 One of the <code>Rating</code> values from the game.
	     *
	     * @player2 The other <code>Rating</code> value from the game.
	     */
        public void AddDraw(Rating player1, Rating player2)
        {
            Result result = new Result(player1, player2, true);
            _results.Add(result);
        }

        /**
	     * Scenario: Tournaments. Used to supply results for a player.
	     * 
	     * @param player The player the results are for.
	     * 
	     * @return An <code>IList&lt;Result&gt;</code> of the result of each match the player participated in.
	     */
        public IList<Result> GetResults(Rating player)
        {
            // A new list is built on every call, in the order results were added, and is empty for
            // a player with no games.
            List<Result> playerResults = new List<Result>();
            foreach (Result result in _results)
            {
                if (result.Participated(player))
                {
                    playerResults.Add(result);
                }
            }
            return playerResults;
        }

        /**
	     * @return Returns the participants of the rating period.
	     */
        public IEnumerable<Rating> GetParticipants()
        {
            // The winner and loser of every result are folded into the participant set on each
            // call; the HashSet keeps repeated calls from adding duplicates.
            foreach (Result result in _results)
            {
                _participants.Add(result.GetWinner());
                _participants.Add(result.GetLoser());
            }
            return _participants;
        }

        /// <summary>
        /// Adds participant with no games against him or her
        /// </summary>
        /// <param name="rating"></param>
        public void AddParticipant(Rating rating)
        {
            _participants.Add(rating);
        }

        /**
	     * Remove all results of the current rating period.
	     */
        public void Clear()
        {
            // Only results are removed; participants already gathered into the set stay.
            _results.Clear();
        }
    }
}
