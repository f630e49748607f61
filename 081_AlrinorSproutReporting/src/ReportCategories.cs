namespace Alrinor.Sprout.Reporting
{
    /// <summary>
    /// Specifies the known report categories.
    /// </summary>
    public static class ReportCategories
    {
        /// <summary>
        /// Specifies the Audit Log Report category.
        /// </summary>
        public const string AuditLogReport = "AuditLogReport";

        /// <summary>
        /// Specifies the Codes Report category.
        /// </summary>
        public const string CodesReport = "CodesReport";

        /// <summary>
        /// Specifies the Code Table Report category.
        /// </summary>
        public const string CodeTableReport = "CodeTableReport";

        /// <summary>
        /// Specifies the COGO Result Report category.
        /// </summary>
        public const string CogoResultReport = "CogoResultReport";

        /// <summary>
        /// Specifies the Comparison Map Report category.
        /// </summary>
        public const string ComparisonMapReport = "ComparisonMapReport";

        /// <summary>
        /// Specifies the Coordinate Systems Report category.
        /// </summary>
        public const string CoordinateSystemsReport = "CoordinateSystemsReport";

        /// <summary>
        /// Specifies the Cut Fill Map Report category.
        /// </summary>
        public const string CutFillMapReport = "CutFillMapReport";

        /// <summary>
        /// Specifies the Data Source Report category.
        /// </summary>
        public const string DataSourceReport = "DataSourceReport";

        /// <summary>
        /// Specifies the foresights report category.
        /// </summary>
        public const string ForesightsReport = "ForesightsReport";

        /// <summary>
        /// Specifies the GNSS Baselines Report category.
        /// </summary>
        public const string GNSSBaselinesReport = "GNSSBaselinesReport";

        /// <summary>
        /// Specifies the GNSS Intervals Report category.
        /// </summary>
        public const string GNSSIntervalsReport = "GNSSIntervalsReport";

        /// <summary>
        /// Specifies the GNSS Plannings Report category.
        /// </summary>
        public const string GNSSPlanningsReport = "GNSSPlanningsReport";

        /// <summary>
        /// Specifies the GNSS Processing Baselines Report category.
        /// </summary>
        public const string GNSSProcessingBaselinesReport = "GNSSProcessingBaselinesReport";

        /// <summary>
        /// Specifies the GNSS Processing Report category.
        /// </summary>
        public const string GNSSProcessingReport = "GNSSProcessingReport";

        /// <summary>
        /// Specifies the image points report category.
        /// </summary>
        public const string ImagePointsReport = "ImagePointsReport";

        /// <summary>
        /// Specifies the Flight Report category.
        /// </summary>
        public const string FlightReport = "FlightReport";

        /// <summary>
        /// Specifies the Level Report category.
        /// </summary>
        public const string LevelReport = "LevelReport";

        /// <summary>
        /// Specifies the Lines and Areas Report category.
        /// </summary>
        public const string LinesAreasReport = "LinesAreasReport";

        /// <summary>
        /// Specifies the Loops Adjustment Report category.
        /// </summary>
        public const string LoopsAdjustmentReport = "LoopsAdjustmentReport";

        /// <summary>
        /// Specifies the MVS Processing Report category.
        /// </summary>
        public const string MvsProcessingReport = "MvsProcessingReport";

        /// <summary>
        /// Specifies the MVS Processing Summary Report category.
        /// </summary>
        public const string MvsProcessingSummaryReport = "MvsProcessingSummaryReport";

        /// <summary>
        /// Specifies the Network Adjustment Report category.
        /// </summary>
        public const string NetworkAdjustmentReport = "NetworkAdjustmentReport";

        /// <summary>
        /// Specifies the Points Report category.
        /// </summary>
        public const string PointsReport = "PointsReport";

        /// <summary>
        /// Specifies the Pre-analysis Adjustment Report category.
        /// </summary>
        public const string PreAnalysisAdjustmentReport = "PreAnalysisAdjustmentReport";

        /// <summary>
        /// Specifies the Rename Tool Report category.
        /// </summary>
        public const string RenameToolReport = "RenameToolReport";

        /// <summary>
        /// Specifies the Road Stakeout Report category.
        /// </summary>
        public const string RoadStakeoutReport = "RoadStakeoutReport";

        /// <summary>
        /// Specifies the Road Survey Report category.
        /// </summary>
        public const string RoadSurveyReport = "RoadSurveyReport";

        /// <summary>
        /// Specifies the Sets of angles report category.
        /// </summary>
        public const string SetsOfAnglesReport = "SetsOfAnglesReport";

        /// <summary>
        /// Specifies the Setup Report category.
        /// </summary>
        public const string SetupReport = "SetupReport";

        /// <summary>
        /// Specifies the Shift Rotate And Scale Report category.
        /// </summary>
        public const string ShiftRotateScaleReport = "ShiftRotateScaleReport";

        /// <summary>
        /// Specifies the Stakeout points report category.
        /// </summary>
        public const string StakeoutPointsReport = "StakeoutPointsReport";

        /// <summary>
        /// Specifies the Surface Report category.
        /// </summary>
        public const string SurfaceReport = "SurfaceReport";

        /// <summary>
        /// Specifies the Time Series Point Report category.
        /// </summary>
        public const string TimeSeriesPointReport = "TimeSeriesPointReport";

        /// <summary>
        /// Specifies the TPS Observations Report category.
        /// </summary>
        public const string TPSObservationsReport = "TPSObservationsReport";

        /// <summary>
        /// Specifies the Transformation Report category.
        /// </summary>
        public const string TransformationReport = "TransformationReport";

        /// <summary>
        /// Specifies the Traverse Report category.
        /// </summary>
        public const string TraverseReport = "TraverseReport";

        /// <summary>
        /// Specifies the Volumes Report category.
        /// </summary>
        public const string VolumesReport = "VolumesReport";
    }
}
