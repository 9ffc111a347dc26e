/*
 * Records one game as a winner, a loser and a draw flag, all set once in the constructor.
 * Participated checks a rating against both stored sides with ==, and the getters return the
 * stored sides unchanged.
 */
namespace Glicko2
{
    /**
     * The outcome of one game between two <code>Rating</code> participants.
     */
    public class Result
    {
        private readonly Rating _winner;
        private readonly Rating _loser;
        private readonly bool _isDraw;

        public Result(Rating winner, Rating loser, bool isDraw)
        {
            _winner = winner;
            _loser = loser;
            _isDraw = isDraw;
        }

        public bool Participated(Rating player)
        {
            return player == _winner || player == _loser;
        }

        public Rating GetWinner()
        {
            return _winner;
        }

        public Rating GetLoser()
        {
            return _loser;
        }
    }
}
