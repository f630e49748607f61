namespace Alrinor.Sprout.Dom.Stakeout.Applications
{
    /// <summary>
    /// The property names that the view models raise their change notices with.
    /// </summary>
    public sealed partial class StakeoutReferenceFeatureParameterMetadata
    {
        public const string PropertyReferenceFeature = "ReferenceFeature";
    }
}
