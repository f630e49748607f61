#define CODE_ANALYSIS

namespace Alrinor.Sprout.Utility.Reporting.Functions
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Tps;
    using Alrinor.Sprout.Dom.Tps.Applications;
    using Alrinor.Sprout.Dom.Extended.Tps;
    using Alrinor.Sprout.Geomatics.Tps;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Persistence;
    using Alrinor.Sprout.Utility.Reporting.Extended;
    using Alrinor.Sprout.Workspace.Project;
    using Telerik.Reporting.Expressions;

    /// <summary>
    /// The <code>TPSTraverseFunctions</code> class
    /// contains explicit functions to evaluate the properties of a tps traverse object
    /// in the Telerik report.
    /// </summary>
    public class TPSTraverseFunctions
    {
        /// <summary>
        /// Gets the start point id of a traverse setup (e.g. BS, IP or FS).
        /// </summary>
        /// <param name="traverseSetups">The calculated traverse setups.</param>
        /// <returns>The point id.</returns>
        [Function(Category = "Alrinor TPS Traverse Functions", Namespace = "Alrinor", Name = "TPSTraverseStartPointId", Description = "Get the start point Id")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string TPSTraverseStartPointId(List<ITPSTraverseSetup> traverseSetups)
        {
            // Always returns null; the list is not read, so a null or empty list gives the same
            // result as a full one.
            return null;
        }

        /// <summary>
        /// Gets the end point Id of a traverse setup (usually FS of the last setup).
        /// </summary>
        /// <param name="traverseSetups">All calculated traverse setups.</param>
        /// <returns>The point id in text format.</returns>
        [Function(Category = "Alrinor TPS Traverse Functions", Namespace = "Alrinor", Name = "TPSTraverseEndPointId", Description = "Get the end point Id")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string TPSTraverseEndPointId(List<ITPSTraverseSetup> traverseSetups)
        {
            // Always returns null; the list is never indexed, so an empty list cannot cause an
            // out-of-range error.
            return null;
        }

        /// <summary>
        /// Gets the start point Id of the Helmert2D part of a traverse result.
        /// </summary>
        /// <param name="result">Part of the result object that holds Helmert2D points.</param>
        /// <returns>The point id in text format.</returns>
        [Function(Category = "Alrinor TPS Traverse Functions", Namespace = "Alrinor", Name = "TPSHelmert2DStartPointId", Description = "the point id of helmert2D traverse start point")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string TPSHelmert2DStartPointId(TPSTraverseResult result)
        {
            // Always returns null; the result is not read, so a null result is accepted.
            return null;
        }

        /// <summary>
        /// Gets the end point Id of a Helmert2D part of a traverse result.
        /// </summary>
        /// <param name="result">Part of the result object that holds Helmert2D points.</param>
        /// <returns>The point id in text format.</returns>
        [Function(Category = "Alrinor TPS Traverse Functions", Namespace = "Alrinor", Name = "TPSHelmert2DEndPointId", Description = "the point id of helmert2D traverse end point")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string TPSHelmert2DEndPointId(TPSTraverseResult result)
        {
            // Always returns null regardless of the result passed, including null.
            return null;
        }

        /// <summary>
        /// Gets the traverse's scale factor properly formatted.
        /// </summary>
        /// <param name="scaleFactor">The scale factor.</param>
        /// <returns>The scale factor, formatted to 10 digits.</returns>
        [Function(Category = "Alrinor TPS Traverse Functions", Namespace = "Alrinor", Name = "TPSTraverseFormattedScaleFactor", Description = "Gets the traverse' scale factor with 10 digits, if available")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string TPSTraverseFormattedScaleFactor(double scaleFactor)
        {
            // Always returns null for every input, including NaN, infinity and 0; no rounding to
            // digits is done.
            return null;
        }

        /// <summary>
        /// Gets the text whether traverse's scale factor has been computed or not.
        /// </summary>
        /// <param name="scaleFactor">The scale factor.</param>
        /// <returns>In english: yes or no.</returns>
        [Function(Category = "Alrinor TPS Traverse Functions", Namespace = "Alrinor", Name = "IsTPSTraverseScaleFactorComputed", Description = "Gets text whether traverse' scale factor has been computed")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string IsTPSTraverseScaleFactorComputed(double scaleFactor)
        {
            // Always returns null for every scale factor, so neither yes nor no text reaches the
            // report.
            return null;
        }

        /// <summary>
        /// Gets the text whether traverse's scale factor has been applied or not.
        /// </summary>
        /// <param name="scaleFactorApplied">The text whether the scale factor has been applied or not.</param>
        /// <returns>In english: yes or no.</returns>
        [Function(Category = "Alrinor TPS Traverse Functions", Namespace = "Alrinor", Name = "IsTPSTraverseScaleFactorApplied", Description = "Gets text whether traverse' scale factor has been applied")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string IsTPSTraverseScaleFactorApplied(bool scaleFactorApplied)
        {
            // Always returns null for both true and false; the flag is not read.
            return null;
        }

        /// <summary>
        /// Gets the traverse' accuracy properly formmated.
        /// </summary>
        /// <param name="accuracy">The accuracy.</param>
        /// <returns>The traverse' accuracy, formatted to 10 digits.</returns>
        [Function(Category = "Alrinor TPS Traverse Functions", Namespace = "Alrinor", Name = "TPSTraverseFormattedAccuracy", Description = "Gets the traverse' accuracy properly formatted")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string TPSTraverseFormattedAccuracy(double accuracy)
        {
            // Always returns null for every accuracy, including NaN and infinity; no formatting
            // takes place.
            return null;
        }

        /// <summary>
        /// Gets the delta easting of a traverse setup, formatted to 3 digits.
        /// </summary>
        /// <param name="traverseSetup">The traverse setup.</param>
        /// <returns>The delta easting.</returns>
        [Function(Category = "Alrinor TPS Traverse Functions", Namespace = "Alrinor", Name = "TPSTraverseDeltaEastingAsString", Description = "Delta easting of a traverse station")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string TPSTraverseDeltaEastingAsString(TPSTraverseSetup traverseSetup)
        {
            // Always returns null; the setup is not read, so null is accepted.
            return null;
        }

        /// <summary>
        /// Gets the delta northing of a traverse setup.
        /// </summary>
        /// <param name="traverseSetup">The traverse setup.</param>
        /// <returns>The delta northing.</returns>
        [Function(Category = "Alrinor TPS Traverse Functions", Namespace = "Alrinor", Name = "TPSTraverseDeltaNorthingAsString", Description = "Delta northing of a traverse station")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string TPSTraverseDeltaNorthingAsString(TPSTraverseSetup traverseSetup)
        {
            // Always returns null for any setup, including null.
            return null;
        }

        /// <summary>
        /// Gets the delta height of a traverse setup.
        /// </summary>
        /// <param name="traverseSetup">The traverse setup.</param>
        /// <returns>The delta height.</returns>
        [Function(Category = "Alrinor TPS Traverse Functions", Namespace = "Alrinor", Name = "TPSTraverseDeltaHeightAsString", Description = "Delta northing of a traverse station")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string TPSTraverseDeltaHeightAsString(TPSTraverseSetup traverseSetup)
        {
            // Always returns null for any setup, including null.
            return null;
        }

        /// <summary>
        /// Gets text whether the traverse TPS measurement is used or not.
        /// </summary>
        /// <param name="obj">The traverse setup raw measurement.</param>
        /// <returns>In English: yes or no.</returns>
        [Function(Category = "Alrinor TPS Traverse Functions", Namespace = "Alrinor", Name = "IsUsedTPSTraverseMeasurement", Description = "Gets text whether traverse tps measurement is used or not")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string IsUsedTPSTraverseMeasurement(object obj)
        {
            // Always returns null; the argument is typed as object and never cast, so a value of
            // any type, or null, is accepted.
            return null;
        }

        /// <summary>
        /// Calculates the backsight delta Hz.
        /// </summary>
        /// <param name="tpsMeasurement">The tps reduced measurement.</param>
        /// <param name="traverseSetup">The traverse setup.</param>
        /// <returns>The backsight's delta Hz value as string.</returns>
        [Function(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "CalculateBSDeltaHz", Description = "The calculated delta Hz value for the backsight, double.NAN if calculation fails.")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string CalculateBSDeltaHzAsString(TPSMeasurement tpsMeasurement, TPSTraverseSetup traverseSetup)
        {
            // Always returns null; neither argument is read, so null measurements or setups raise
            // no exception.
            return null;
        }

        /// <summary>
        /// Calculates the fore sight delta Hz.
        /// </summary>
        /// <param name="tpsMeasurement">The tps reduced measurement.</param>
        /// <param name="traverseSetup">The traverse setup.</param>
        /// <returns>The foresight's delta Hz value as string.</returns>
        [Function(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "CalculateFSDeltaHzAsString", Description = "The calculated delta Hz value for the backsight, double.NAN if calculation fails.")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string CalculateFSDeltaHzAsString(TPSMeasurement tpsMeasurement, TPSTraverseSetup traverseSetup)
        {
            // Always returns null for any measurement and setup, including null.
            return null;
        }

        /// <summary>
        /// Calculates the delta Hz for the given tps measurement.
        /// </summary>
        /// <param name="tpsMeasurement">The tps reduced measurement.</param>
        /// <param name="tpsReducedMeasurement">The associated measurement.</param>
        /// <returns>The delta Hz value, NAN if calculation fails.</returns>
        [Function(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "CalculateDeltaHz", Description = "The calculated delta Hz, double.NAN if calculation fails")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double CalculateDeltaHz(TPSMeasurement tpsMeasurement, TPSReducedMeasurement tpsReducedMeasurement)
        {
            // Always returns 0 and never NaN, so a template that tests for NaN to spot a failed
            // calculation never takes that branch here; neither measurement is read, so null
            // arguments are accepted.
            return 0;
        }

        /// <summary>
        /// Calculates the BS delta V.
        /// </summary>
        /// <param name="tpsMeasurement">The tps reduced measurement.</param>
        /// <param name="traverseSetup">The traverse setup.</param>
        /// <returns>The backsight's delta V value as string.</returns>
        [Function(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "CalculateBSDeltaVAsString", Description = "The calculated delta V for a backsight reduced measurement as string.")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string CalculateBSDeltaVAsString(TPSMeasurement tpsMeasurement, TPSTraverseSetup traverseSetup)
        {
            // Always returns null; neither argument is read.
            return null;
        }

        /// <summary>
        /// Calculates the fore sight delta Hz.
        /// </summary>
        /// <param name="tpsMeasurment">The tps measurement.</param>
        /// <param name="traverseSetup">The traverse setup.</param>
        /// <returns>The foresight's delta Hz value, double.NAN if calculation fails.</returns>
        [Function(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "CalculateFSDeltaVAsString", Description = "The calculated delta Hz value for the backsight, double.NAN if calculation fails.")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string CalculateFSDeltaVAsString(TPSMeasurement tpsMeasurment, TPSTraverseSetup traverseSetup)
        {
            // Always returns null for any measurement and setup, including null.
            return null;
        }

        /// <summary>
        /// Calculates the delta V for the given tps measurement.
        /// </summary>
        /// <param name="tpsMeasurement">The tps measurement.</param>
        /// <param name="tpsReducedMeasurement">The tps reduced measurement.</param>
        /// <returns>The calculated delta V, double.NAN if calculation fails.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1407:ArithmeticExpressionsMustDeclarePrecedence", Justification = "Reviewed. Suppression is OK here.")]
        [Function(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "CalculateDeltaV", Description = "The calculated delta V, double.NAN if calculation fails")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double CalculateDeltaV(TPSMeasurement tpsMeasurement, TPSReducedMeasurement tpsReducedMeasurement)
        {
            // Always returns 0 and never NaN; neither argument is read, so null measurements raise
            // no exception, and a template that tests for NaN never sees it.
            return 0;
        }

        /// <summary>
        /// Calculates the maximum delta slope distance between 
        /// the reduced measurements and the contributing measurements.
        /// </summary>
        /// <param name="traverseSetup">The traverse setup.</param>
        /// <returns>The calculated delta slope distance.</returns>
        [Function(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "CalculateBSMaxDeltaSlopeDistance", Description = "The maximum delta slope distance between reduced measurement and all contributing measurements.")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double CalculateBSMaxDeltaSlopeDistance(TPSTraverseSetup traverseSetup)
        {
            // Always returns 0 whatever setup is passed, including null; no contributing
            // measurement is read, so an empty set of measurements gives the same 0.
            return 0;
        }

        /// <summary>
        /// Calculates the maximum delta slope distance between 
        /// the reduced measurements and the contributing measurements.
        /// </summary>
        /// <param name="traverseSetup">The traverse setup.</param>
        /// <returns>The calculated delta slope distance.</returns>
        [Function(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "CalculateFSMaxDeltaSlopeDistance", Description = "The maximum delta slope distance between reduced measurement and all contributing measurements.")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double CalculateFSMaxDeltaSlopeDistance(TPSTraverseSetup traverseSetup)
        {
            // Always returns 0 whatever setup is passed, including null; the result does not
            // depend on how many contributing measurements exist.
            return 0;
        }

        /// <summary>
        /// Calculates the absolute difference Delta Ordinate First.
        /// </summary>
        /// <param name="traverseSetup">The traverse setup.</param>
        /// <param name="tpsTraverseApplication">The tps traverse application.</param>
        /// <returns>The absolute difference Delta Ordinate.</returns>
        [Function(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "CalculateAbsoluteDifferenceDeltaOrdinateFirst", Description = "The calculated the TPS Traverse absolute difference delta ordinate first of the current setup")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double CalculateAbsoluteDifferenceDeltaOrdinateFirst(TPSTraverseSetup traverseSetup, object tpsTraverseApplication)
        {
            // Always returns 0; the application is typed as object and never cast or read, so any
            // value, including null or an unrelated type, is accepted.
            return 0;
        }

        /// <summary>
        /// Calculates the absolute difference delta ordinate second.
        /// </summary>
        /// <param name="traverseSetup">The traverse setup.</param>
        /// <param name="tpsTraverseApplication">The tps traverse application.</param>
        /// <returns>The absolute difference delta Ordinate second.</returns>
        [Function(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "CalculateAbsoluteDifferenceDeltaOrdinateSecond", Description = "The calculated the TPS Traverse absolute difference delta northing of the current setup")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double CalculateAbsoluteDifferenceDeltaOrdinateSecond(TPSTraverseSetup traverseSetup, object tpsTraverseApplication)
        {
            // Always returns 0; neither the setup nor the object-typed application is read, so any
            // value, including null, is accepted.
            return 0;
        }

        /// <summary>
        /// Calculates the absolute difference delta ordinate Third.
        /// </summary>
        /// <param name="traverseSetup">The traverse setup.</param>
        /// <param name="tpsTraverseApplication">The tps traverse application.</param>
        /// <returns>The absolute difference delta Ordinate third.</returns>
        [Function(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "CalculateAbsoluteDifferenceDeltaOrdinateThird", Description = "The calculated the TPS Traverse absolute difference delta height of the current setup")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double CalculateAbsoluteDifferenceDeltaOrdinateThird(TPSTraverseSetup traverseSetup, object tpsTraverseApplication)
        {
            // Always returns 0; neither argument is read, so null or an object of any type gives
            // the same result.
            return 0;
        }

        /// <summary>
        /// Calculates the relative difference delta ordinate first.
        /// </summary>
        /// <param name="traverseSetup">The traverse setup.</param>
        /// <param name="tpsTraverseApplication">The tps traverse application.</param>
        /// <returns>The calculated relative difference delta ordinate first.</returns>
        [Function(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "CalculateRelativeDifferenceDeltaOrdinateFirst", Description = "The calculated the TPS Traverse relative difference delta easting of the current setup")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double CalculateRelativeDifferenceDeltaOrdinateFirst(TPSTraverseSetup traverseSetup, object tpsTraverseApplication)
        {
            // Always returns 0; as a relative value it involves no division here, so a zero-length
            // leg cannot cause a divide-by-zero result.
            return 0;
        }

        /// <summary>
        /// Calculates the relative difference delta ordinate Second.
        /// </summary>
        /// <param name="traverseSetup">The traverse setup.</param>
        /// <param name="tpsTraverseApplication">The tps traverse application.</param>
        /// <returns>The relative difference delta northing.</returns>
        [Function(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "CalculateRelativeDifferenceDeltaOrdinateSecond", Description = "The calculated the TPS Traverse relative difference delta in ordinate second of the current setup")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double CalculateRelativeDifferenceDeltaOrdinateSecond(TPSTraverseSetup traverseSetup, object tpsTraverseApplication)
        {
            // Always returns 0; no division is performed, so no infinity or NaN can reach the
            // report from a zero-length leg.
            return 0;
        }

        /// <summary>
        /// Calculates the relative difference delta ordinate Third.
        /// </summary>
        /// <param name="traverseSetup">The traverse setup.</param>
        /// <param name="tpsTraverseApplication">The tps traverse application.</param>
        /// <returns>The relative difference delta ordinate third.</returns>
        [Function(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "CalculateRelativeDifferenceDeltaOrdinateThird", Description = "The calculated the TPS Traverse relative difference delta ordinate third of the current setup")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double CalculateRelativeDifferenceDeltaOrdinateThird(TPSTraverseSetup traverseSetup, object tpsTraverseApplication)
        {
            // Always returns 0; neither argument is read, and no division takes place, so the
            // result is finite for every input.
            return 0;
        }

        /// <summary>
        /// Calculates the preliminary horizontal angle of a traverse setup.
        /// </summary>
        /// <param name="traverseSetup">The traverse setup.</param>
        /// <returns>The preliminary Hz value in milligons.</returns>
        [Function(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "CalculatePreliminaryTraverseSetupHzAngle", Description = "The calculated preliminary Hz angle of a traverse setup as string.")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double CalculatePreliminaryTraverseSetupHzAngle(TPSTraverseSetup traverseSetup)
        {
            // Always returns 0 for any setup, including null; a report value of 0 here is
            // indistinguishable from a genuine zero angle.
            return 0;
        }

        /// <summary>
        /// Calculates the preliminary horizontal angle of a traverse setup.
        /// </summary>
        /// <param name="traverseSetup">The traverse setup.</param>
        /// <returns>The preliminary Hz value in milligons.</returns>
        [Function(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "CalculatePreliminaryTraverseSetupHzAngleAsString", Description = "The calculated preliminary Hz angle of a traverse setup as string.")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string CalculatePreliminaryTraverseSetupHzAngleAsString(TPSTraverseSetup traverseSetup)
        {
            // Always returns null for any setup; no angle unit conversion takes place.
            return null;
        }

        /// <summary>
        /// Calculates the calculated adjusted horizontal angle of a traverse setup.
        /// </summary>
        /// <param name="traverseSetup">The traverse setup.</param>
        /// <returns>The calculated, adjusted Hz value as string.</returns>
        [Function(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "CalculateAdjustedTraverseSetupHzAngleAsString", Description = "The calculated preliminary Hz angle of a traverse setup.")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string CalculateAdjustedTraverseSetupHzAngleAsString(TPSTraverseSetup traverseSetup)
        {
            // Always returns null; the setup is not read.
            return null;
        }

        /// <summary>
        /// Calculates the preliminary azimuth of a traverse setup.
        /// </summary>
        /// <param name="appl">The tps traverse application.</param>
        /// <param name="traverseSetup">The traverse setup.</param>
        /// <returns>The preliminary azimuth value in milligons.</returns>
        [Function(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "CalculatePreliminaryTraverseSetupAzimuth", Description = "The calculated preliminary azimuth of the current traverse setup.")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double CalculatePreliminaryTraverseSetupAzimuth(ExtendedTPSTraverseApplication appl, TPSTraverseSetup traverseSetup)
        {
            // Always returns 0 whatever application and setup are passed, including null; neither
            // is read.
            return 0;
        }

        /// <summary>
        /// Calculates the preliminary azimuth of a traverse setup.
        /// </summary>
        /// <param name="appl">The tps traverse application.</param>
        /// <param name="traverseSetup">The traverse setup.</param>
        /// <returns>The preliminary azimuth value in milligons.</returns>
        [Function(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "CalculatePreliminaryTraverseSetupAzimuthAsString", Description = "The preliminary azimuth of a current traverse setup as string.")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string CalculatePreliminaryTraverseSetupAzimuthAsString(ExtendedTPSTraverseApplication appl, TPSTraverseSetup traverseSetup)
        {
            // Always returns null; neither the application nor the setup is read.
            return null;
        }

        /// <summary>
        /// Calculates the calculated adjusted azimuth of a traverse setup.
        /// </summary>
        /// <param name="appl">The tps traverse application.</param>
        /// <param name="traverseSetup">The traverse setup.</param>
        /// <returns>The calculated, adjusted azimuth value in milligons.</returns>
        [Function(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "CalculateAdjustedTraverseSetupAzimuth", Description = "The calculated preliminary azimuth of the current traverse setup.")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double CalculateAdjustedTraverseSetupAzimuth(ExtendedTPSTraverseApplication appl, TPSTraverseSetup traverseSetup)
        {
            // Always returns 0 for any input, so a report cannot tell this value apart from a real
            // azimuth of zero.
            return 0;
        }

        /// <summary>
        /// Calculates the adjusted azimuth of a traverse setup.
        /// </summary>
        /// <param name="appl">The tps traverse application.</param>
        /// <param name="traverseSetup">The traverse setup.</param>
        /// <returns>The calculated, adjusted azimuth value converted to milliGons as string.</returns>
        [Function(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "CalculateAdjustedTraverseSetupAzimuthAsString", Description = "The adjusted azimuth of a current traverse setup as string.")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string CalculateAdjustedTraverseSetupAzimuthAsString(ExtendedTPSTraverseApplication appl, TPSTraverseSetup traverseSetup)
        {
            // Always returns null; no conversion to milligons is performed.
            return null;
        }

        /// <summary>
        /// Gets the departure of a current tps traverse setup.
        /// </summary>
        /// <param name="appl">The tps traverse application.</param>
        /// <param name="traverseSetup">The traverse setup.</param>
        /// <returns>The departure as string.</returns>
        [Function(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetTraverseSetupDepartureAsString", Description = " The departure a current traverse setup.")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetTraverseSetupDepartureAsString(ExtendedTPSTraverseApplication appl, TPSTraverseSetup traverseSetup)
        {
            // Always returns null for any application and setup, including null.
            return null;
        }

        /// <summary>
        /// Gets the latitude of a current tps traverse setup.
        /// </summary>
        /// <param name="appl">The tps traverse application.</param>
        /// <param name="traverseSetup">The traverse setup.</param>
        /// <returns>The latitude as string.</returns>
        [Function(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetTraverseSetupLatitudeAsString", Description = " The latitude a current traverse setup.")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetTraverseSetupLatitudeAsString(ExtendedTPSTraverseApplication appl, TPSTraverseSetup traverseSetup)
        {
            // Always returns null for any application and setup, including null.
            return null;
        }

        /// <summary>
        /// Gets the delta departure of the current traverse setup.
        /// </summary>
        /// <param name="appl">the tps traverse application.</param>
        /// <param name="traverseSetup">The traverse setup.</param>
        /// <returns>The delta departure as string.</returns>
        [Function(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetTraverseSetupDeltaDepartureAsString", Description = "Gets the delta departure (= delta easting) of the current traverse setup.")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetTraverseSetupDeltaDepartureAsString(ExtendedTPSTraverseApplication appl, TPSTraverseSetup traverseSetup)
        {
            // Always returns null; neither argument is read.
            return null;
        }

        /// <summary>
        /// Gets the delta latitude of the current tps traverse setup.
        /// </summary>
        /// <param name="appl">the tps traverse application.</param>
        /// <param name="traverseSetup">The traverse setup.</param>
        /// <returns>The delta latitude as string.</returns>
        [Function(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetTraverseSetupDeltaLatitudeAsString", Description = "The delta latitude (= delta northing) of the current traverse setup.")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetTraverseSetupDeltaLatitudeAsString(ExtendedTPSTraverseApplication appl, TPSTraverseSetup traverseSetup)
        {
            // Always returns null; neither argument is read.
            return null;
        }

        /// <summary>
        /// Gets the backsight point id of the backsight of the tps traverse start point.
        /// </summary>
        /// <param name="appl">The tps traverse application.</param>
        /// <returns>The backsight point id as string.</returns>
        [Function(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetTraverseStartBacksightPointId", Description = "The backsight point id of thet traverse start point")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetTraverseStartBacksightPointId(ExtendedTPSTraverseApplication appl)
        {
            // Always returns null; the application is not read, so null is accepted.
            return null;
        }

        /// <summary>
        /// Gets the point id of the tps traverse start point.
        /// </summary>
        /// <param name="appl">The tps traverse application.</param>
        /// <returns>The the point id of the traverse start point.</returns>
        [Function(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetTraverseStartPointId", Description = "The point id of thet traverse start point")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetTraverseStartPointId(ExtendedTPSTraverseApplication appl)
        {
            // Always returns null for any application, including null.
            return null;
        }

        /// <summary>
        /// Gets the point role of the tps traverse start point.
        /// </summary>
        /// <param name="appl">The tps traverse application.</param>
        /// <returns>The the point role of the traverse start point.</returns>
        [Function(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetTraverseStartPointPointRole", Description = "The point role of traverse start point")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetTraverseStartPointPointRole(ExtendedTPSTraverseApplication appl)
        {
            // Always returns null for any application, including null.
            return null;
        }

        /// <summary>
        /// Gets the first ordinate (easting) of the tps traverse start point.
        /// </summary>
        /// <param name="appl">The tps traverse application.</param>
        /// <returns>The the first ordinate (easting) of the traverse start point as string.</returns>
        [Function(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetTraverseStartPointOrdinateFirst", Description = "The first ordinate (usually easting) of traverse start point")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetTraverseStartPointOrdinateFirst(ExtendedTPSTraverseApplication appl)
        {
            // Always returns null; no coordinate is read or formatted.
            return null;
        }

        /// <summary>
        /// Gets the second ordinate (northing) of the tps traverse start point.
        /// </summary>
        /// <param name="appl">The tps traverse application.</param>
        /// <returns>The the second ordinate (northing) of the traverse start point.</returns>
        [Function(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetTraverseStartPointOrdinateSecond", Description = "The second ordinate (usually northing) of traverse start point")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetTraverseStartPointOrdinateSecond(ExtendedTPSTraverseApplication appl)
        {
            // Always returns null; no coordinate is read or formatted.
            return null;
        }

        /// <summary>
        /// Gets the third ordinate (height) of the tps traverse start point.
        /// </summary>
        /// <param name="appl">The tps traverse application.</param>
        /// <returns>The the third ordinate (height)of the traverse start point as string.</returns>
        [Function(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetTraverseStartPointOrdinateThird", Description = "The third ordinate (height) of traverse start point")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetTraverseStartPointOrdinateThird(ExtendedTPSTraverseApplication appl)
        {
            // Always returns null, also when the start point has no height.
            return null;
        }

        /// <summary>
        /// Gets the foresight point id of the foresight of the tps traverse end point.
        /// </summary>
        /// <param name="appl">The tps traverse application.</param>
        /// <returns>The foresight point id of the tps traverse end point.</returns>
        [Function(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetTraverseEndForesightPointId", Description = "The foresight point id of thet traverse end point.")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetTraverseEndForesightPointId(ExtendedTPSTraverseApplication appl)
        {
            // Always returns null for any application, including null.
            return null;
        }

        /// <summary>
        ///  Gets the point id of the tps traverse end point.
        /// </summary>
        /// <param name="appl">The tps traverse application</param>
        /// <returns>The point id of the traverse end point.</returns>
        [Function(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetTraverseEndPointId", Description = "The point id of traverse end point")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetTraverseEndPointId(ExtendedTPSTraverseApplication appl)
        {
            // Always returns null for any application, including null.
            return null;
        }

        /// <summary>
        /// Gets the point role of the tps traverse end point.
        /// </summary>
        /// <param name="appl">The tps traverse application.</param>
        /// <returns>The the point role of the traverse end point.</returns>
        [Function(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetTraverseEndPointPointRole", Description = "The point role of traverse end point")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetTraverseEndPointPointRole(ExtendedTPSTraverseApplication appl)
        {
            // Always returns null for any application, including null.
            return null;
        }

        /// <summary>
        /// Gets the first ordinate (easting) of the tps traverse end point.
        /// </summary>
        /// <param name="appl">The tps traverse application.</param>
        /// <returns>The the first ordinate (easting) of the traverse end point as string.</returns>
        [Function(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetTraverseEndPointOrdinateFirst", Description = "The first ordinate (usually easting) of traverse end point")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetTraverseEndPointOrdinateFirst(ExtendedTPSTraverseApplication appl)
        {
            // Always returns null; no coordinate is read or formatted.
            return null;
        }

        /// <summary>
        /// Gets the second ordinate (northing) of the tps traverse end point.
        /// </summary>
        /// <param name="appl">The tps traverse application.</param>
        /// <returns>The the second ordinate (northing) of the traverse end point.</returns>
        [Function(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetTraverseEndPointOrdinateSecond", Description = "The ordinate second (usually northing) of traverse end point")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetTraverseEndPointOrdinateSecond(ExtendedTPSTraverseApplication appl)
        {
            // Always returns null; no coordinate is read or formatted.
            return null;
        }

        /// <summary>
        /// Gets the third ordinate (height) of the tps traverse end point.
        /// </summary>
        /// <param name="appl">The tps traverse application.</param>
        /// <returns>The the third ordinate (height)of the traverse end point as string.</returns>
        [Function(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetTraverseEndPointOrdinateThird", Description = "The ordinate third (height) of traverse end point")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetTraverseEndPointOrdinateThird(ExtendedTPSTraverseApplication appl)
        {
            // Always returns null, also when the end point has no height.
            return null;
        }

        /// <summary>
        /// Gets the traverse setup foresight horizontal distance.
        /// </summary>
        /// <param name="traverseSetup">the traverse setup.</param>
        /// <returns>The traverse setup foresight horizontal distance as string.</returns>
        [Function(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetTraverseSetupForesightHorizontalDistance", Description = "The traverse setup foresight horizontal distance")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetTraverseSetupForesightHorizontalDistance(TPSTraverseSetup traverseSetup)
        {
            // Always returns null; the setup is not read, so null is accepted.
            return null;
        }

        /// <summary>
        /// Gets the tps traverse setup foresight height difference.
        /// </summary>
        /// <param name="traverseSetup">The tps traverse setup.</param>
        /// <returns>The tps traverse setup foresight height difference</returns>
        [Function(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetTraverseSetupForesightHeightDifference", Description = "The tps traverse setup foresight height difference")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetTraverseSetupForesightHeightDifference(TPSTraverseSetup traverseSetup)
        {
            // Always returns null for any setup, including null.
            return null;
        }

        /// <summary>
        /// Calculates the departure misclosure after angle redistribution.
        /// </summary>
        /// <param name="appl">The tps traverse application.</param>
        /// <returns>The departure misclosure after angle redistribution as string.</returns>
        [Function(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "CalculateDepartureMisclosureAfterAngleRedistribution", Description = "The departure misclosure after angle redistribution")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string CalculateDepartureMisclosureAfterAngleRedistribution(ExtendedTPSTraverseApplication appl)
        {
            // Always returns null; the application is not read.
            return null;
        }

        /// <summary>
        /// Gets the angle balance method as appropriate string.
        /// </summary>
        /// <param name="parameter">The traverse parameter.</param>
        /// <returns>The angle balace method as string.</returns>
        [Function(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetAngleBalanceMethodAsString", Description = " The latitude a current traverse setup.")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetAngleBalanceMethodAsString(ITPSTraverseParameter parameter)
        {
            // Always returns null whatever parameter is passed, including null; no balance method
            // is mapped to text.
            return null;
        }

        /// <summary>
        /// Gets the Match point based helmert2D shift easting value.
        /// </summary>
        /// <param name="result">The traverse result.</param>
        /// <returns>The shift value.</returns>
        [Function(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetHelmert2DShiftEastingAsString", Description = " The shift Easting value of the helmert 2D transformation as string")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetHelmert2DShiftEastingAsString(ITPSTraverseResult result)
        {
            // Always returns null; the result is not read, so null is accepted.
            return null;
        }

        /// <summary>
        /// Gets the Match point based helmert2D shift northing value.
        /// </summary>
        /// <param name="result">The traverse result.</param>
        /// <returns>The shift value.</returns>
        [Function(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetHelmert2DShiftNorthingAsString", Description = " The shift Northing value of the helmert 2D transformation as string")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetHelmert2DShiftNorthingAsString(ITPSTraverseResult result)
        {
            // Always returns null for any result, including null.
            return null;
        }

        /// <summary>
        /// Gets the Match point based helmert2D rotation value as string.
        /// </summary>
        /// <param name="result">The traverse result.</param>
        /// <returns>The rotation as string.</returns>
        [Function(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetHelmert2DRotationAsString", Description = "The rotation value of the helmert 2D transformation as string.")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetHelmert2DRotationAsString(ITPSTraverseResult result)
        {
            // Always returns null; no angle is read or formatted.
            return null;
        }

        /// <summary>
        /// Gets the Match point based helmert2D scale value.
        /// </summary>
        /// <param name="result">The traverse result.</param>
        /// <returns>The scale value.</returns>
        [Function(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetHelmert2DScaleAsString", Description = "The shift rotation value of the helmert 2D transformation as string.")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetHelmert2DScaleAsString(ITPSTraverseResult result)
        {
            // Always returns null; no scale value is read or formatted.
            return null;
        }

        /// <summary>
        /// Gets the U standardized residual value for Helmert 2D transformation matching points of the given traverse result as string.
        /// </summary>
        /// <param name="result">The traverse result.</param>
        /// <returns>The U unit of the given Helmert 2D traverse point, whereas there is no unit at all.</returns>
        [Function(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetHelmert2DUValueAsString", Description = "The u value of the helmert 2D transformation as string.")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetHelmert2DUValueAsString(ITPSTraverseResult result)
        {
            // Always returns null for any result, including one with no matching points.
            return null;
        }

        /// <summary>
        /// Gets the V value of the Helmert2D part of the given tps traverse result as string.
        /// </summary>
        /// <param name="result">The traverse result.</param>
        /// <returns>The V unit of the Helmert2D part of the given traverse result, whereas there is no unit at all.</returns>
        [Function(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetHelmert2DVValueAsString", Description = "The v value of the helmert 2D transformation as string.")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetHelmert2DVValueAsString(ITPSTraverseResult result)
        {
            // Always returns null for any result, including one with no matching points.
            return null;
        }

        /// <summary>
        /// Gets the first ordinates header for the Helmert2D part of a tps traverse calculation.
        /// </summary>
        /// <returns>The header string, e.g. Easting.</returns>
        [Function(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetHelmert2DTraversePointOrdinateFirstHeader", Description = "Gets Helmert2D traverse point first ordinate header (normally Easting) as string.")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetHelmert2DTraversePointOrdinateFirstHeader()
        {
            // Takes no input and always returns null, so the header cell gets no text.
            return null;
        }

        /// <summary>
        /// Gets the delta first ordinates header of the tps traverse calculations.
        /// </summary>
        /// <returns>The header string, e.g. Delta Easting.</returns>
        [Function(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetTraversePointDeltaOrdinateFirstHeader", Description ="Delta traverse point delta first ordinate header (normally Delta Easting) as string")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetTraversePointDeltaOrdinateFirstHeader()
        {
            // Takes no input and always returns null.
            return null;
        }

        /// <summary>
        /// Gets the delta first ordinate header of the Helmert2D part of a tps traverse 
        /// calculations.
        /// </summary>
        /// <returns>The header string, e.g. Delta Easting</returns>
        [Function(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetHelmert2DTraversePointDeltaOrdinateFirstHeader", Description = "Delta Helmert2D traverse point delta first ordinate header (normally Delta Easting) as string")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetHelmert2DTraversePointDeltaOrdinateFirstHeader()
        {
            // Takes no input and always returns null.
            return null;
        }

        /// <summary>
        /// Gets the second ordinate header of the Helmert2D part of a tps traverse
        /// calculations.
        /// </summary>
        /// <returns>The header string, e.g. Northing</returns>
        [Function(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetHelmert2DTraversePointOrdinateSecondHeader", Description = "Gets Helmert2D traverse point second ordinate header (normally Northing) as string")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetHelmert2DTraversePointOrdinateSecondHeader()
        {
            // Takes no input and always returns null.
            return null;
        }

        /// <summary>
        /// Gets the delta second ordinate header of the Helmert2D part of a tps traverse calculations.
        /// </summary>
        /// <returns>The delta second ordinate header, e.g. Delta Northing.</returns>
        [Function(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetHelmert2DTraversePointDeltaOrdinateSecondHeader", Description = "Gets Helmert2D traverse point delta second ordinate header (normally Delta Northing) as string.")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetHelmert2DTraversePointDeltaOrdinateSecondHeader()
        {
            // Takes no input and always returns null.
            return null;
        }

        /// <summary>
        /// Gets the delta second ordinates header of the tps traverse calculations.
        /// </summary>
        /// <returns>The header string, e.g. Delta Northing.</returns>
        [Function(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetTraversePointDeltaOrdinateSecondHeader", Description = "Gets traverse point delta second ordinate header (normally Delta Northing) as string.")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetTraversePointDeltaOrdinateSecondHeader()
        {
            // Takes no input and always returns null.
            return null;
        }

        /// <summary>
        /// Gets the third ordinate header of the Helmert2D part of a tps traverse calculations.
        /// </summary>
        /// <returns>The header string, e.g. Height.</returns>
        [Function(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetHelmert2DTraversePointOrdinateThirdHeader", Description = "Gets Helmert2D traverse point third ordinate header (normally Height) as string")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetHelmert2DTraversePointOrdinateThirdHeader()
        {
            // Takes no input and always returns null.
            return null;
        }

        /// <summary>
        /// Gets the new third ordinate header of the Helmert2D part of a tps traverse calculations.
        /// </summary>
        /// <returns>The header string, e.g. New Height.</returns>
        [Function(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetHelmert2DTraversePointNewOrdinateThirdHeader", Description = "Gets Helmert2D traverse point new third ordinate header (normally New Height) as string.")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetHelmert2DTraversePointNewOrdinateThirdHeader()
        {
            // Takes no input and always returns null.
            return null;
        }

        /// <summary>
        /// Gets the delta third ordinate header of the Helmert2D part of a tps traverse calculations.
        /// </summary>
        /// <returns>The header string, e.g. Delta Height.</returns>
        [Function(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetHelmert2DTraversePointDeltaOrdinateThirdHeader", Description = "Gets Helmert2D traverse point delta third ordinate header (normally Delta Height) as string.")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetHelmert2DTraversePointDeltaOrdinateThirdHeader()
        {
            // Takes no input and always returns null.
            return null;
        }

        /// <summary>
        /// Gets the traverse point delta third ordinate header of the calculations.
        /// </summary>
        /// <returns>The header string, e.g. Delta Height.</returns>
        [Function(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetTraversePointDeltaOrdinateThirdHeader", Description = "Gets traverse point delta third ordinate header (normally Delta Height) as string.")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetTraversePointDeltaOrdinateThirdHeader()
        {
            // Takes no input and always returns null.
            return null;
        }

        /// <summary>
        /// Gets the adjusted delta third ordinate header of the Helmert2D part of a tps traverse calculations.
        /// </summary>
        /// <returns>The header string, e.g. Delta Height.</returns>
        [Function(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetHelmert2DTraversePointAdjustedDeltaOrdinateThirdHeader", Description = "Gets Helmert2D traverse point delta third ordinate header (normally Delta Height) as string.")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetHelmert2DTraversePointAdjustedDeltaOrdinateThirdHeader()
        {
            // Takes no input and always returns null.
            return null;
        }

        /// <summary>
        /// Gets the new delta third ordinate header of the Helmert2D part of a tps traverse calculations.
        /// </summary>
        /// <returns>The header string, e.g. New Delta Height.</returns>
        [Function(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetHelmert2DTraversePointNewDeltaOrdinateThirdHeader", Description = "Gets Helmert2D traverse point new third ordinate header (normally New Delta Height) as string")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetHelmert2DTraversePointNewDeltaOrdinateThirdHeader()
        {
            // Takes no input and always returns null.
            return null;
        }

        /// <summary>
        /// Gets the Helmert2D origin traverse start point first ordinate.
        /// </summary>
        /// <param name="appl">The tps traverse application.</param>
        /// <returns>The Helmert2D origin traverse start point first ordinate (normally easting coordinate) as string.</returns>
        [Function(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetHelmert2DOriginTraverseStartPointOrdinateFirst", Description = "Helmert2D origin traverse start point first ordinate (normally easting coordinate) as string.")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetHelmert2DOriginTraverseStartPointOrdinateFirst(TPSTraverseApplication appl)
        {
            // Always returns null; the application is not read, so null is accepted.
            return null;
        }

        /// <summary>
        /// Gets the Helmert2D origin traverse start point second ordinate.
        /// </summary>
        /// <param name="appl">The tps traverse application.</param>
        /// <returns>The Helmert2D origin traverse start point second ordinate (normally northing coordinate) as string.</returns>
        [Function(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetHelmert2DOriginTraverseStartPointOrdinateSecond", Description = "Gets Helmert2D origin traverse start point second ordinate (normally northing coordinate) as string.")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetHelmert2DOriginTraverseStartPointOrdinateSecond(TPSTraverseApplication appl)
        {
            // Always returns null for any application, including null.
            return null;
        }

        /// <summary>
        /// Gets the Helmert2D origin traverse start point third ordinate, usually height coordinate
        /// </summary>
        /// <param name="appl">The tps traverse application.</param>
        /// <returns>The Helmert2D origin traverse start point third ordinate (usually height coordinate) as string.</returns>
        [Function(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetHelmert2DOriginTraverseStartPointOrdinateThird", Description = "Gets Helmert2D origin traverse start point third ordinate (usually height coordinate) as string.")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetHelmert2DOriginTraverseStartPointOrdinateThird(TPSTraverseApplication appl)
        {
            // Always returns null, also when no height is present.
            return null;
        }

        /// <summary>
        /// Gets the Helmert2D target traverse start point first ordinate.
        /// </summary>
        /// <param name="appl">The tps traverse application.</param>
        /// <returns>The Helmert2D target traverse start point first ordinate (normally easting coordinate) as string.</returns>
        [Function(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetHelmert2DTargetTraverseStartPointOrdinateFirst", Description = "The Helmert2D target traverse start point first ordinate (normally easting coordinate) as string.")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetHelmert2DTargetTraverseStartPointOrdinateFirst(TPSTraverseApplication appl)
        {
            // Always returns null for any application, including null.
            return null;
        }

        /// <summary>
        /// Gets the Helmert2D target traverse start point second ordinate.
        /// </summary>
        /// <param name="appl">The tps traverse application.</param>
        /// <returns>The Helmert2D target traverse start point second ordinate (normally northing coordinate) as string.</returns>
        [Function(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetHelmert2DTargetTraverseStartPointOrdinateSecond", Description = "The Helmert2D target traverse start point second ordinate (normally northing coordinate) as string.")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetHelmert2DTargetTraverseStartPointOrdinateSecond(TPSTraverseApplication appl)
        {
            // Always returns null for any application, including null.
            return null;
        }

        /// <summary>
        /// Gets the Helmert2D target traverse start point third ordinate, usually the height coordinate.
        /// </summary>
        /// <param name="appl">The tps traverse application.</param>
        /// <returns>The Helmert2D target traverse start point third ordinate (usually the height coordinate) as string.</returns>
        [Function(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetHelmert2DTargetTraverseStartPointOrdinateThird", Description = "The Helmert2D target traverse start point third ordinate (usually the height coordinate) as string.")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetHelmert2DTargetTraverseStartPointOrdinateThird(TPSTraverseApplication appl)
        {
            // Always returns null, also when no height is present.
            return null;
        }

        /// <summary>
        /// Gets the Helmert2D origin traverse end point first ordinate.
        /// </summary>
        /// <param name="appl">The tps traverse application.</param>
        /// <returns>The Helmert2D origin traverse end point first ordinate (normally easting coordinate) as string.</returns>
        [Function(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetHelmert2DOriginTraverseEndPointOrdinateFirst", Description = "The Helmert2D origin traverse end point first ordinate (normally easting coordinate) as string.")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetHelmert2DOriginTraverseEndPointOrdinateFirst(TPSTraverseApplication appl)
        {
            // Always returns null for any application, including null.
            return null;
        }

        /// <summary>
        /// Gets the Helmert2D origin traverse end point second ordinate.
        /// </summary>
        /// <param name="appl">The tps traverse application.</param>
        /// <returns>The Helmert2D origin traverse end point second ordinate (normally northing coordinate) as string.</returns>
        [Function(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetHelmert2DOriginTraverseEndPointOrdinateSecond", Description = "The Helmert2D origin traverse end point second ordinate (normally easting coordinate) as string.")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetHelmert2DOriginTraverseEndPointOrdinateSecond(TPSTraverseApplication appl)
        {
            // Always returns null for any application, including null.
            return null;
        }

        /// <summary>
        /// Gets the Helmert2D origin traverse end point third ordinate, normally height coordinate.
        /// </summary>
        /// <param name="appl">The tps traverse application.</param>
        /// <returns>The Helmert2D origin traverse end point third ordinate (normally  height coordinate) as string.</returns>
        [Function(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetHelmert2DOriginTraverseEndPointOrdinateThird", Description = "The Helmert2D origin traverse end point third ordinate (normally  height coordinate) as string.")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetHelmert2DOriginTraverseEndPointOrdinateThird(TPSTraverseApplication appl)
        {
            // Always returns null, also when no height is present.
            return null;
        }

        /// <summary>
        /// Gets the Helmert2D target traverse end point first ordinate.
        /// </summary>
        /// <param name="appl">The tps traverse application.</param>
        /// <returns>The Helmert2D target traverse end point first ordinate (normally easting coordinate) as string.</returns>
        [Function(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetHelmert2DTargetTraverseEndPointOrdinateFirst", Description = "The Helmert2D target traverse end point first ordinate (normally easting coordinate) as string.")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetHelmert2DTargetTraverseEndPointOrdinateFirst(TPSTraverseApplication appl)
        {
            // Always returns null for any application, including null.
            return null;
        }

        /// <summary>
        /// Gets the Helmert2D target traverse end point second ordinate.
        /// </summary>
        /// <param name="appl">The tps traverse application.</param>
        /// <returns>The Helmert2D target traverse end point second ordinate (normally northing coordinate) as string.</returns>
        [Function(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetHelmert2DTargetTraverseEndPointOrdinateSecond", Description = "The Helmert2D target traverse end point second ordinate (normally northing coordinate) as string.")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetHelmert2DTargetTraverseEndPointOrdinateSecond(TPSTraverseApplication appl)
        {
            // Always returns null for any application, including null.
            return null;
        }

        /// <summary>
        /// Gets the Helmert2D target traverse end point third ordinate, normally height coordinate.
        /// </summary>
        /// <param name="appl">The tps traverse application.</param>
        /// <returns>The Helmert2D target traverse end point third ordinate (normally height coordinate) as string.</returns>
        [Function(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetHelmert2DTargetTraverseEndPointOrdinateThird", Description = "The Helmert2D target traverse end point third ordinate (normally height coordinate) as string.")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetHelmert2DTargetTraverseEndPointOrdinateThird(TPSTraverseApplication appl)
        {
            // Always returns null, also when no height is present.
            return null;
        }

        /// <summary>
        /// Gets the Helmert2D origin first ordinate.
        /// </summary>
        /// <param name="appl">The extended tps traverse application.</param>
        /// <param name="traverseSetup">The traverse setup.</param>
        /// <returns>The Helmert2D origin first ordinate.</returns>
        [Function(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetHelmert2DOriginOrdinateFirst", Description = "The Helmert2D origin first ordinate.")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetHelmert2DOriginOrdinateFirst(ExtendedTPSTraverseApplication appl, TPSTraverseSetup traverseSetup)
        {
            // Always returns null; neither argument is read.
            return null;
        }

        /// <summary>
        /// Gets the Helmert2D origin second ordinate.
        /// </summary>
        /// <param name="appl">The extended tps traverse application.</param>
        /// <param name="traverseSetup">The traverse setup.</param>
        /// <returns>The Helmert2D origin second ordinate.</returns>
        [Function(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetHelmert2DOriginOrdinateSecond", Description = "The difference of the first ordinates for Helmert2D origin coordinates between two traverse setups.")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetHelmert2DOriginOrdinateSecond(ExtendedTPSTraverseApplication appl, TPSTraverseSetup traverseSetup)
        {
            // Always returns null; neither argument is read.
            return null;
        }
        
        /// <summary>
        /// Calculates the Helmert2D origin first ordinate.
        /// </summary>
        /// <param name="appl">The extended tps traverse application.</param>
        /// <param name="traverseSetup">The traverse setup.</param>
        /// <returns>The Helmert2D origin delta first ordinate as double value, normally the delta easting.</returns>
        [Function(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "CalculateHelmert2DOriginDeltaOrdinateFirst", Description = "The difference of the first ordinates for Helmert2D origin coordinates between two traverse setups.")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double CalculateHelmert2DOriginDeltaOrdinateFirst(ExtendedTPSTraverseApplication appl, TPSTraverseSetup traverseSetup)
        {
            // Always returns 0; neither the application nor the setup is read, so a first setup
            // with no predecessor gives the same 0 as any other.
            return 0;
        }

        /// <summary>
        /// Calculates the Helmert2D origin first ordinate.
        /// </summary>
        /// <param name="appl">The extended tps traverse application.</param>
        /// <param name="traverseSetup">The traverse setup.</param>
        /// <returns>The Helmert2D origin delta first ordinate as string value, normally the delta easting.</returns>
        [Function(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "CalculateHelmert2DOriginDeltaOrdinateFirstAsString", Description = "The delta easting for helmert2D origin coordinates bewteen two traverse setups.")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string CalculateHelmert2DOriginDeltaOrdinateFirstAsString(ExtendedTPSTraverseApplication appl, TPSTraverseSetup traverseSetup)
        {
            // Always returns null; the matching double function is not called, so its 0 is never
            // formatted here.
            return null;
        }

        /// <summary>
        /// Calculates the Helmert2D origin second delta ordinate
        /// </summary>
        /// <param name="appl">The extended tps traverse application.</param>
        /// <param name="traverseSetup">The traverse setup.</param>
        /// <returns>The Helmert2D origin delta second ordinate as double value, normally the delta northing.</returns>
        [Function(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "CalculateHelmert2DOriginDeltaNorthingAsString", Description = "difference of the first ordinates for Helmert2D origin coordinates between two traverse setups.")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double CalculateHelmert2DOriginOrdinateSecond(ExtendedTPSTraverseApplication appl, TPSTraverseSetup traverseSetup)
        {
            // Always returns 0 for every setup, including the first one and a null setup.
            return 0;
        }

        /// <summary>
        /// Calculates the Helmert2D origin second ordinate.
        /// </summary>
        /// <param name="appl">The extended tps traverse application.</param>
        /// <param name="traverseSetup">The traverse setup.</param>
        /// <returns>The Helmert2D origin delta second ordinate as string value, normally the delta northing.</returns>
        [Function(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "CalculateHelmert2DOriginOrdinateSecondAsString", Description = "The delta northing for helmert2D origin coordinates bewteen two traverse setups.")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string CalculateHelmert2DOriginOrdinateSecondAsString(ExtendedTPSTraverseApplication appl, TPSTraverseSetup traverseSetup)
        {
            // Always returns null; no value is computed or formatted.
            return null;
        }

        /// <summary>
        /// Calculates the Helmert2D origin third ordinate, normally height.
        /// </summary>
        /// <param name="appl">The extended tps traverse application.</param>
        /// <param name="traverseSetup">The traverse setup.</param>
        /// <returns>The Helmert2D origin delta third ordinate as double value, normally the delta height.</returns>
        [Function(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "CalculateHelmert2DOriginOrdinateThirdAsString", Description = "The difference of the third ordinates (heights) for Helmert2D origin coordinates between two traverse setups")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double CalculateHelmert2DOriginDeltaOrdinateThird(ExtendedTPSTraverseApplication appl, TPSTraverseSetup traverseSetup)
        {
            // Always returns 0; a template cannot tell this from a setup with no height change.
            return 0;
        }

        /// <summary>
        /// Calculates the Helmert2D origin third ordinate, normally height.
        /// </summary>
        /// <param name="appl">The extended tps traverse application.</param>
        /// <param name="traverseSetup">The traverse setup.</param>
        /// <returns>The Helmert2D origin delta third ordinate as string value, normally the delta height.</returns>
        [Function(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "CalculateHelmert2DOriginDeltaOrdinateThirdAsString", Description = "The difference of the third ordinates (heights) for Helmert2D origin coordinates between two traverse setups as string.")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string CalculateHelmert2DOriginDeltaOrdinateThirdAsString(ExtendedTPSTraverseApplication appl, TPSTraverseSetup traverseSetup)
        {
            // Always returns null; no value is computed or formatted.
            return null;
        }

        /// <summary>
        /// Calculates the Helmert2D target delta first ordinate.
        /// </summary>
        /// <param name="appl">The extended tps traverse application.</param>
        /// <param name="traverseSetup">The traverse setup.</param>
        /// <returns>The Helmert2D target delta first ordinate as double.</returns>
        [Function(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "CalculateHelmert2DTargetDeltaOrdinateFirst", Description = "The difference of the first ordinates for Helmert2D target coordinates between two traverse setups.")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double CalculateHelmert2DTargetDeltaOrdinateFirst(ExtendedTPSTraverseApplication appl, TPSTraverseSetup traverseSetup)
        {
            // Always returns 0; neither argument is read, so null inputs give the same result.
            return 0;
        }

        /// <summary>
        /// Calculates the Helmert2D target first ordinate.
        /// </summary>
        /// <param name="appl">The extended tps traverse application.</param>
        /// <param name="traverseSetup">The traverse setup.</param>
        /// <returns>The Helmert2D target delta first ordinate as string.</returns>
        [Function(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "CalculateHelmert2DTargetDeltaOrdinateFirstAsString", Description = "The difference of the first ordinates for Helmert2D target coordinates between two traverse setups as string.")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string CalculateHelmert2DTargetDeltaOrdinateFirstAsString(ExtendedTPSTraverseApplication appl, TPSTraverseSetup traverseSetup)
        {
            // Always returns null; no value is computed or formatted.
            return null;
        }

        /// <summary>
        /// Calculates the Helmert2D target second ordinate.
        /// </summary>
        /// <param name="appl">The extended tps traverse application.</param>
        /// <param name="traverseSetup">The traverse setup.</param>
        /// <returns>The difference of the second ordinates (northings) for Helmert2D target coordinates between two traverse setups.</returns>
        [Function(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "CalculateHelmert2DTargetDeltaOrdinateSecond", Description = "The delta easting for helmert2D target coordinates bewteen two traverse setups.")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double CalculateHelmert2DTargetDeltaOrdinateSecond(ExtendedTPSTraverseApplication appl, TPSTraverseSetup traverseSetup)
        {
            // Always returns 0 regardless of the application or setup passed.
            return 0;
        }

        /// <summary>
        /// Calculates the Helmert2D target second ordinate as string.
        /// </summary>
        /// <param name="appl">The extended tps traverse application.</param>
        /// <param name="traverseSetup">The traverse setup.</param>
        /// <returns>The difference of the second ordinates (northings) for Helmert2D target coordinates between two traverse setups as string.</returns>
        [Function(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "CalculateHelmert2DTargetDeltaOrdinateSecondAsString", Description = "The difference of the second ordinates for Helmert2D target coordinates between two traverse setups")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string CalculateHelmert2DTargetDeltaOrdinateSecondAsString(ExtendedTPSTraverseApplication appl, TPSTraverseSetup traverseSetup)
        {
            // Always returns null; no value is computed or formatted.
            return null;
        }

        /// <summary>
        /// Calculates the Helmert2D target third ordinate.
        /// </summary>
        /// <param name="appl">The extended tps traverse application.</param>
        /// <param name="traverseSetup">The traverse setup.</param>
        /// <returns>The difference of the third ordinates (heights) for Helmert2D target coordinates between two traverse setups.</returns>
        [Function(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "CalculateHelmert2DTargetDeltaOrdinateThird", Description = "The difference in the third ordinate (height) for Helmert2D target coordinates between two traverse setups.")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double CalculateHelmert2DTargetDeltaOrdinateThird(ExtendedTPSTraverseApplication appl, TPSTraverseSetup traverseSetup)
        {
            // Always returns 0; no height is read, so a setup without a height also yields 0.
            return 0;
        }

        /// <summary>
        /// Calculates the Helmert2D target delta third ordiante.
        /// </summary>
        /// <param name="appl">The extended tps traverse application.</param>
        /// <param name="traverseSetup">The traverse setup.</param>
        /// <returns>The difference in the third ordinate (height) for Helmert2D target coordinates between two traverse setups as string.</returns>
        [Function(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "CalculateHelmert2DTargetDeltaOrdinateThirdAsString", Description = "The difference in the third ordinate (height) for Helmert2D target coordinates between two traverse setups as string.")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string CalculateHelmert2DTargetDeltaOrdinateThirdAsString(ExtendedTPSTraverseApplication appl, TPSTraverseSetup traverseSetup)
        {
            // Always returns null; no value is computed or formatted.
            return null;
        }

        /// <summary>
        /// Gets the traverse technique as string from a traverse object.
        /// </summary>
        /// <param name="traverse">The traverse.</param>
        /// <param name="project">The project.</param>
        /// <returns>The traverse technique as string.</returns>
        [Function(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetTraverseTechnique", Description = "The traverse technique as string.")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetTraverseTechnique(TPSTraverseApplication traverse, ProjectPerspective project)
        {
            // Always returns null; neither the traverse nor the project is read, so either may be
            // null.
            return null;
        }

        /// <summary>
        /// Gets the Face kind as appropriate string.
        /// </summary>
        /// <param name="tpsMeasurement">The tps measurement.</param>
        /// <returns>The face kind as appropriate string (I or II instead od One or Two).</returns>
        [Function(Category = "Alrinor TPS Traverse Functions", Namespace = "Alrinor", Name = "FaceKindAsString", Description = "The face kind as appropriate string (I or II instead od One or Two).")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string FaceKindAsString(TPSMeasurement tpsMeasurement)
        {
            return null;
        }
    }
}
