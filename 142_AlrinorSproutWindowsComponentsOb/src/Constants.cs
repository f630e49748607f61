namespace Alrinor.Sprout.Windows.Components.ObjectInspector
{
    /// <summary>
    /// The fixed keys that this assembly's tree builders share.
    /// </summary>
    internal static class Constants
    {
        /// <summary>
        /// Keys of the adjustment tab's fixed category nodes (handed to their NodeViewModel as its key list).
        /// </summary>
        internal static class ObjectInspectorOrder
        {
            public const string AdjustmentControlPoints = "AdjustmentControlPoints";
            public const string AdjustmentLevelCategory = "AdjustmentLevelCategory";
            public const string AdjustmentLoopsResult = "AdjustmentLoopsResult";
            public const string AdjustmentMeasurementCategory = "AdjustmentMeasurementCategory";
            public const string AdjustmentMeasurementCategoryGlobal = "AdjustmentMeasurementCategoryGlobal";
            public const string AdjustmentObservations = "AdjustmentObservations";
            public const string AdjustmentResult = "AdjustmentResult";
            public const string AdjustmentResults = "AdjustmentResults";
            public const string PreAnalysisResult = "PreAnalysisResult";
        }
    }

    /// <summary>
    /// Keys under which the inspector stores its grids' configurations.
    /// </summary>
    internal static class ObjectInspectorConstants
    {
        /// <summary>Prefix of a grid's stored configuration key; the node id follows it.</summary>
        public const string GridStoreKey = "ObjectInspector.Grid.";
    }
}
