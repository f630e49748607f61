/*
 * Exchanges the values of two variables of any type in place, through a temporary.
 */
namespace Alrinor.Common
{
    /// <summary>
    /// Exchanges two values.
    /// </summary>
    public static class Swapper
    {
        public static void Swap<T>(ref T lhs, ref T rhs)
        {
            T temp = lhs;
            lhs = rhs;
            rhs = temp;
        }
    }
}
