namespace Glicko2
{
    /**
     * A participant of a rating period; results and participant sets hold it by reference.
     */
    public class Rating
    {
    }
}
