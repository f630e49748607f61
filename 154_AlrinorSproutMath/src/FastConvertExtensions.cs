using System;

namespace Alrinor.Sprout.Math
{
    /// <summary>
    /// The <see cref="FastConvert"/> integer formats called on a value.
    /// </summary>
    public static class FastConvertExtensions
    {
        public static String ToString(this Int32 value, Int32 digits)
        {
            return FastConvert.ToString(value, digits);
        }

        public static String ToStringNoGroup(this Int32 value, Int32 digits)
        {
            return FastConvert.ToStringNoGroup(value, digits);
        }
    }
}
