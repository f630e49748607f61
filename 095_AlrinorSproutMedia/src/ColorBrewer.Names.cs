namespace Alrinor.Sprout.Media
{
    /// <summary>
    /// The names of the predefined ramps that callers pick by name.
    /// </summary>
    public abstract partial class ColorBrewer
    {
        public const string Blues = "Blues";

        public const string GnBu = "GnBu";

        public const string Greens = "Greens";

        public const string Greys = "Greys";

        public const string RdBu = "RdBu";

        public const string RdYlBu = "RdYlBu";

        public const string Reds = "Reds";
    }
}
