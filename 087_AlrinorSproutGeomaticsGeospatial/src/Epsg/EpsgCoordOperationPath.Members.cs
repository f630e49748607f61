namespace Alrinor.Sprout.Geomatics.Geospatial.Epsg
{
    public sealed partial class EpsgCoordOperationPath
    {
        /// <summary>The column of the concatenated operation code.</summary>
        public const string ConcatOperationCodeFieldNamePrefix = "CONCAT_OPERATION_CODE";

        /// <summary>The column of the single operation code.</summary>
        public const string SingleOperationCodeFieldNamePrefix = "SINGLE_OPERATION_CODE";
    }
}
