/*
 * Converts setting values to and from strings by passing each call, with its target type, to the
 * converter that GetConverter returns for that type.
 */
namespace Alrinor.Sprout.Configuration
{
    using Alrinor.Sprout.Configuration.ConverT;
    using Alrinor.Sprout.Utility;
    using System;

    public static partial class Converter
    {
        public static object FromString(string value, Type type)
        {
            return GetConverter(type).FromString(value, type);
        }

        public static string ToString(object value, Type type)
        {
            return GetConverter(type).ToString(value, type);
        }
    }
}
