namespace Alrinor.Sprout.Media
{
    /// <summary>
    /// Parameter names reported by argument checks.
    /// </summary>
    internal static class Strings
    {
        internal const string ErrorItemsNull = "items";

        internal const string ErrorNameNull = "name";

        internal const string ErrorColorRampItemsNull = "newItems";
    }
}
