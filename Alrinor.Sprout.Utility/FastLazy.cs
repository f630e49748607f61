namespace Alrinor.Sprout.Utility
{
    /// <summary>
    /// Shared ready-made lazy texts.
    /// </summary>
    public static class FastLazy
    {
        public static readonly FastLazy<string> Empty = new FastLazy<string>(string.Empty);

        public static readonly FastLazy<string> Dash = new FastLazy<string>("-");

        /// <summary>
        /// A new unique id, made on first read.
        /// </summary>
        public static FastLazy<string> NewGuid()
        {
            return new FastLazy<string>(() => System.Guid.NewGuid().ToString());
        }
    }
}
