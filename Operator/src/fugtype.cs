/*
 * Declares the three fugtype values, numbered 0 to 2 in order.
 */
namespace Operator
{
    public enum fugtype
    {
        Motorola,
        Sepura,
        Lardis,
    }
}
