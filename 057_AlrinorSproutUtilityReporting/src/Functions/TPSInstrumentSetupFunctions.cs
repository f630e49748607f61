/*
 * Report functions, registered under the TPSInstrumentSetup namespace, that turn instrument setups
 * and their setup observations into display strings. Lengths are formatted through the setup's
 * ManagedUnits, using its length format, separator position, decimal and fractional digit counts.
 * Observation functions get only a setup id, so they read the setup again from the calculation
 * data layer and use it just for its unit settings, while the value itself comes from the
 * observation. Missing inputs that are checked give an empty string, which leaves the report cell
 * blank. No state is kept between calls.
 */
using System;
using System.Text;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Dom.Utility;
using Alrinor.Sprout.DomExtended;
using Alrinor.Sprout.DomExtended.Utility;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Reporting;
using Alrinor.Sprout.Utility.Reporting.Converters;
using Telerik.Reporting.Expressions;


namespace Alrinor.Sprout.Utility.Reporting.Functions
{
    /// <summary>
    /// Class TPSInstrumentSetupFunctions. Aimed at assisting with functions for reporting processes
    /// </summary>
    public static class TPSInstrumentSetupFunctions
    {
        /// <summary>
        /// Get the Orientation
        /// </summary>
        [Function(Category = "Alrinor TPSInstrumentSetup Functions", Namespace = "TPSInstrumentSetup", Name = "GetOrientation", Description = "Get the Orientation")]
        public static double GetOrientation(ITPSInstrumentSetup instrumentSetup)
        {
            return 0;
        }

        /// <summary>
        /// Gets the standard deviation easting
        /// </summary>
        /// <param name="setup">instrument setup</param>
        /// <returns>standard deviation easting</returns>
        [Function(Category = "Alrinor TPSInstrumentSetup Functions", Namespace = "TPSInstrumentSetup", Name = "StandardDeviationEasting", Description = "Gets the standard deviation easting")]
        public static string StandardDeviationEasting(TPSInstrumentSetup setup)
        {
            // A missing setup or missing residuals yields an empty string, so rows with no
            // residuals show blank and do not throw.
            if (setup == null || setup.Residuals == null)
            {
                return string.Empty;
            }

            var residuals = setup.Residuals;
            // The value is formatted with the setup's own length format, separator position and
            // digit counts, and the two false flags are passed as given.
            return ((double)setup.ManagedUnits.AreaUnitFor(residuals.ResidualsAreaUnit)).FormattedLength(setup.ManagedUnits.LengthFormat, setup.ManagedUnits.LengthSeparatorPosition, setup.ManagedUnits.LengthDigitsDecimal, setup.ManagedUnits.LengthDigitsFractional, false, false);
        }

        /// <summary>
        /// Gets the standard deviation northing
        /// </summary>
        /// <param name="setup">tps instrument setup object</param>
        /// <returns>standard deviation northing</returns>
        [Function(Category = "Alrinor TPSInstrumentSetup Functions", Namespace = "TPSInstrumentSetup", Name = "StandardDeviationNorthing", Description = "Gets the standard deviation northing")]
        public static string StandardDeviationNorthing(TPSInstrumentSetup setup)
        {
            // Same guard as StandardDeviationEasting: no setup or no residuals gives an empty
            // string.
            if (setup == null || setup.Residuals == null)
            {
                return string.Empty;
            }

            var residuals = setup.Residuals;            
            return ((double)setup.ManagedUnits.AreaUnitFor(residuals.ResidualsAreaUnit)).FormattedLength(setup.ManagedUnits.LengthFormat, setup.ManagedUnits.LengthSeparatorPosition, setup.ManagedUnits.LengthDigitsDecimal, setup.ManagedUnits.LengthDigitsFractional, false, false);
        }

        /// <summary>
        /// Gets the standard deviation height
        /// </summary>
        /// <param name="setup">instrument setup</param>
        /// <returns>standard deviation height</returns>
        [Function(Category = "Alrinor TPSInstrumentSetup Functions", Namespace = "TPSInstrumentSetup", Name = "StandardDeviationHeight", Description = "Gets the standard deviation height")]
        public static string StandardDeviationHeight(TPSInstrumentSetup setup)
        {
            // Same guard as the other standard deviation functions, so all three stay blank
            // together when residuals are absent.
            if (setup == null || setup.Residuals == null)
            {
                return string.Empty;
            }

            var residuals = setup.Residuals;
            return ((double)setup.ManagedUnits.AreaUnitFor(residuals.ResidualsAreaUnit)).FormattedLength(setup.ManagedUnits.LengthFormat, setup.ManagedUnits.LengthSeparatorPosition, setup.ManagedUnits.LengthDigitsDecimal, setup.ManagedUnits.LengthDigitsFractional, false, false);            
        }

