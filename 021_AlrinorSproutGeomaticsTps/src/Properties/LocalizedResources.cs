/*
 * Holds the station setup computation's message texts as compile-time constants. A text with {0}
 * is a composite format string and needs exactly one argument when formatted. The texts without a
 * placeholder are used as they are.
 */
namespace Alrinor.Sprout.Geomatics.Tps
{
    /// <summary>
    /// Messages of the station setup computation.
    /// </summary>
    internal static class LocalizedResources
    {
        /// <summary>
        /// The two elapsed-time texts differ only in their first word, and each takes the duration
        /// in milliseconds as {0}.
        /// </summary>
        internal const string Computation_CalculationElapsedTime = "Calculation finished in {0} ms.";
        internal const string Computation_ElapsedTime = "Computation finished in {0} ms.";
        internal const string StationSetup_CheckMeasurement = "Check the measurement to {0}.";
        internal const string StationSetup_CheckStationPoint = "Check the station point {0}.";
        internal const string StationSetup_FieldNotNull = "The field must not be null.";
        internal const string StationSetup_ImpossibleCalculation = "The station setup cannot be calculated.";
        internal const string StationSetup_MeasurementSetupMethodInvalid = "The measurements do not fit the setup method {0}.";
        internal const string StationSetup_NotMethodFound = "No calculation for the setup method {0}.";
        internal const string StationSetup_SetOrientationMeasurementMissing = "The set orientation measurement is missing.";
        /// <summary>
        /// This text and the four after it share one form: each takes a single argument, which is
        /// placed inside the parentheses.
        /// </summary>
        internal const string StationSetup_SetupBackSightComputation = "Computing the known backsight setup ({0}).";
        internal const string StationSetup_SetupComputationByXMeasurements = "Computing the setup by measurements ({0}).";
        internal const string StationSetup_SetupHeightTransferComputation = "Computing the height transfer setup ({0}).";
        internal const string StationSetup_SetupResectionComputation = "Computing the resection setup ({0}).";
        internal const string StationSetup_SetupSetOrientationComputation = "Computing the set orientation setup ({0}).";
        internal const string StationSetup_UnspecifiedSetupMethod = "The setup method {0} is not specified.";
    }
}
