/*
 * Holds constants only; the two texts with placeholders must be formatted with their arguments in
 * a fixed order.
 */
namespace Alrinor.Sprout.Operations.Pcl
{
    /// <summary>
    /// Names and message texts of RemoveFromSurfaceOperation.
    /// </summary>
    internal static class Messages
    {
        internal const string AuditLogEntryKind = "RemoveFromSurface";

        internal const string AuditLogEntryPropertyNameSurfaceId = "surfaceId";

        internal const string ExceptionMessageMissingMeshCalculationService = "The mesh calculation service is not available.";

        internal const string ExceptionMessageMissingContourEngineService = "The contour engine service is not available.";

        /// <summary>
        /// {0} receives the id of the object that was not found.
        /// </summary>
        internal const string ExceptionMessageStaleObjectState = "Object does not exist in the current model (id: {0})";

        /// <summary>
        /// Takes eight arguments: the surface as {0}, then seven counts in the order the text names
        /// them. Fewer arguments make string.Format throw FormatException.
        /// </summary>
        internal const string LogMsgFormatRemoveFromSurface = "Surface {0} recalculated: {1} vertices, {2} triangles, {3} technical points, {4} breaklines, {5} exclusion areas, {6} boundaries, {7} references.";
    }
}
