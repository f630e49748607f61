using System;

namespace Alrinor.Sprout.Windows.Components.Data
{
    /// <summary>
    /// Runs an action on a value and hands the value on, so a value can be set up inside an
    /// expression (the GSI import options build their lists and options this way).
    /// </summary>
    internal static class ObjectExtensions
    {
        public static T Also<T>(this T value, Action<T> action)
        {
            action(value);
            return value;
        }
    }
}
