/*
 * Keeps the GNSS operations' texts as constants. Only InvalidGNSSMethodFormat has a placeholder
 * and needs one format argument, the chain kind. The audit-log kind is an identifier rather than a
 * sentence.
 */
namespace Alrinor.Sprout.Operations.Gnss
{
    /// <summary>
    /// Exception messages and audit-log kinds of the GNSS operations.
    /// </summary>
    internal static class Strings
    {
        internal const string CannotDetermineCoordinatesOfReferencePoint = "The coordinates of the reference point cannot be determined.";
        internal const string DeriveBaselinesFromGNSSChainOperationAuditLogEntryKind = "DeriveBaselinesFromGNSSChain";
        internal const string InvalidGNSSMethodFormat = "Baselines cannot be derived from a GNSS chain of kind {0}.";
        internal const string ReferenceMustNotBeNull = "The GNSS chain must have a reference.";
    }
}
