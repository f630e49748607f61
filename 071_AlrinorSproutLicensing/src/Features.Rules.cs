namespace Alrinor.Sprout.Licensing
{
    public static partial class Features
    {
        /// <summary>
        /// Each check-out asks the licence server for one seat of the feature.
        /// </summary>
        internal static int GetLicenseCountForFeature(FeatureDefinition feature)
        {
            return 1;
        }

        /// <summary>
        /// The version date the licence must cover: the feature's own version date, whether the
        /// licence is kept or only tested.
        /// </summary>
        internal static string GetLicenseDateForFeature(FeatureDefinition feature, bool testOnly)
        {
            return feature.VersionDate;
        }

        /// <summary>
        /// The name of the base licence that comes with a feature licence; none of these
        /// features carries one.
        /// </summary>
        internal static string GetFeatureInfoForBaseChild(FeatureDefinition feature)
        {
            return null;
        }

        /// <summary>
        /// The feature licensed together with <paramref name="feature"/> on the same handle; none
        /// of these features has one.
        /// </summary>
        internal static FeatureDefinition GetFeatureForBaseChild(FeatureDefinition feature)
        {
            return null;
        }
    }
}
