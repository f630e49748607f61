/*
 * Holds four rule key strings, each equal to its constant's name. As const fields, their values
 * are compiled into every caller, so a changed value reaches a caller only after that caller is
 * rebuilt.
 */
namespace Alrinor.Sprout.Windows.Components.Contracts
{
    public static class NotificationCenterRuleKeys
    {
        public const string AveragePointOutOfToleranceRule = "AveragePointOutOfToleranceRule";

        public const string GNSSBaselineTiltNotAppliedRule = "GNSSBaselineTiltNotAppliedRule";

        public const string TechnicalPointTiltNotAppliedRule = "TechnicalPointTiltNotAppliedRule";

        public const string MvsProcessingResultFailedResultRule = "MvsProcessingResultFailedResultRule";
    }
}
