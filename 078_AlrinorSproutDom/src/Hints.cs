namespace Alrinor.Sprout.Dom
{
    /// <summary>
    /// Tags that mark a contour reference as the cut or the fill tolerance limit of a comparison
    /// map.
    /// </summary>
    public static class Hints
    {
        public const string CutThresholdTag = "CutThreshold";

        public const string FillThresholdTag = "FillThreshold";
    }
}