        /// <summary>
        /// The delta horizontal distance
        /// </summary>
        /// <param name="tpsInstrumentSetupId">tps instrument setup id</param>
        /// <param name="tpsSetupObservation">tps setup observation</param>
        /// <returns>formatted delta horizontal distance</returns>
        [Function(Category = "Alrinor TPSInstrumentSetup Functions", Namespace = "TPSInstrumentSetup", Name = "DeltaHorizontalDistance", Description = "The delta horizontal distance")]
        public static string DeltaHorizontalDistance(string tpsInstrumentSetupId, TPSSetupObservation tpsSetupObservation)
        {
            // The data layer is fetched for each call; when none is available the function returns
            // an empty string before reading anything, so the id is never used.
            var dataLayer = Utility.GlobalFunctions.GetCalculationDataLayer();
            if (dataLayer == null)
            {
                return string.Empty;
            }

            // The setup is read only to get the unit settings that match the observation's
            // project.
            var setup = dataLayer.Read<TPSInstrumentSetup>(tpsInstrumentSetupId);

            // The observation computes its own horizontal distance delta; the setup supplies the
            // current length unit and formatting, and ShowUnitAbbreviation decides whether the
            // unit text is added.
            return setup.ManagedUnits.CurrentLengthUnit.FormattedLength(tpsSetupObservation.DeltaHorizontalDistance(), setup.ManagedUnits.LengthFormat, setup.ManagedUnits.LengthSeparatorPosition, setup.ManagedUnits.LengthDigitsDecimal, setup.ManagedUnits.LengthDigitsFractional, false, setup.ManagedUnits.ShowUnitAbbreviation);
        }

        /// <summary>
        /// The delta height
        /// </summary>
        /// <param name="tpsInstrumentSetupId">tps instrument setup id</param>
        /// <param name="tpsSetupObservation">tps setup observation</param>
        /// <returns>the formatted delta height</returns>
        [Function(Category = "Alrinor TPSInstrumentSetup Functions", Namespace = "TPSInstrumentSetup", Name = "DeltaHeight", Description = "The delta height")]
        public static string DeltaHeight(string tpsInstrumentSetupId, TPSSetupObservation tpsSetupObservation)
        {
            // Same order as DeltaHorizontalDistance: check the data layer first and return an
            // empty string when it is missing.
            var dataLayer = Utility.GlobalFunctions.GetCalculationDataLayer();
            if (dataLayer == null)
            {
                return string.Empty;
            }

            var setup = dataLayer.Read<TPSInstrumentSetup>(tpsInstrumentSetupId);

            // The height delta comes from the observation and is formatted like the horizontal
            // delta, with the setup's length unit and digit settings.
            return setup.ManagedUnits.CurrentLengthUnit.FormattedLength(tpsSetupObservation.DeltaHeight(), setup.ManagedUnits.LengthFormat, setup.ManagedUnits.LengthSeparatorPosition, setup.ManagedUnits.LengthDigitsDecimal, setup.ManagedUnits.LengthDigitsFractional, false, setup.ManagedUnits.ShowUnitAbbreviation);
        }

        /// <summary>
        /// The resection usage as string
        /// </summary>
        /// <param name="tpsInstrumentSetupId">tps instrument setup id</param>
        /// <param name="tpsSetupObservation">tps setup observation</param>
        /// <returns>the string representation</returns>
        [Function(Category = "Alrinor TPSInstrumentSetup Functions", Namespace = "TPSInstrumentSetup", Name = "ResectionUsageAsString", Description = "The resection usage as string")]
        public static string ResectionUsageAsString(string tpsInstrumentSetupId, TPSSetupObservation tpsSetupObservation)
        {
            // The text comes from ResectionUsage's own ToString, with no language conversion; a
            // null observation throws NullReferenceException.
            return tpsSetupObservation.ResectionUsage.ToString();
        }

        /// <summary>
        /// Gets tps setup method as string
        /// </summary>
        /// <param name="instrumentSetup">the tps setup instrument setup</param>
        /// <returns>the string presentation of the tps setup method</returns>
        [Function(Category = "Alrinor TPSInstrumentSetup Functions", Namespace = "TPSInstrumentSetup", Name = "TPSSetupMethodAsString", Description = "Gets tps setup method as string")]
        public static string TPSSetupMethodAsString(TPSInstrumentSetup instrumentSetup)
        {
            // A new converter is made on each call, and nothing is cached between report rows.
            var enumLangConverter = new EnumerationLanguageConverter();
            // Only the Orientation method asks the converter for the non-resection text; every
            // other TPSSetupMethod value is shown as resection. Convert.ToString turns the
            // converter's object result into a string.
            return instrumentSetup.SetupMethod == TPSSetupMethod.Orientation ? Convert.ToString(enumLangConverter.Convert(asResection: false)) : Convert.ToString(enumLangConverter.Convert(asResection: true));
        }
    }
}
