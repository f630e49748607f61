/*
 * Holds parameter names as constants, each the lower-camel form of its prefix, such as
 * CodeIdArgumentNullString being codeId; internal, so only this assembly can use them.
 */
namespace Alrinor.Sprout.Dom
{
    /// <summary>
    /// Parameter names given to argument exceptions.
    /// </summary>
    internal static class SpecificStrings
    {
        public const string AbstractPointArgumentNullString = "abstractPoint";
        public const string CodeIdArgumentNullString = "codeId";
        public const string CodeInstanceArgumentNullString = "codeInstance";
        public const string CodeTableBuilderArgumentNullString = "codeTableBuilder";
        public const string DataSourceArgumentNullString = "dataSource";
        public const string FeatureArgumentNullString = "feature";
    }
}
