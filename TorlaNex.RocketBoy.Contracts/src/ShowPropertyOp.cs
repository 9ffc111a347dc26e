/*
 * Four comparison operators numbered implicitly, from Equals = 0 to GreaterThan = 3.
 */
namespace TorlaNex.RocketBoy.Contracts
{
    public enum ShowPropertyOp
    {
        Equals,
        NotEqual,
        LessThan,
        GreaterThan
    }
}
