namespace Alrinor.Sprout.Geomatics.Tps
{
    /// <summary>
    /// Messages of the traverse numerics.
    /// </summary>
    internal static class Resources
    {
        internal const string InvalidArgumentNaN = "The argument must not be NaN.";
        internal const string NeitherBackSightNorForeSightCanBeNull = "Neither the backsight nor the foresight can be null.";
    }
}
