/*
 * Central table of command and settings-page ids for the adjustment component. They are grouped by
 * area: settings pages, network computation, loops, pre-analysis, result purge, point fixing, and
 * inclusion of measurements and level lines. All are const strings, so they can appear in
 * attributes and switch cases and are copied into every assembly that references them.
 */
namespace Alrinor.Sprout.Windows.Components.Adjustment
{
    /// <summary>
    /// Ids of the adjustment commands that <see cref="Assembly.Initialize" /> registers. The loop and
    /// pre-analysis ids are the ones the tools group's menu items invoke.
    /// </summary>
    public static class Unity
    {
        public static class DataAdjustment
        {
            public static class Settings
            {
                /// <summary>
                /// Settings ids share the "Adjustment.Settings." prefix, unlike the command ids
                /// below, which all end in "Command".
                /// </summary>
                public const string General = "Adjustment.Settings.General";
                public const string AdvancedTerrestrialParameters = "Adjustment.Settings.AdvancedTerrestrialParameters";
                public const string StandardDeviationTPS = "Adjustment.Settings.StandardDeviationTPS";
                public const string StandardDeviationGNSS = "Adjustment.Settings.StandardDeviationGNSS";
                public const string StandardDeviationLevel = "Adjustment.Settings.StandardDeviationLevel";
                public const string TestingCriteria = "Adjustment.Settings.TestingCriteria";
                public const string CoordinateSystem = "Adjustment.Settings.CoordinateSystem";
            }

            public static class Network
            {
                /// <summary>
                /// Compute carries no dimension. Compute1D to Compute3D are the ids that
                /// ResourcesKeys.ApplicationCommands re-exports, so changing one of them changes
                /// that key as well.
                /// </summary>
                public const string Compute = "ComputeNetworkCommand";
                public const string Compute1D = "ComputeNetwork1DCommand";
                public const string Compute2D = "ComputeNetwork2DCommand";
                public const string Compute3D = "ComputeNetwork3DCommand";
                public const string Store = "StoreNetworkResultCommand";
            }

            public static class Loops
            {
                /// <summary>
                /// Loop and pre-analysis ids are built on "Calculate…", while the network ids use
                /// "Compute…". Ids are matched as exact strings, so each spelling must stay as
                /// written.
                /// </summary>
                public const string Compute = "CalculateLoopCommand";
                public const string Compute1D = "CalculateLoop1DCommand";
                public const string Compute2D = "CalculateLoop2DCommand";
                public const string Compute3D = "CalculateLoop3DCommand";
            }

            public static class PreAnalysis
            {
                /// <summary>
                /// Analyze is the dimensionless id, and the three numbered ids follow the same
                /// 1D/2D/3D pattern as the loop set.
                /// </summary>
                public const string Analyze = "CalculatePreAnalysisCommand";
                public const string Analysis1D = "CalculatePreAnalysis1DCommand";
                public const string Analysis2D = "CalculatePreAnalysis2DCommand";
                public const string Analysis3D = "CalculatePreAnalysis3DCommand";
            }

            public static class Adjustment
            {
                /// <summary>
                /// The purge id names the network result but sits in its own class, apart from
                /// Network.Store.
                /// </summary>
                public const string Purge = "ClearNetworkResultCommand";
            }

            public static class PointRoles
            {
                /// <summary>
                /// Every id here is distinct from all others in this table, so a switch over these
                /// constants never has two equal case labels.
                /// </summary>
                public const string FixPosition = "FixPositionCommand";
                public const string FixHeight = "FixHeightCommand";
                public const string FixPositionAndHeight = "FixPositionAndHeightCommand";
                public const string CancelFixing = "CancelFixingCommand";
            }

            public static class Measurements
            {
                /// <summary>
                /// Measurements and LevelLines each pair an Include id with an Exclude id. The
                /// strings differ by their noun, so Measurements.Include and LevelLines.Include are
                /// separate ids.
                /// </summary>
                public const string Include = "IncludeMeasurementsCommand";
                public const string Exclude = "ExcludeMeasurementsCommand";
            }

            public static class LevelLines
            {
                public const string Include = "IncludeLevelLinesCommand";
                public const string Exclude = "ExcludeLevelLinesCommand";
            }
        }
    }
}
