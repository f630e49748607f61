namespace Alrinor.Sprout.Data.ShapeFile.Base
{
    /// <summary>
    /// Queries and column names that <see cref="ZenoConnector"/> reads from the project database
    /// (gdb.zmsys): feature classes, the link of feature vertices to survey points, survey points,
    /// processed points and the GNSS post-processing data and metadata.
    /// </summary>
    internal static class Sql
    {
        internal const string Gnss_PostProcessingData = "POSTPROCESSING_DATA";

        internal const string SelectFeatureClasses = "SELECT NAME, GUID FROM FEATURECLASS";

        internal const string SelectFeatureVerticesToSurveyPoints = "SELECT PARENT_GUID, PARENT_RECORD_ID, PARENT_RECORD_VERTEX_ID, SURVEYPOINT_IDENT FROM FEATUREVERTEX_TO_SURVEYPOINT";

        internal const string SelectSurveyPoints = "SELECT * FROM SURVEYPOINT";

        internal const string SelectProcessedPoints = "SELECT * FROM PROCESSEDPOINT";

        internal const string SelectGNSSPostProcessingData = "SELECT " + Gnss_PostProcessingData + " FROM GNSS_POSTPROCESSING";

        internal const string SelectGNSSMetadata = "SELECT * FROM GNSS_METADATA";
    }
}
