namespace Alrinor.Sprout.Utility
{
    using System;

    /// <summary>
    /// Helpers called on any object.
    /// </summary>
    public static class ObjectExtensions
    {
        /// <summary>
        /// Applies the actions to the object in order and returns it, so that an initialisation
        /// reads as one expression.
        /// </summary>
        public static T With<T>(this T obj, params Action<T>[] actions)
        {
            foreach (var action in actions)
            {
                action(obj);
            }

            return obj;
        }
    }
}
