namespace Alrinor.Sprout.Dom.Stakeout.Applications
{
    /// <summary>
    /// The property names that the view models raise their change notices with.
    /// </summary>
    public sealed partial class StakeoutLineSegmentParameterMetadata
    {
        public const string PropertyFeatureId = "FeatureId";
        public const string PropertyStartPointId = "StartPointId";
        public const string PropertyStartPosition = "StartPosition";
        public const string PropertyEndPointId = "EndPointId";
        public const string PropertyEndPosition = "EndPosition";
        public const string PropertyLength = "Length";
        public const string PropertyAzimuth = "Azimuth";
        public const string PropertyGrade = "Grade";
    }
}
