namespace Alrinor.Sprout.Dom.Level
{
    /// <summary>
    /// Rules on a level line's balance method.
    /// </summary>
    public static class LevelLineBalanceMethodExtensions
    {
        /// <summary>
        /// A line counts as adjusted when a balance method distributed its misclosure; Undefined and None did not.
        /// </summary>
        public static bool IsAdjusted(this LevelLineBalanceMethod method)
        {
            return method != LevelLineBalanceMethod.Undefined && method != LevelLineBalanceMethod.None;
        }
    }
}
