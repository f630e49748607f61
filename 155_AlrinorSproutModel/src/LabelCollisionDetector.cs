namespace Alrinor.Sprout.Model.Windows.App
{
    /// <summary>
    /// How overlapping labels are kept apart: not at all, per technical point, or per cluster of
    /// nearby points.
    /// </summary>
    public enum LabelCollisionDetection
    {
        Undefined = 0,
        TechnicalPoint = 1,
        Cluster = 2
    }
}

namespace Alrinor.Sprout.Model
{
    using Alrinor.Sprout.Model.Windows.App;

    /// <summary>
    /// The label collision approach the application uses for point labels; the application sets it
    /// from its settings.
    /// </summary>
    public static class LabelCollisionDetector
    {
        public static LabelCollisionDetection DetectionApproach { get; set; }
    }
}
