/*
 * Comparison kinds read from a native condition block, each a distinct power of two.
 */
namespace Wellemex.Wrappers.Grids.Conditionals
{
	public enum CHECK_VALUE_EQ : int
    {
            EQ_ABOVE = 1,
            EQ_BELOW = 2,
            EQ_EQUAL = 4
    }
}
