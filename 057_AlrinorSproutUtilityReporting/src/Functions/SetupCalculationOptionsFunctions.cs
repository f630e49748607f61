using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.DomExtended.Utility;
using Alrinor.Sprout.Utility.Reporting.Converters;
using Telerik.Reporting.Expressions;

namespace Alrinor.Sprout.Utility.Reporting.Functions
{
    /// <summary>
    /// Class SetupCalculationOptionsFunctions. Aimed at assisting the functions specifically using the SetupCalculationOptions domain class in reporting processes.
    /// </summary>
    public static class SetupCalculationOptionsFunctions
    {
        /// <summary>
        /// Tests if the use Scale flag is set
        /// </summary>
        /// <param name="tpsInstrumentSetup">tps instrument setup</param>
        /// <returns>true if the use scale flag is set</returns>
        [Function(Category = "Alrinor SetupCalculationOptions Functions", Namespace = "SetupCalculationOptions", Name = "UseScale", Description = "Tests if the use Scale flag is set")]
        public static string UseScale(TPSInstrumentSetup tpsInstrumentSetup)
        {
            // Null setup options, whether from a null setup or from the converter, print as
            // "false" rather than failing the report.
            var setupCalculationOptions = TPSInstrumentSetupConverter.DomainToReportingSetupCalculationOptions(tpsInstrumentSetup);
            return setupCalculationOptions != null && setupCalculationOptions.UseScale ? "true" : "false";
        }

        /// <summary>
        /// Returns the scale value formatted appropriately
        /// </summary>
        /// <param name="tpsInstrumentSetup">tps instrument setup</param>
        /// <returns>the scale value as string</returns>
        [Function(Category = "Alrinor SetupCalculationOptions Functions", Namespace = "SetupCalculationOptions", Name = "FormatScale", Description = "Returns the scale value formatted appropriately")]
        public static string FormatScale(TPSInstrumentSetup tpsInstrumentSetup)
        {
            // The converter is asked again per call; nothing is cached between this and UseScale.
            var setupCalculationOptions = TPSInstrumentSetupConverter.DomainToReportingSetupCalculationOptions(tpsInstrumentSetup);
            // Scale is shown as a ratio, e.g. a value of 500 prints "1:500"; with no options an
            // empty string is printed instead.
            return setupCalculationOptions != null ? "1:" + GlobalFunctions.Modulus(setupCalculationOptions.Scale) : string.Empty;
        }
    }
}
