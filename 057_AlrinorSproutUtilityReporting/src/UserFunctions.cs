using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Globalization;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Dom.Units;
using Alrinor.Sprout.Dom.Utility;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Persistence;
using Alrinor.Sprout.Persistence.Settings;
using Alrinor.Sprout.Utility.Reporting.Extended;
using Telerik.Reporting.Expressions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Geomatics.Tps;
using CoordinateSystemKind = Alrinor.Sprout.Dom.CoordinateSystemKind;
using Alrinor.Sprout.Utility.Tps.Applications;

namespace Alrinor.Sprout.Utility.Reporting
{
    /// <summary>
    /// The user functions.
    /// </summary>
    public static class UserFunctions
    {
        #region Consts

        /// <summary>
        /// The result not ok.
        /// </summary>
        private const string ResultNotOk = "-";

        #endregion

        #region Static Fields

        /// <summary>
        /// The date time formatter.
        /// </summary>
        private static readonly DateTimeFormatter DateTimeFormatter = new DateTimeFormatter();

        #endregion

        #region Properties

        /// <summary>
        /// Gets Culture.
        /// </summary>
        public static CultureInfo Culture
        {
            get
            {
                // With no project settings, the culture comes from the report parameter; otherwise
                // it comes from the project language. Either way, a value that cannot be converted
                // falls back to the invariant culture, so numbers and dates keep a fixed format.
                return ProjectSettings == null ? Extensions.ObjectConvertExtensions.ConvertCaseInsensitive(Parameters.CurrentCulture, CultureInfo.InvariantCulture) : ProjectSettings.Language.ConvertCaseInsensitive<CultureInfo>(CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Gets the project settings.
        /// </summary>
        public static ProjectSettings ProjectSettings
        {
            get
            {
                // Every settings-based formatter in this class reads through this property, so a
                // report run without a current project perspective cannot format distances, angles
                // or volumes.
                return Project.Perspective.ProjectSettings;
            }
        }

        /// <summary>
        /// Gets the code look up table.
        /// </summary>
        /// <value>
        /// The code look up table.
        /// </value>
        public static CodeLookupTable CodeLookupTable
        {
            get
            {
                return Project.Perspective.CodeLookupTable;
            }
        }

        /// <summary>
        /// Gets the project.
        /// </summary>
        public static ProjectPerspective Project
        {
            get
            {
                // All project-bound members resolve the project through this one static point, so
                // every call works against whichever perspective is current at that moment.
                return ProjectPerspective.Current;
            }
        }

        /// <summary>
        /// Gets the catalog.
        /// </summary>
        /// <value>
        /// The catalog.
        /// </value>
        public static IProjectCatalog Catalog
        {
            get
            {
                return Project.Project.Catalog;
            }
        }

        /// <summary>
        /// Gets the data source.
        /// </summary>
        /// <value>
        /// The data source.
        /// </value>
        public static IDataSource DataSource
        {
            get
            {
                return Project.Project.DataSource;
            }
        }

        /// <summary>
        /// Gets the metadata.
        /// </summary>
        /// <value>
        /// The metadata.
        /// </value>
        public static IProjectMetadata Metadata
        {
            get
            {
                return Project.Project.Metadata;
            }
        }

        /// <summary>
        /// Gets or sets the context provider.
        /// </summary>
        public static UserFunctionsContextProviderHandler ContextProvider { get; set; }

        /// <summary>
        /// Gets the TPS settings.
        /// </summary>
        public static TPSSettings TPSSettings { get; set; }

        /// <summary>
        /// Gets the report values mapping of the current project.
        /// </summary>
        internal static Dictionary<Triple<Guid, string, string>, string> ReportValuesMapping
        {
            get
            {
                // The mapping dictionary is kept in the project cache, not in a static field, so
                // each project has its own mapping. A Guid.Empty result means this project has not
                // created the dictionary yet.
                Guid cacheId = Project.Cache.Get<Guid>("UserFunctions_GetReportValues");
                if (cacheId.Equals(Guid.Empty))
                {
                    // Keys are (anonymous id, model object path, id) and values are the context
                    // ids handed back to templates. SetReportValues only reads this dictionary,
                    // and GetReportValues searches it by value.
                    Dictionary<Triple<Guid, string, string>, string> reportMap = new Dictionary<Triple<Guid, string, string>, string>();
                    // The dictionary is stored first and its cache id is recorded under the fixed
                    // key afterwards. This order means the key never points at an id that has no
                    // entry.
                    cacheId = Project.Cache.Add(reportMap);
                    Project.Cache.Set("UserFunctions_GetReportValues", cacheId);
                }

                // The dictionary is always read back from the cache, so a freshly created map and
                // an existing one come out of the same lookup.
                return Project.Cache.Get<Dictionary<Triple<Guid, string, string>, string>>(cacheId);
            }
        }

        #endregion

        /// <summary>
        /// The get local grid first header.
        /// </summary>
        /// <returns>
        /// The local grid first header.
        /// </returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetLocalGridFirstHeader", Description = "The local grid first header.")]
        public static string GetLocalGridFirstHeader()
        {
            return VariableValueFormatHelper.LocalGridFirstOrdinateHeader;
        }

        /// <summary>
        /// The get local grid second header.
        /// </summary>
        /// <returns>
        /// The local grid second header.
        /// </returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetLocalGridSecondHeader", Description = "The local grid second header.")]
        public static string GetLocalGridSecondHeader()
        {
            return VariableValueFormatHelper.LocalGridSecondOrdinateHeader;
        }

        /// <summary>
        /// The get local grid third header.
        /// </summary>
        /// <returns>
        /// The local grid third header.
        /// </returns>
        [Function(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetLocalGridThirdHeader", Description = "The local grid third header.")]
        public static string GetLocalGridThirdHeader()
        {
            return VariableValueFormatHelper.LocalGridThirdOrdinateHeader;
        }

        /// <summary>
        /// The get geometric ppm formatted.
        /// </summary>
        /// <param name="obj">The obj.</param>
        /// <param name="minValue">if set to <c>true</c> [min value].</param>
        /// <returns>
        /// The Geometric PPM formatted.
        /// </returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetGeometricPpmFormatted", Description = "The Geometric PPM formatted.")]
        public static string GetGeometricPpmFormatted(object obj, bool minValue)
        {
            return VariableValueFormatHelper.GetGeometricPpmFormatted(obj, minValue);
        }

        /// <summary>
        /// The get atmospheric ppm formatted.
        /// </summary>
        /// <param name="obj">The obj.</param>
        /// <param name="minValue">if set to <c>true</c> [min value].</param>
        /// <returns>
        /// The Atmospheric PPM formatted.
        /// </returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetAtmosphericPpmFormatted", Description = "The Atmospheric PPM formatted.")]
        public static string GetAtmosphericPpmFormatted(object obj, bool minValue)
        {
            return VariableValueFormatHelper.GetAtmosphericPpmFormatted(obj, minValue);
        }

        /// <summary>
        /// Gets the appropriate image for hz residual.
        /// </summary>
        /// <param name="tpsMeasurement">The current TPS Measurement</param>
        /// <param name="traverseSetup">The Current traverseSetup</param>
        /// <returns>The appropriate image for hz residual</returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetTraverseImageTPSMeasurementBSHzResidual", Description = "The appropriate image for hz residual.")]
        public static Image GetTraverseImageTPSMeasurementBSHzResidual(TPSMeasurement tpsMeasurement, TPSTraverseSetup traverseSetup)
        {
            return TraverseImageHelper.GetTraverseImageTPSMeasurementBSHzResidual(tpsMeasurement, traverseSetup);
        }

        /// <summary>
        /// Gets the appropriate image for hz residual.
        /// </summary>
        /// <param name="tpsMeasurement">The current TPS Measurement</param>
        /// <param name="traverseSetup">The Current traverseSetup</param>
        /// <returns>The appropriate image for hz residual</returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetTraverseImageTPSMeasurementBSVResidual", Description = "The appropriate image for hz residual.")]
        public static Image GetTraverseImageTPSMeasurementBSVResidual(TPSMeasurement tpsMeasurement, TPSTraverseSetup traverseSetup)
        {
            return TraverseImageHelper.GetTraverseImageTPSMeasurementBSVResidual(tpsMeasurement, traverseSetup);
        }

        /// <summary>
        /// Gets the traverse image TPS measurement bs residuals.
        /// </summary>
        /// <param name="tpsMeasurement">The TPS measurement.</param>
        /// <param name="traverseSetup">The traverse setup.</param>
        /// <returns>Gets the appropriate image for angular misclosure</returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetTraverseImageTPSMeasurementResiduals", Description = "Gets the appropriate image for angular misclosure")]
        public static Image GetTraverseImageTPSMeasurementBSResiduals(TPSMeasurement tpsMeasurement, TPSTraverseSetup traverseSetup)
        {
            return TraverseImageHelper.GetTraverseImageTPSMeasurementBSResiduals(tpsMeasurement, traverseSetup);
        }

        /// <summary>
        /// Gets the appropriate image for hz residual.
        /// </summary>
        /// <param name="tpsMeasurement">The current TPS Measurement</param>
        /// <param name="traverseSetup">The Current traverseSetup</param>
        /// <returns>The appropriate image for hz residual</returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetTraverseImageTPSMeasurementFSHzResidual", Description = "The appropriate image for hz residual.")]
        public static Image GetTraverseImageTPSMeasurementFSHzResidual(TPSMeasurement tpsMeasurement, TPSTraverseSetup traverseSetup)
        {
            return TraverseImageHelper.GetTraverseImageTPSMeasurementFSHzResidual(tpsMeasurement, traverseSetup);
        }

        /// <summary>
        /// Gets the appropriate image for hz residual.
        /// </summary>
        /// <param name="tpsMeasurement">The current TPS Measurement</param>
        /// <param name="traverseSetup">The Current traverseSetup</param>
        /// <returns>The appropriate image for hz residual</returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetTraverseImageTPSMeasurementFSVResidual", Description = "The appropriate image for hz residual.")]
        public static Image GetTraverseImageTPSMeasurementFSVResidual(TPSMeasurement tpsMeasurement, TPSTraverseSetup traverseSetup)
        {
            return TraverseImageHelper.GetTraverseImageTPSMeasurementFSVResidual(tpsMeasurement, traverseSetup);
        }

        /// <summary>
        /// Gets the traverse image TPS measurement fs residuals.
        /// </summary>
        /// <param name="tpsMeasurement">The TPS measurement.</param>
        /// <param name="traverseSetup">The traverse setup.</param>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetTraverseImageTPSMeasurementFSResiduals", Description = "Gets the appropriate image for angular misclosure")]
        public static Image GetTraverseImageTPSMeasurementFSResiduals(TPSMeasurement tpsMeasurement, TPSTraverseSetup traverseSetup)
        {
            return TraverseImageHelper.GetTraverseImageTPSMeasurementFSResiduals(tpsMeasurement, traverseSetup);
        }

        /// <summary>
        /// Gets the traverse max angular error.
        /// </summary>
        /// <param name="traverse">The traverse.</param>
        /// <returns>
        /// Gets the traverse max angular error
        /// </returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetTraverseMaxAngularError", Description = "Gets the traverse max angular error")]
        public static double GetTraverseMaxAngularError(ExtendedTPSTraverseApplication traverse)
        {
            return TraverseStatisticsHelper.GetTraverseMaxAngularError(traverse);
        }

        /// <summary>
        /// Gets the traverse max angular error as string.
        /// </summary>
        /// <param name="traverse">The traverse.</param>
        /// <returns>
        /// Gets the traverse max angular error as string
        /// </returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetTraverseMaxAngularErrorAsString", Description = "Gets the traverse max angular error as string")]
        public static string GetTraverseMaxAngularErrorAsString(ExtendedTPSTraverseApplication traverse)
        {
            return TraverseStatisticsHelper.GetTraverseMaxAngularErrorAsString(traverse);
        }

        /// <summary>
        /// Gets the traverse max length error.
        /// </summary>
        /// <param name="traverse">The traverse.</param>
        /// <returns>
        ///   Gets the traverse max length error
        /// </returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetTraverseMaxLengthError", Description = "Gets the traverse max length error")]
        public static double GetTraverseMaxLengthError(ExtendedTPSTraverseApplication traverse)
        {
            return TraverseStatisticsHelper.GetTraverseMaxLengthError(traverse);
        }

        /// <summary>
        /// Gets the traverse max length error as string.
        /// </summary>
        /// <param name="traverse">The traverse.</param>
        /// <returns>
        /// Gets the traverse max length error as string
        /// </returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetTraverseMaxLengthErrorAsString", Description = "Gets the traverse max length error as string")]
        public static string GetTraverseMaxLengthErrorAsString(ExtendedTPSTraverseApplication traverse)
        {
            return TraverseStatisticsHelper.GetTraverseMaxLengthErrorAsString(traverse);
        }

        /// <summary>
        /// Gets the max height error.
        /// </summary>
        /// <param name="traverse">The traverse.</param>
        /// <returns>
        /// Gets the traverse max height error
        /// </returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetTraverseMaxHeightError", Description = "Gets the traverse max height error")]
        public static double GetTraverseMaxHeightError(ExtendedTPSTraverseApplication traverse)
        {
            return TraverseStatisticsHelper.GetTraverseMaxHeightError(traverse);
        }

        /// <summary>
        /// Gets the max height error as string.
        /// </summary>
        /// <param name="traverse">The traverse.</param>
        /// <returns>
        ///   Gets the traverse max height error as string
        /// </returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetTraverseMaxHeightErrorAsString", Description = "Gets the traverse max height error as string")]
        public static string GetTraverseMaxHeightErrorAsString(ExtendedTPSTraverseApplication traverse)
        {
            return TraverseStatisticsHelper.GetTraverseMaxHeightErrorAsString(traverse);
        }

        /// <summary>
        /// Gets the traverse image angular misclosure.
        /// </summary>
        /// <param name="traverse">The traverse.</param>
        /// <returns>Gets the appropriate image for angular misclosure</returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetTraverseImageAngularMisclosure", Description = "Gets the appropriate image for angular misclosure")]
        public static Image GetTraverseImageAngularMisclosure(ExtendedTPSTraverseApplication traverse)
        {
            return TraverseStatisticsHelper.GetTraverseImageAngularMisclosure(traverse);
        }

        /// <summary>
        /// Gets the traverse image length error.
        /// </summary>
        /// <param name="traverse">The traverse.</param>
        /// <returns>Gets the appropriate image for height error</returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetTraverseImageLengthError", Description = "Gets the appropriate image for height error")]
        public static Image GetTraverseImageLengthError(ExtendedTPSTraverseApplication traverse)
        {
            return TraverseStatisticsHelper.GetTraverseImageLengthError(traverse);
        }

        /// <summary>
        /// Gets the traverse image height correction.
        /// </summary>
        /// <param name="traverse">The traverse.</param>
        /// <returns>Gets the appropriate image for height error</returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetTraverseImageHeightCorrection", Description = "Gets the appropriate image for height error")]
        public static Image GetTraverseImageHeightCorrection(ExtendedTPSTraverseApplication traverse)
        {
            return TraverseStatisticsHelper.GetTraverseImageHeightCorrection(traverse);
        }

        /// <summary>
        /// Gets the traverse image max height correction.
        /// </summary>
        /// <param name="traverse">The traverse.</param>
        /// <returns>Gets the appropriate image for height error</returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetTraverseImageMaxHeightCorrection", Description = "Gets the appropriate image for height error")]
        public static Image GetTraverseImageMaxHeightCorrection(ExtendedTPSTraverseApplication traverse)
        {
            return TraverseStatisticsHelper.GetTraverseImageMaxHeightCorrection(traverse);
        }

        /// <summary>
        /// Gets the traverse max cross error.
        /// </summary>
        /// <param name="traverse">The traverse.</param>
        /// <returns>
        /// Gets the traverse max cross error
        /// </returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetTraverseMaxCrossError", Description = "Gets the traverse max cross error")]
        public static double GetTraverseMaxCrossError(ExtendedTPSTraverseApplication traverse)
        {
            return TraverseStatisticsHelper.GetTraverseMaxCrossError(traverse);
        }

        /// <summary>
        /// Gets the traverse image cross error.
        /// </summary>
        /// <param name="traverse">The traverse.</param>
        /// <returns>Gets the appropriate image for cross error</returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetTraverseImageCrossError", Description = "Gets the appropriate image for cross error")]
        public static Image GetTraverseImageCrossError(ExtendedTPSTraverseApplication traverse)
        {
            return TraverseStatisticsHelper.GetTraverseImageCrossError(traverse);
        }

        /// <summary>
        /// Gets the traverse max cross error as string.
        /// </summary>
        /// <param name="traverse">The traverse.</param>
        /// <returns>
        /// Gets the traverse max cross error as string
        /// </returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetTraverseMaxCrossErrorAsString", Description = "Gets the traverse max cross error as string")]
        public static string GetTraverseMaxCrossErrorAsString(ExtendedTPSTraverseApplication traverse)
        {
            return TraverseStatisticsHelper.GetTraverseMaxCrossErrorAsString(traverse);
        }

        /// <summary>
        /// Gets the traverse image angle tolerance.
        /// </summary>
        /// <param name="traverseSetup">The traverse setup.</param>
        /// <returns>True if tolerance is met, false otherwise</returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetTraverseImageAngleTolerance", Description = "True if tolerance is met, false otherwise")]
        public static Image GetTraverseImageAngleTolerance(TPSTraverseSetup traverseSetup)
        {
            return TraverseStatisticsHelper.GetTraverseImageAngleTolerance(traverseSetup);
        }

        /// <summary>
        /// Determines whether [is traverse setup BS angle tolerance met] [the specified traverse setup].
        /// </summary>
        /// <param name="traverseSetup">The traverse setup.</param>
        /// <returns>
        /// The appropriate image for exceeded / met angle tolerance
        /// </returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "IsTraverseSetupBSAngleToleranceMet", Description = "The appropriate image for exceeded / met angle tolerance")]
        public static bool IsTraverseSetupBSAngleToleranceMet(TPSTraverseSetup traverseSetup)
        {
            // A missing backsight measurement set, or one without residuals, counts as passing. A
            // setup with nothing to check therefore shows as met rather than failed.
            if (traverseSetup.TPSBacksightMeasurements == null || traverseSetup.TPSBacksightMeasurements.Tps.Residuals == null)
            {
                return true;
            }

            var residuals = traverseSetup.TPSBacksightMeasurements.Tps.Residuals;
            // The limit is built from the tolerance configured for the unit of the referenced EDM
            // observation and is then scaled by the setup's own tolerance percentage. Changing
            // either input moves the pass/fail boundary for every setup.
            var angleLimit = TraverseAngleTolerance.AngleLimit(TPSSettingsHelper.ToleranceFromSettings(residuals.ReferencedEdmObservation.Unit, TPSSettings), traverseSetup.AngleTolerancePercent);

            // The check passes only when neither the direction residual nor the zenith residual is
            // above the limit. A residual exactly equal to the limit still passes, because only a
            // strictly greater value fails.
            return !(residuals.ReferencedDirection.StandardResidual > angleLimit || residuals.ReferencedZenithAngle.StandardResidual > angleLimit);
        }

        /// <summary>
        /// Gets the Helmert2D traverse departure header.
        /// </summary>
        /// <returns>Gets Helmert2D traverse departure header as string</returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetHelmert2DTraverseDepartureHeader", Description = "Gets Helmert2D traverse departure header as string")]
        public static string GetHelmert2DTraverseDepartureHeader()
        {
            return VariableValueFormatHelper.TraverseSetupDepartureHeader;
        }


        /// <summary>
        /// Gets the Helmert2D traverse latitude header.
        /// </summary>
        /// <returns>Gets Helmert2D traverse latitude header as string</returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetHelmert2DTraverseLatitudeHeader", Description = "Gets Helmert2D traverse latitude header as string")]
        public static string GetHelmert2DTraverseLatitudeHeader()
        {
            return VariableValueFormatHelper.TraverseSetupLatitudeHeader;
        }

        /// <summary>
        /// Determines whether [is traverse setup FS angle tolerance met] [the specified traverse setup].
        /// </summary>
        /// <param name="traverseSetup">The traverse setup.</param>
        /// <returns>True, if tolerance is met for foresight measurements, false otherwise.</returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "IsTraverseSetupFSAngleToleranceMet", Description = "True, if tolerance is met for foresight measurements, false otherwise.")]
        public static bool IsTraverseSetupFSAngleToleranceMet(TPSTraverseSetup traverseSetup)
        {
            // This mirrors the backsight check: with no calculated foresight coordinates, or no
            // residuals on them, the foresight check reports met.
            if (traverseSetup.CalculatedForesightCoordinates == null || traverseSetup.CalculatedForesightCoordinates.Tps.Residuals == null)
            {
                return true;
            }

            var compensatedResiduals = traverseSetup.CalculatedForesightCoordinates.Tps.Residuals;
            // The foresight limit is derived from the foresight residuals' own EDM unit, so the
            // backsight and foresight checks can use different limits on the same setup.
            var angleLimit = TraverseAngleTolerance.AngleLimit(
                TPSSettingsHelper.ToleranceFromSettings(compensatedResiduals.ReferencedEdmObservation.Unit, TPSSettings),
                traverseSetup.AngleTolerancePercent);

            // As in the backsight check, equality with the limit passes and only a strictly
            // greater residual fails.
            return !(compensatedResiduals.ReferencedDirection.StandardResidual > angleLimit || compensatedResiduals.ReferencedZenithAngle.StandardResidual > angleLimit);
        }

        /// <summary>
        /// Determines whether [is traverse setup angle tolerance met] [the specified traverse setup].
        /// </summary>
        /// <param name="traverseSetup">The traverse setup.</param>
        /// <returns>
        /// The appropriate image for exceeded / met angle tolerance
        /// </returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "IsTraverseSetupAngleToleranceMet", Description = "The appropriate image for exceeded / met angle tolerance")]
        public static bool IsTraverseSetupAngleToleranceMet(TPSTraverseSetup traverseSetup)
        {
            // This starts as met and can only be switched to false. Each failed check below clears
            // it, and nothing sets it back, so one exceeded residual on either side decides the
            // result.
            bool isMet = true;

            // The backsight part is checked only when the measurements and their residuals exist,
            // as in IsTraverseSetupBSAngleToleranceMet.
            if (traverseSetup.TPSBacksightMeasurements != null && traverseSetup.TPSBacksightMeasurements.Tps.Residuals != null)
            {
                var residuals = traverseSetup.TPSBacksightMeasurements.Tps.Residuals;
                var angleLimit = TraverseAngleTolerance.AngleLimit(
                    TPSSettingsHelper.ToleranceFromSettings(residuals.ReferencedEdmObservation.Unit, TPSSettings),
                    traverseSetup.AngleTolerancePercent);

                if (residuals.ReferencedDirection.StandardResidual > angleLimit)
                {
                    isMet = false;
                }

                if (residuals.ReferencedZenithAngle.StandardResidual > angleLimit)
                {
                    isMet = false;
                }
            }

            // The foresight part runs only when PositionHasEquals returns false for the residuals.
            // Residuals for which it returns true are left out of the check.
            if (traverseSetup.CalculatedForesightCoordinates != null && traverseSetup.CalculatedForesightCoordinates.Tps.Residuals != null && !traverseSetup.CalculatedForesightCoordinates.Tps.Residuals.PositionHasEquals())
            {
                var residuals = traverseSetup.CalculatedForesightCoordinates.Tps.Residuals;
                // Each side gets its own limit, computed from the unit of its own referenced EDM
                // observation.
                var angleLimit = TraverseAngleTolerance.AngleLimit(
                    TPSSettingsHelper.ToleranceFromSettings(residuals.ReferencedEdmObservation.Unit, TPSSettings),
                    traverseSetup.AngleTolerancePercent);

                if (residuals.ReferencedDirection.StandardResidual > angleLimit)
                {
                    isMet = false;
                }

                if (residuals.ReferencedZenithAngle.StandardResidual > angleLimit)
                {
                    isMet = false;
                }
            }

            return isMet;
        }

        /// <summary>
        /// Gets the traverse horizontal angle tolerance as string.
        /// </summary>
        /// <param name="parameterId">The parameter identifier.</param>
        /// <returns>
        /// The traverse horizontal angle tolerance / limit as a string
        /// </returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetTraverseHorizontalAngleToleranceAsString", Description = "The traverse horizontal angle tolerance / limit as a string")]
        public static string GetTraverseHorizontalAngleToleranceAsString(string parameterId)
        {
            string param = ("\u00B1" + System.Convert.ToString(TPSSettings.MeasurementTolerance.Unit.ThetaPlus, CultureInfo.CurrentCulture.NumberFormat) + "\u0060\u0022");
            return param;
        }

        /// <summary>
        /// Gets the traverse vertical angle tolerance as string.
        /// </summary>
        /// <param name="parameterId">The parameter identifier.</param>
        /// <returns>
        /// The traverse vertical angle tolerance / limit as a string
        /// </returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetTraverseVerticalAngleToleranceAsString", Description = "The traverse vertical angle tolerance / limit as a string")]
        public static string GetTraverseVerticalAngleToleranceAsString(string parameterId)
        {
            // The vertical tolerance is shown as "±{ThetaPlus} x {ThetaMinus}" using default
            // string formatting, so the thread culture sets the decimal separator. The parameterId
            // argument is not used.
            return string.Format("\u00B1{0} x {1}", TPSSettings.MeasurementTolerance.Unit.ThetaPlus, TPSSettings.MeasurementTolerance.Unit.ThetaMinus);
        }

        /// <summary>
        /// Gets the traverse slope distance tolerance as string.
        /// </summary>
        /// <param name="parameterId">The parameter identifier.</param>
        /// <returns>
        /// The traverse slope distance tolerance / limit as a string
        /// </returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetTraverseSlopeDistanceToleranceAsString", Description = "The traverse slope distance tolerance / limit as a string")]
        public static string GetTraverseSlopeDistanceToleranceAsString(string parameterId)
        {
            // Format "{0}{1}{0}{2}" places "±" before both DPlus and DMinus. The target constant
            // follows the DMinus text after a space. DPlus and DMinus use the
            // thread culture, while the target constant uses the report Culture.
            return string.Format("{0}{1}{0}{2}", "\u00B1", (System.Convert.ToString(TPSSettings.MeasurementTolerance.Unit.DPlus, CultureInfo.CurrentCulture.NumberFormat)), (System.Convert.ToString(TPSSettings.MeasurementTolerance.Unit.DMinus, CultureInfo.CurrentCulture.NumberFormat)) + " " + TPSSettings.MeasurementTolerance.Unit.TargetConstant.Value.ToString(Culture));
        }

        /// <summary>
        /// Gets the filtered TPS traverse setups.
        /// </summary>
        /// <param name="id">The Id of the current traverse application</param>
        /// <returns>Gets the filtered TPS traverse setups</returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetTPSTraverseSetupsWithLimitExceeded", Description = "Gets the filtered TPS traverse setups")]
        public static object GetTPSTraverseSetupsWithLimitExceeded(string id)
        {
            // The id is resolved to the extended traverse application, and the checks below run on
            // the measurement setup of its original application.
            Extended.ExtendedTPSTraverseApplication extendedTpsTraverseAppl = ExtendedTraverseApplicationHelper.GetOriginalTPSTraverseApplication(id);
            TPSTraverseApplication tpsTraverseAppl = extendedTpsTraverseAppl.Original;
            TPSTraverseSetup setup = (TPSTraverseSetup)tpsTraverseAppl.TPSMeasurementSetup;

            // The order is backsight first, then foresight, and within each side cross, length,
            // then height. The first error strictly above its limit returns the setup; an error
            // equal to its limit does not count as exceeded.
            if (setup.TPSBacksightSetup != null)
            {
                var setupCrossError = setup.TPSBacksightSetup.CrossError.Value;
                if (setupCrossError > setup.TPSBacksightSetup.CrossErrorLimit.Value)
                {
                    return setup;
                }

                var setupLengthError = setup.TPSBacksightSetup.LengthError.Value;
                if (setupLengthError > setup.TPSBacksightSetup.LengthErrorLimit.Value)
                {
                    return setup;
                }

                var setupHeightError = setup.TPSBacksightSetup.HeightError.Value;
                if (setupHeightError > setup.TPSBacksightSetup.HeightErrorLimit.Value)
                {
                    return setup;
                }
            }

            if (setup.TPSForesightSetup != null)
            {
                var setupCrossError = setup.TPSForesightSetup.CrossError.Value;
                if (setupCrossError > setup.TPSForesightSetup.CrossErrorLimit.Value)
                {
                    return setup;
                }

                var setupLengthError = setup.TPSForesightSetup.LengthError.Value;
                if (setupLengthError > setup.TPSForesightSetup.LengthErrorLimit.Value)
                {
                    return setup;
                }

                var setupHeightError = setup.TPSForesightSetup.HeightError.Value;
                if (setupHeightError > setup.TPSForesightSetup.HeightErrorLimit.Value)
                {
                    return setup;
                }
            }

            // When no limit is exceeded, the result is a plain new object rather than null.
            // Templates that filter on this result get an object that does not expose the setup's
            // fields.
            return new object();
        }

        /// <summary>
        /// The has tps measurements.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns>True, if tps measurements are available, false otherwise.</returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "HasTPSMeasurements", Description = "True, if tps measurements are available, false otherwise.")]
        public static object HasTPSMeasurements(string id)
        {
            // Same pattern as GetTPSTraverseSetupsWithLimitExceeded: the setup is returned when it
            // has TPS measurements, and a bare object is returned otherwise.
            Extended.ExtendedTPSTraverseApplication extendedTpsTraverseAppl = ExtendedTraverseApplicationHelper.GetOriginalTPSTraverseApplication(id);
            TPSTraverseApplication tpsTraverseAppl = extendedTpsTraverseAppl.Original;
            TPSTraverseSetup setup = (TPSTraverseSetup)tpsTraverseAppl.TPSMeasurementSetup;

            if (!setup.HasTpsMeasurements())
            {
                return new object();
            }
            else
            {
                return setup;
            }
        }

        /// <summary>
        /// Determines whether the specified identifier has gnss baselines.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <returns>
        /// True, if gnss baselines are available, false otherwise.
        /// </returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "HasGNSSBaselines", Description = "True, if gnss baselines are available, false otherwise.")]
        public static object HasGNSSBaselines(string id)
        {
            // The setup is returned only when it has GNSS baselines. In every other case a bare
            // object is returned, so templates can tell the two cases apart by the type of the
            // result.
            Extended.ExtendedTPSTraverseApplication extendedTpsTraverseAppl = ExtendedTraverseApplicationHelper.GetOriginalTPSTraverseApplication(id);
            TPSTraverseApplication tpsTraverseAppl = extendedTpsTraverseAppl.Original;
            TPSTraverseSetup setup = (TPSTraverseSetup)tpsTraverseAppl.TPSMeasurementSetup;

            if (!setup.HasGnssBaselines())
            {
                return new object();
            }
            else
            {
                return setup;
            }
        }

        /// <summary>
        /// Calculateds the bs maximum delta slope distance as string.
        /// </summary>
        /// <param name="traverseSetup">The traverse setup.</param>
        /// <returns>The maximum delta slope distance between reduced measurement and all contributing measurements.</returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "CalculatedBSMaxDeltaSlopeDistanceAsString", Description = "The maximum delta slope distance between reduced measurement and all contributing measurements.")]
        public static string CalculatedBSMaxDeltaSlopeDistanceAsString(TPSTraverseSetup traverseSetup)
        {
            // The guard tests BacksightMeasurements and its Coordinates, but the value is then
            // read from Tps.Residuals on the same object.
            if (traverseSetup.BacksightMeasurements == null || traverseSetup.BacksightMeasurements.Coordinates == null)
            {
                return VariableValueFormatHelper.ResultNotAvailable;
            }

            // A standard residual that cannot be converted to string gives the "not available"
            // text instead of throwing.
            return traverseSetup.BacksightMeasurements.Tps.Residuals.EdmSlopeDistance.StandardResidual.ConvertCaseInsensitive<string>(VariableValueFormatHelper.ResultNotAvailable);
        }

        /// <summary>
        /// Calculateds the fs maximum delta slope distance as string.
        /// </summary>
        /// <param name="traverseSetup">The traverse setup.</param>
        /// <returns>The maximum delta slope distance between reduced measurement and all contributing measurements.</returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "CalculatedFSMaxDeltaSlopeDistanceAsString", Description = "The maximum delta slope distance between reduced measurement and all contributing measurements.")]
        public static string CalculatedFSMaxDeltaSlopeDistanceAsString(TPSTraverseSetup traverseSetup)
        {
            // The guard tests CalculatedForesightCoordinates and its Coordinates before the
            // residual is read from its Tps.Residuals.
            if (traverseSetup.CalculatedForesightCoordinates == null || traverseSetup.CalculatedForesightCoordinates.Coordinates == null)
            {
                return VariableValueFormatHelper.ResultNotAvailable;
            }

            // A residual that cannot be converted falls back to the "not available" text, so
            // templates always get a string.
            return traverseSetup.CalculatedForesightCoordinates.Tps.Residuals.EdmSlopeDistance.StandardResidual.ConvertCaseInsensitive<string>(VariableValueFormatHelper.ResultNotAvailable);
        }

        /// <summary>
        /// Calculateds the BS maximum delta slope distance image.
        /// </summary>
        /// <param name="traverseSetup">The traverse setup.</param>
        /// <returns>The maximum delta slope distance between reduced measurement and all contributing measurements.</returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetTPSTraverseImageBSDistance", Description = "The maximum delta slope distance between reduced measurement and all contributing measurements.")]
        public static Image GetTPSTraverseImageBSDistance(TPSTraverseSetup traverseSetup)
        {
            // Missing backsight measurements or residuals leave this at true, so the tick image is
            // shown.
            bool isMet = true;

            if (traverseSetup.TPSBacksightMeasurements != null && traverseSetup.TPSBacksightMeasurements.Tps.Residuals != null)
            {
                var residuals = traverseSetup.TPSBacksightMeasurements.Tps.Residuals;
                // The residual passes when it is less than or equal to the slope-distance
                // tolerance of the referenced EDM observation's distance type. Equality therefore
                // shows a tick.
                if (!residuals.EdmSlopeDistance.StandardResidual.IsLessOrEqual(residuals.ReferencedEdmObservation.Type.Distance().ToleranceSlopeDistance()))
                {
                    isMet = false;
                }
            }

            // Both images are loaded from resources on every call, even though only one is
            // returned.
            var successResource = Image.FromStream(Reporting.Properties.Resources.GetStream("Tick"));
            var failResource = Image.FromStream(Reporting.Properties.Resources.GetStream("X"));
            return isMet ? successResource : failResource;
        }

        /// <summary>
        /// Calculateds the FS maximum delta slope distance image.
        /// </summary>
        /// <param name="traverseSetup">The traverse setup.</param>
        /// <returns>The maximum delta slope distance between reduced measurement and all contributing measurements.</returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "CalculatedFSMaxDeltaSlopeDistanceString", Description = "The maximum delta slope distance between reduced measurement and all contributing measurements.")]
        public static Image GetTPSTraverseImageFSDistance(TPSTraverseSetup traverseSetup)
        {
            // Missing foresight coordinates or residuals leave this at true, so the tick image is
            // shown.
            bool isMet = true;

            if (traverseSetup.CalculatedForesightCoordinates != null && traverseSetup.CalculatedForesightCoordinates.Tps.Residuals != null)
            {
                var residuals = traverseSetup.CalculatedForesightCoordinates.Tps.Residuals;
                // Same rule as the backsight image: the check compares against the tolerance of
                // the referenced EDM observation's distance type, and equality passes.
                if (!residuals.EdmSlopeDistance.StandardResidual.IsLessOrEqual(residuals.ReferencedEdmObservation.Type.Distance().ToleranceSlopeDistance()))
                {
                    isMet = false;
                }
            }

            var successResource = Image.FromStream(Reporting.Properties.Resources.GetStream("Tick"));
            var failResource = Image.FromStream(Reporting.Properties.Resources.GetStream("X"));
            return isMet ? successResource : failResource;
        }


        /// <summary>
        /// Gets the filtered trverse setups.
        /// </summary>
        /// <param name="appl">The application.</param>
        /// <returns>Gets the filtered TPS traverse setups</returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "TestInvokeTraverseComputation", Description = "Gets the filtered TPS traverse setups")]
        public static object TestInvokeTraverseComputation(ITPSTraverseApplication appl)
        {
            // The argument is cast to the extended traverse application twice, once for the
            // calculator and once for its options. Passing any other ITPSTraverseApplication
            // throws InvalidCastException.
            var calculator = new TraverseResidualsCalculator((Extended.ExtendedTPSTraverseApplication)appl, TraverseConfigurationReportHelper.CreateReportCalculationOptions((Extended.ExtendedTPSTraverseApplication)appl));
            return calculator.Value;
        }

        /// <summary>
        /// Calculates the relative difference delta ordinate first as string.
        /// </summary>
        /// <param name="traverseSetup">The traverse setup.</param>
        /// <param name="tpsTraverseApplication">The TPS traverse application.</param>
        /// <returns> The Delta ordinate first as string</returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "CalculateRelativeDifferenceDeltaOrdinateFirstAsString", Description = "The calculated the TPS Traverse relative difference delta in ordinate first of the current setup")]
        public static string CalculateRelativeDifferenceDeltaOrdinateFirstAsString(TPSTraverseSetup traverseSetup, object tpsTraverseApplication)
        {
            // The options created here are not kept. The call runs before the calculation, and the
            // cast means tpsTraverseApplication must be a TPSTraverseApplication.
            TraverseConfigurationReportHelper.CreateReportCalculationOptions((TPSTraverseApplication)tpsTraverseApplication);

            // The selector chooses the Easting ordinate. The sibling methods differ only in their
            // selectors: Northing for the second ordinate and Third for the third.
            var deltaOrdinate = TraverseResidualCalculationHelper.CalculateRelativeDifferenceDeltaOrdinate(traverseSetup, x => x.Easting);
            // Both a null and an empty string from the helper are shown as the "not available"
            // text.
            return deltaOrdinate.IsNullOrEmpty() ? VariableValueFormatHelper.ResultNotAvailable : deltaOrdinate;
        }

        /// <summary>
        /// Calculates the relative difference delta northing as string.
        /// </summary>
        /// <param name="traverseSetup">The traverse setup.</param>
        /// <param name="tpsTraverseApplication">The TPS traverse application.</param>
        /// <returns>The Delta Northing as string</returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "CalculateRelativeDifferenceDeltaOrdinateSecondAsString", Description = "The calculated the TPS Traverse relative difference delta northing of the current setup")]
        public static string CalculateRelativeDifferenceDeltaOrdinateSecondAsString(TPSTraverseSetup traverseSetup, object tpsTraverseApplication)
        {
            // The returned options are ignored, as in the first-ordinate variant. The cast still
            // requires a TPSTraverseApplication.
            TraverseConfigurationReportHelper.CreateReportCalculationOptions((TPSTraverseApplication)tpsTraverseApplication);

            var deltaOrdinate = TraverseResidualCalculationHelper.CalculateRelativeDifferenceDeltaOrdinate(traverseSetup, x => x.Northing);
            return deltaOrdinate.IsNullOrEmpty() ? VariableValueFormatHelper.ResultNotAvailable : deltaOrdinate;
        }

        /// <summary>
        /// Calculates the relative difference delta ordinate third as string.
        /// </summary>
        /// <param name="traverseSetup">The traverse setup.</param>
        /// <param name="tpsTraverseApplication">The TPS traverse application.</param>
        /// <returns> The Delta ordinate third as string </returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "CalculateRelativeDifferenceDeltaOrdinateThirdAsString", Description = "The calculated TPS Traverse relative difference delta ordinate third as string")]
        public static string CalculateRelativeDifferenceDeltaOrdinateThirdAsString(TPSTraverseSetup traverseSetup, object tpsTraverseApplication)
        {
            // The returned options are ignored, and the cast requires a TPSTraverseApplication.
            TraverseConfigurationReportHelper.CreateReportCalculationOptions((TPSTraverseApplication)tpsTraverseApplication);

            var deltaOrdinate = TraverseResidualCalculationHelper.CalculateRelativeDifferenceDeltaOrdinate(traverseSetup, x => x.Third);
            return deltaOrdinate.IsNullOrEmpty() ? VariableValueFormatHelper.ResultNotAvailable : deltaOrdinate;
        }

        /// <summary>
        /// Calculates the absolute difference delta ordinate first as string.
        /// </summary>
        /// <param name="traverseSetup">The traverse setup.</param>
        /// <param name="tpsTraverseApplication">The TPS traverse application.</param>
        /// <returns> The Difference delta ordinate first as string</returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "CalculateAbsoluteDifferenceDeltaOrdinateFirstAsString", Description = "The calculated the TPS Traverse relative difference delta ordinate first of the current setup")]
        public static string CalculateAbsoluteDifferenceDeltaOrdinateFirstAsString(TPSTraverseSetup traverseSetup, object tpsTraverseApplication)
        {
            // The returned options are ignored. The absolute variants return an object, not a
            // string, so they test for null only.
            TraverseConfigurationReportHelper.CreateReportCalculationOptions((TPSTraverseApplication)tpsTraverseApplication);

            var deltaOrdinates = TraverseResidualCalculationHelper.CalculateAbsoluteDifferenceDeltaOrdinate(traverseSetup, x => x.Easting);
            // A null result becomes the "not available" text; any other value is shown with its
            // own ToString.
            return deltaOrdinates == null ? VariableValueFormatHelper.ResultNotAvailable : deltaOrdinates.ToString();
        }

        /// <summary>
        /// Calculates the relative difference delta ordinate second as string.
        /// </summary>
        /// <param name="traverseSetup">The traverse setup.</param>
        /// <param name="tpsTraverseApplication">The TPS traverse application.</param>
        /// <returns> The Difference delta ordinate second as string</returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "CalculateAbsoluteDifferenceDeltaOrdinateSecondAsString", Description = "The calculated the TPS Traverse relative difference delta ordinate second of the current setup")]
        public static string CalculateAbsoluteDifferenceDeltaOrdinateSecondAsString(TPSTraverseSetup traverseSetup, object tpsTraverseApplication)
        {
            // The returned options are ignored, and the cast requires a TPSTraverseApplication.
            TraverseConfigurationReportHelper.CreateReportCalculationOptions((TPSTraverseApplication)tpsTraverseApplication);

            var deltaOrdinates = TraverseResidualCalculationHelper.CalculateAbsoluteDifferenceDeltaOrdinate(traverseSetup, x => x.Northing);
            return deltaOrdinates == null ? VariableValueFormatHelper.ResultNotAvailable : deltaOrdinates.ToString();
        }

        /// <summary>
        /// Calculates the relative difference delta ordinate third as string.
        /// </summary>
        /// <param name="traverseSetup">The traverse setup.</param>
        /// <param name="tpsTraverseApplication">The TPS traverse application.</param>
        /// <returns> The Difference delta ordinate third as string</returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "CalculateAbsoluteDifferenceDeltaOrdinateThirdAsString", Description = "The calculated the TPS Traverse relative difference delta northing of the current setup")]
        public static string CalculateAbsoluteDifferenceDeltaOrdinateThirdAsString(TPSTraverseSetup traverseSetup, object tpsTraverseApplication)
        {
            // The returned options are ignored, and the cast requires a TPSTraverseApplication.
            TraverseConfigurationReportHelper.CreateReportCalculationOptions((TPSTraverseApplication)tpsTraverseApplication);

            var deltaOrdinates = TraverseResidualCalculationHelper.CalculateAbsoluteDifferenceDeltaOrdinate(traverseSetup, x => x.Third);
            return deltaOrdinates == null ? VariableValueFormatHelper.ResultNotAvailable : deltaOrdinates.ToString();
        }

        /// <summary>
        /// Tests the show table.
        /// </summary>
        /// <returns>TestShowTable</returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "TestShowTable", Description = "TestShowTable")]
        public static bool TestShowTable()
        {
            return true;
        }

        /// <summary>
        /// Tests the hide table.
        /// </summary>
        /// <returns>TestHideTable</returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "TestHideTable", Description = "TestHideTable")]
        public static bool TestHideTable()
        {
            return true;
        }

        /// <summary>
        /// Gets the project settings.
        /// </summary>
        /// <returns>
        /// the ProjectStettings of the current project
        /// </returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetProjectSettings", Description = "the ProjectStettings of the current project")]
        public static ProjectSettings GetProjectSettings()
        {
            return ProjectSettings;
        }

        /// <summary>
        /// Gets the name of the master transformation set.
        /// </summary>
        /// <returns>Gets the name of the master TransformationSet</returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetMasterTransformationSetName", Description = "Gets the name of the master TransformationSet")]
        public static string GetMasterTransformationSetName()
        {
            return Project.Project.Metadata.MasterTransformationName;
        }

        /// <summary>
        /// Gets the CodeInfo of codeinstances[0]
        /// </summary>
        /// <param name="codeInstances">The code instances.</param>
        /// <returns>the CodeInfo of codeinstances[0]</returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "CodeInfo", Description = "the CodeInfo of codeinstances[0]")]
        public static CodeInfo GetCodeInfo(IList<ICodeInstance> codeInstances)
        {
            // A null or empty list gives null rather than throwing. Only the first code instance
            // is ever looked at.
            return (codeInstances != null && codeInstances.Count > 0) ? codeInstances[0].Info : null;
        }

        /// <summary>
        /// Gets the attributes of codeinstances[0]
        /// </summary>
        /// <param name="codeInstances">The code instances.</param>
        /// <returns>
        /// the Attributes of codeinstances[0]
        /// </returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "Metadata", Description = "the Attributes of codeinstances[0]")]
        public static IDictionary<string, object> GetAttributes(IList<ICodeInstance> codeInstances)
        {
            // A null or empty list gives null, and only the attributes of the first instance are
            // returned.
            return (codeInstances != null && codeInstances.Count > 0) ? codeInstances[0].Attributes : null;
        }

        /// <summary>
        /// To String the attributes
        /// </summary>
        /// <param name="dictionary">The dictionary</param>
        /// <param name="keyValueSeparator">The Key value separator.</param>
        /// <param name="pairSeparator">The Pair seperator.</param>
        /// <returns>
        /// the content of the key value pairs inside the dictionary
        /// </returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "ToString", Description = "the content of the key value pairs inside the dictionary")]
        public static string ToString(IDictionary<string, object> dictionary, string keyValueSeparator, string pairSeparator)
        {
            // A null or empty dictionary gives an empty string, so templates can concatenate the
            // result without a null check.
            return (dictionary != null && dictionary.Count > 0) ? dictionary.ToKeyValueString(keyValueSeparator, pairSeparator) : string.Empty;
        }

        /// <summary>
        /// Gets the ordinate provider.
        /// </summary>
        /// <returns>the OrdinateProvider of the project</returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "OrdinateProvider", Description = "the OrdinateProvider of the project")]
        public static OrdinateProvider GetOrdinateProvider()
        {
            // A new provider is built on each call from the current coordinate system settings. It
            // is not the shared OrdinateProvider property further down.
            return new OrdinateProvider(ProjectSettings.CoordinateSystemSettings.MapProjection, ProjectSettings.CoordinateSystemSettings.CoordinateOrder, ProjectSettings.CoordinateSystemSettings.HeightPreference);
        }

        /// <summary>
        /// Gets the distance unit abbreviation.
        /// </summary>
        /// <returns>The distance unit abbreviation.</returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetDistanceUnitAbbreviation", Description = "The distance unit abbreviation.")]
        public static string GetDistanceUnitAbbreviation()
        {
            return ProjectSettings.MeasurementSettings.DistanceUnit.ToAbbreviation();
        }

        /// <summary>
        /// Gets the angular unit abbreviation.
        /// </summary>
        /// <returns>The angular unit abbreviation.</returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetAngularUnitAbbreviation", Description = "The angular unit abbreviation.")]
        public static string GetAngularUnitAbbreviation()
        {
            return ProjectSettings.MeasurementSettings.AngularUnit.ToAbbreviation();
        }

        /// <summary>
        /// Gets the first ordinate header.
        /// </summary>
        /// <returns>The string of the First Ordinate Header.</returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetFirstOrdinateHeader", Description = "Name of first ordinate including the abbreviation")]
        public static string GetFirstOrdinateHeader()
        {
            // The header uses the shared OrdinateProvider from the format helper, localised with
            // the report Culture.
            return OrdinateProvider.FirstOrdinateHeader(Culture);
        }

        /// <summary>
        /// Gets the first ordinate header.
        /// </summary>
        /// <returns>The string of the First Ordinate Header.</returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetFirstOrdinateHeaderShort", Description = "Name of first ordinate short including the abbreviation")]
        public static string GetFirstOrdinateHeaderShort()
        {
            return OrdinateProvider.FirstOrdinateHeader(Culture, OrdinateNameMode.ShortAbbreviatedWithTab);
        }

        /// <summary>
        /// Gets the second ordinate header.
        /// </summary>
        /// <returns>The The string of the First Ordinate Header.</returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetSecondOrdinateHeader", Description = "Name of the second ordinate including the abbreviation")]
        public static string GetSecondOrdinateHeader()
        {
            return OrdinateProvider.SecondOrdinateHeader(Culture);
        }

        /// <summary>
        /// Gets the second ordinate header short.
        /// </summary>
        /// <returns>The string of the First Ordinate Header.</returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetSecondOrdinateHeaderShort", Description = "Name of the second ordinate short including the abbreviation")]
        public static string GetSecondOrdinateHeaderShort()
        {
            return OrdinateProvider.SecondOrdinateHeader(Culture, OrdinateNameMode.ShortAbbreviatedWithTab);
        }

        /// <summary>
        /// Gets the third ordinate header.
        /// </summary>
        /// <returns>The The string of the First Ordinate Header.</returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetThirdOrdinateHeader", Description = "Name of the third ordinate including the abbreviation")]
        public static string GetThirdOrdinateHeader()
        {
            return OrdinateProvider.ThirdOrdinateHeader(Culture);
        }

        /// <summary>
        /// Gets the ordinate first header local grid.
        /// </summary>
        /// <returns>The ordinate first header of LocalGrid coordinate reference system.</returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetOrdinateFirstHeaderLocalGrid", Description = "The ordinate first header of LocalGrid coordinate reference system.")]
        public static string GetOrdinateFirstHeaderLocalGrid()
        {
            // This returns the same value as GetFirstOrdinateHeaderShort, because both use the
            // short abbreviated mode with tab.
            return OrdinateProvider.FirstOrdinateHeader(Culture, OrdinateNameMode.ShortAbbreviatedWithTab);
        }

        /// <summary>
        /// Gets the ordinate second header local grid.
        /// </summary>
        /// <returns>The ordinate second header of LocalGrid coordinate reference system.</returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetOrdinateSecondHeaderLocalGrid", Description = "The ordinate second header of LocalGrid coordinate reference system.")]
        public static string GetOrdinateSecondHeaderLocalGrid()
        {
            // This returns the same value as GetSecondOrdinateHeaderShort.
            return OrdinateProvider.SecondOrdinateHeader(Culture, OrdinateNameMode.ShortAbbreviatedWithTab);
        }

        /// <summary>
        /// Gets the ordinate third header local grid.
        /// </summary>
        /// <returns>The ordinate third header of LocalGrid coordinate reference system.</returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetOrdinateThirdHeaderLocalGrid", Description = "The ordinate third header of LocalGrid coordinate reference system.")]
        public static string GetOrdinateThirdHeaderLocalGrid()
        {
            return OrdinateProvider.ThirdOrdinateHeader(Culture, OrdinateNameMode.ShortAbbreviatedWithTab);
        }

        /// <summary>
        /// Gets the metadata.
        /// </summary>
        /// <returns>
        /// the Metadata of the current project
        /// </returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "Metadata", Description = "the Metadata of the current project")]
        public static IProjectMetadata GetMetadata()
        {
            return Project.Project.Metadata;
        }

        /// <summary>
        /// Gets the data source.
        /// </summary>
        /// <returns>
        /// the DataSource of the current project
        /// </returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "DataSsource", Description = "the DataSource of the current project")]
        public static IDataSource GetDataSource()
        {
            return Project.Project.DataSource;
        }

        /// <summary>
        /// Gets the data source.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>
        /// the DataSource of the current project
        /// </returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "DataSsource", Description = "the DataSource of the current project")]
        public static IDataSource GetDataSource(object obj)
        {
            return Project.Project.DataSource;
        }

        /// <summary>
        /// Diplays the value as string using ToString()
        /// </summary>
        /// <param name="obj">The active object.</param>
        /// <param name="propertyname">The propertyname.</param>
        /// <param name="showAbbreviation">True to show the unit, false otherwise.</param>
        /// <returns>
        /// diplays the value in the appropriate format
        /// </returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "DisplayObject", Description = "diplays the value in the appropriate format")]
        public static string DisplayObject(object obj, string propertyname, bool showAbbreviation)
        {
            // The helper runs twice, once for the null test and once for the text, so it must give
            // the same result for the same input. A null result shows as "-".
            return VariableValueFormatHelper.GetValue(obj, propertyname, showAbbreviation) == null ? ResultNotOk : VariableValueFormatHelper.GetValue(obj, propertyname, showAbbreviation).ToString();
        }

        /// <summary>
        /// Diplays the value as string using ToString()
        /// </summary>
        /// <param name="obj">The active object.</param>
        /// <param name="propertyname">The propertyname.</param>
        /// <returns>
        /// diplays the value in the appropriate format
        /// </returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "DisplayObject", Description = "diplays the value in the appropriate format")]
        public static string DisplayObject(object obj, string propertyname)
        {
            // When the property gives no value, the object's own ToString is used, so obj must not
            // be null.
            return VariableValueFormatHelper.GetValue(obj, propertyname) == null ? obj.ToString() : VariableValueFormatHelper.GetValue(obj, propertyname).ToString();
        }

        /// <summary>
        /// Diplays the unit in the appropriate format
        /// </summary>
        /// <param name="obj">The obj.</param>
        /// <param name="propertyname">The propertyname.</param>
        /// <returns>
        /// diplays the unit in the appropriate format
        /// </returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "Display", Description = "diplays the unit in the appropriate format")]
        public static string DisplayUnit(object obj, string propertyname)
        {
            return VariableValueFormatHelper.GetUnit(obj, propertyname);
        }

        /// <summary>
        /// Diplays the value as Distance with unit if possible the appropriate format.
        /// </summary>
        /// <param name="obj">The active object.</param>
        /// <param name="propertyname">The propertyname.</param>
        /// <returns>
        /// diplays the value in the ToDistance format
        /// </returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "ToDistance", Description = "diplays the value in the ToDistance format")]
        public static string ToDistance(object obj, string propertyname)
        {
            // The fractional digits setting is converted to int. Distance unit, culture and the
            // space-before-unit flag all come from the current project settings at call time.
            return VariableValueFormatHelper.ToDistance(obj, propertyname, Convert.ToInt32(ProjectSettings.MeasurementSettings.DistanceFractionalDigits), Culture, ProjectSettings.MeasurementSettings.DistanceUnit, ProjectSettings.MeasurementSettings.ShowSpacePlaceholderBeforeUnit);
        }

        /// <summary>
        /// Diplays the value as Distance with unit if possible the appropriate format.
        /// </summary>
        /// <param name="obj">The active object.</param>
        /// <param name="propertyname">The propertyname.</param>
        /// <param name="showAbbreviation">True if unit should be shown, false otherwise.</param>
        /// <returns>
        /// diplays the value in the ToDistance format
        /// </returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "ToDistance", Description = "diplays the value in the ToDistance format")]
        public static string ToDistance(object obj, string propertyname, bool showAbbreviation)
        {
            // This overload adds the showAbbreviation flag; every other formatting input comes
            // from project settings, as in the two-argument overload.
            return VariableValueFormatHelper.ToDistance(obj, propertyname, Convert.ToInt32(ProjectSettings.MeasurementSettings.DistanceFractionalDigits), showAbbreviation, Culture, ProjectSettings.MeasurementSettings.DistanceUnit, ProjectSettings.MeasurementSettings.ShowSpacePlaceholderBeforeUnit);
        }

        /// <summary>
        /// Diplays the value as Distance with unit if possible the appropriate format.
        /// </summary>
        /// <param name="obj">The active object.</param>
        /// <returns>
        /// diplays the value in the ToDistance format
        /// </returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "ToDistance", Description = "diplays the value in the ToDistance format")]
        public static string ToDistance(object obj)
        {
            // Without a property name, obj itself is formatted as the distance value.
            return VariableValueFormatHelper.ToDistanceFormat(obj, Convert.ToInt32(ProjectSettings.MeasurementSettings.DistanceFractionalDigits), Culture, ProjectSettings.MeasurementSettings.DistanceUnit, ProjectSettings.MeasurementSettings.ShowSpacePlaceholderBeforeUnit);
        }

        /// <summary>
        /// Diplays the value as Distance with unit if possible the appropriate format.
        /// </summary>
        /// <param name="obj">The active object.</param>
        /// <param name="showAbbreviation">True if unit should be shown, false otherwise.</param>
        /// <returns>
        /// diplays the value in the ToDistance format
        /// </returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "ToDistance", Description = "diplays the value in the ToDistance format")]
        public static string ToDistance(object obj, bool showAbbreviation)
        {
            return VariableValueFormatHelper.ToDistanceFormat(obj, Convert.ToInt32(ProjectSettings.MeasurementSettings.DistanceFractionalDigits), showAbbreviation, Culture, ProjectSettings.MeasurementSettings.DistanceUnit, ProjectSettings.MeasurementSettings.ShowSpacePlaceholderBeforeUnit);
        }

        /// <summary>
        /// Diplays the value as Angle with unit if possible the appropriate format.
        /// </summary>
        /// <param name="obj">The active object.</param>
        /// <param name="propertyname">The propertyname.</param>
        /// <param name="showAbbreviation">True if unit should be shown, false otherwise.</param>
        /// <returns>
        /// diplays the value in the ToAngle format
        /// </returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "ToAngle", Description = "diplays the value in the ToAngle format")]
        public static string ToAngle(object obj, string propertyname, bool showAbbreviation)
        {
            // The angular fractional digits are passed as stored, without the int conversion used
            // for distances.
            return VariableValueFormatHelper.ToAngle(obj, propertyname, ProjectSettings.MeasurementSettings.AngularFractionalDigits, ProjectSettings.MeasurementSettings.AngularFormat, showAbbreviation, Culture, ProjectSettings.MeasurementSettings.AngularUnit, ProjectSettings.MeasurementSettings.ShowSpacePlaceholderBeforeUnit);
        }

        /// <summary>
        /// Diplays the value as Angle with unit if possible the appropriate format.
        /// </summary>
        /// <param name="obj">The active object.</param>
        /// <param name="propertyname">The propertyname.</param>
        /// <returns>
        /// diplays the value in the ToAngle format
        /// </returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "ToAngle", Description = "diplays the value in the ToAngle format")]
        public static string ToAngle(object obj, string propertyname)
        {
            return VariableValueFormatHelper.ToAngle(obj, propertyname, ProjectSettings.MeasurementSettings.AngularFractionalDigits, ProjectSettings.MeasurementSettings.AngularFormat, Culture, ProjectSettings.MeasurementSettings.AngularUnit, ProjectSettings.MeasurementSettings.ShowSpacePlaceholderBeforeUnit);
        }

        /// <summary>
        /// Diplays the value as Angle with unit if possible the appropriate format.
        /// </summary>
        /// <param name="obj">The active object.</param>
        /// <returns>
        /// diplays the value in the ToAngle format
        /// </returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "ToAngle", Description = "diplays the value in the ToAngle format")]
        public static string ToAngle(object obj)
        {
            // Without a property name, obj itself is formatted as the angle value.
            return VariableValueFormatHelper.ToAngleFormat(obj, ProjectSettings.MeasurementSettings.AngularFractionalDigits, ProjectSettings.MeasurementSettings.AngularFormat, Culture, ProjectSettings.MeasurementSettings.AngularUnit, ProjectSettings.MeasurementSettings.ShowSpacePlaceholderBeforeUnit);
        }

        /// <summary>
        /// Diplays the value as Angle with unit if possible the appropriate format.
        /// </summary>
        /// <param name="obj">The active object.</param>
        /// <param name="showAbbreviation">True if unit should be shown, false otherwise.</param>
        /// <returns>
        /// diplays the value in the ToAngle format
        /// </returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "ToAngle", Description = "diplays the value in the ToAngle format")]
        public static string ToAngle(object obj, bool showAbbreviation)
        {
            return VariableValueFormatHelper.ToAngleFormat(obj, ProjectSettings.MeasurementSettings.AngularFractionalDigits, ProjectSettings.MeasurementSettings.AngularFormat, showAbbreviation, Culture, ProjectSettings.MeasurementSettings.AngularUnit, ProjectSettings.MeasurementSettings.ShowSpacePlaceholderBeforeUnit);
        }

        /// <summary>
        /// Diplays the value as Volume with unit if possible the appropriate format.
        /// </summary>
        /// <param name="value">The active object.</param>
        /// <returns>
        /// diplays the value in the ToVolume format
        /// </returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "ToVolume", Description = "diplays the value in the ToVolume format")]
        public static string ToVolume(double value)
        {
            // Volume unit, fractional digits, culture and the space flag all come from the current
            // project settings.
            return VariableValueFormatHelper.ConvertVolumeValueUsingSupportedUnitsAndSpecificAmountOfDigitsAsString(value, ProjectSettings.MeasurementSettings.VolumeUnit, ProjectSettings.MeasurementSettings.VolumeFractionalDigits, Culture, ProjectSettings.MeasurementSettings.ShowSpacePlaceholderBeforeUnit);
        }

        /// <summary>
        /// Sprout product name.
        /// </summary>
        /// <returns>
        /// sprout ProductName
        /// </returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "ProductName", Description = "sprout ProductName")]
        public static string ProductName()
        {
            return ProductInfo.ProductName;
        }

        /// <summary>
        /// Sprout company name.
        /// </summary>
        /// <returns>sprout CompanyName</returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "CompanyName", Description = "sprout CompanyName")]
        public static string CompanyName()
        {
            return ProductInfo.CompanyName;
        }

        /// <summary>
        /// Sprout company URL.
        /// </summary>
        /// <returns>sprout CompanyUrl</returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "CompanyUrl", Description = "sprout CompanyUrl")]
        public static string CompanyUrl()
        {
            return ProductInfo.CompanyUrl.ToString();
        }

        /// <summary>
        /// Sprout product version.
        /// </summary>
        /// <returns>sprout Version</returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "Version", Description = "sprout Version")]
        public static string Version()
        {
            return ProductInfo.Version;
        }

        /// <summary>
        /// Formats the specified object.
        /// </summary>
        /// <param name="stringformat">The string format.</param>
        /// <param name="obj">The object.</param>
        /// <returns>
        /// stringFormat()
        /// </returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "Format", Description = "stringFormat()")]
        public static string Format(string stringformat, object obj)
        {
            return VariableValueFormatHelper.FormatString(stringformat, obj);
        }

        /// <summary>
        /// Displays the name.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>
        /// Display name for enums,...
        /// </returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "DisplayName", Description = "Display name for enums,...")]
        public static string DisplayName(object obj)
        {
            return obj.AsDisplay();
        }

        /// <summary>
        /// Gets the date time formatter.
        /// </summary>
        /// <returns> Gets the date and time formatter</returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetRoundedDateTime", Description = "Gets the date and time formatter")]
        public static DateTimeFormatter GetRoundedDateTime()
        {
            return DateTimeFormatter;
        }

        /// <summary>
        /// Gets the current date time
        /// </summary>
        /// <returns>Gets the current date and time</returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetCurrentDateTime", Description = "Gets the current date and time")]
        public static string GetCurrentDateTime()
        {
            // The pattern is fixed, but the day and month names and the AM/PM designator come from
            // Culture. With the invariant culture the output is English.
            return DateTime.Now.ToString("dddd, MMMM d, yyyy, h:mm:ss tt", Culture);
        }

        /// <summary>
        /// Sets the report values.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>Sets the values and returns id</returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "SetReportValues", Description = "Sets the values and returns id")]
        public static string SetReportValues(object obj)
        {
            // The mapping is read once, and the checks below use this snapshot for the whole call.
            Dictionary<Triple<Guid, string, string>, string> reportValuesMapping = ReportValuesMapping;

            // index 0: triple<AnonymousId,modelObjPath, id >
            // index 1: triple<AnonymousId'== AnonymousId and modelObjPath==modelObjPath, GUID.New().ToString() ,stringFormat>
            // index 2: every string from value_tables
            Dictionary<TripleArray, object> items = GetValueTablesItems(obj);

            // for each datamap container (value_tables) of the context
            foreach (KeyValuePair<TripleArray, object> item in items)
            {
                // Each container key holds a chain of (anonymous id, model object path, id)
                // triples, and every element of the chain must pass the checks below.
                for (int i = 0; i < item.Key.Elements.Length; i++)
                {
                    // index 0: AnonymousId, index1: modelObjPath, index2: id
                    Triple<Guid, string, string> index = item.Key[i];
                    Guid anonymousId = index.Value1;
                    string modelObjPath = index.Value2;
                    string id = index.Value3;

                    // is the modelObjpath empty?
                    if (string.IsNullOrEmpty(modelObjPath))
                    {
                        // An empty path ends the whole call with an empty string. Later containers
                        // are not checked.
                        return string.Empty;
                    }

                    // A triple whose (anonymous id, path) pair is not in the mapping makes the
                    // call return "-" straight away.
                    if (!ContainsIndex(reportValuesMapping, anonymousId, modelObjPath))
                    {
                        return ResultNotOk;
                    }
                }
            }

            // The fallback check runs only when the current context id is not already one of the
            // mapped values.
            if (!reportValuesMapping.ContainsValue(ContextProvider.ContextId))
            {
                if (ContextProvider != null && string.IsNullOrEmpty(ContextProvider.ContextId))
                {
                    // With an empty context id, the items must contain the single anonymous entry
                    // that GetValueTablesItems creates in that case. Otherwise the result is "-".
                    if (!items.ContainsKey(TripleArray.Create(new Triple<Guid, string, string>(ContextProvider.AnonymousId, ContextProvider.PropertyName, Guid.Empty.ToString()))))
                    {
                        return ResultNotOk;
                    }
                }
            }

            // With an empty context id, the empty context id is returned; otherwise the
            // non-asynchronous context id is returned. This is the id that templates later pass to
            // GetReportValues.
            return ContextProvider != null && string.IsNullOrEmpty(ContextProvider.ContextId) ? ContextProvider.ContextId : ContextProvider.NonAsynchronousContextId;
        }

        /// <summary>
        /// Gets the image.
        /// </summary>
        /// <param name="filename">The filename.</param>
        /// <returns>
        /// Get the image
        /// </returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetImage", Description = "Get the image")]
        public static Image GetImage(string filename)
        {
            return TraverseImageHelper.GetImage(filename);
        }

        /// <summary>
        /// Toes the string.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>ToString return empty string if null</returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "ToString", Description = "ToString return empty string if null")]
        public static string ToString(object obj)
        {
            return obj == null ? string.Empty : obj.ToString();
        }

        /// <summary>
        /// Gets the report values.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns>Gets the values fo the id</returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetReportValues", Description = "Gets the values fo the id")]
        public static object GetReportValues(string id)
        {
            Dictionary<Triple<Guid, string, string>, string> reportValuesMapping = ReportValuesMapping;
            // A default triple has Guid.Empty as its first value, and the test after the loop
            // relies on that to mean "not found".
            Triple<Guid, string, string> key = new Triple<Guid, string, string>();

            // The mapping is searched by value. If several keys map to the same id, the first one
            // in enumeration order is used.
            foreach (KeyValuePair<Triple<Guid, string, string>, string> item in reportValuesMapping)
            {
                if (item.Value.Equals(id))
                {
                    key = item.Key;
                    break;
                }
            }

            // A match with Guid.Empty as its anonymous id is treated the same as no match.
            if (!key.Value1.Equals(Guid.Empty))
            {
                IDataSource datasource = Project.Project.DataSource;
                // The key's anonymous id selects the data source entry, its path selects the data
                // map value, and its third part is the property name to display.
                return UserFunctions.DisplayObject(UserFunctionsHelper.GetDataMapValue(datasource.Modify(key.Value1), key.Value2), key.Value3);
            }

            return VariableValueFormatHelper.ResultNotAvailable;
        }

        /// <summary>
        /// Gets the first ordinate standard deviation.
        /// </summary>
        /// <param name="quality">The coordinate quality.</param>
        /// <returns>Standard deviation value for the first ordinate.</returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetFirstOrdinateStandardDeviation", Description = "Standard deviation value for the first ordinate.")]
        public static string GetFirstOrdinateStandardDeviation(ICoordinateQuality quality)
        {
            if (quality == null)
            {
                return VariableValueFormatHelper.ResultNotAvailable;
            }

            // Index 0 is the first ordinate of the quality.
            var standardDeviation = CoordinateQualityHelper.GetStandardDeviationValue(quality, 0);
            return standardDeviation.ToModelDisplay(CoordinateQualityHelper.PrecisionKindOfCoordinateQualityUsed, false);
        }

        /// <summary>
        /// Gets the second ordinate standard deviation.
        /// </summary>
        /// <param name="quality">The coordinate quality.</param>
        /// <returns>Standard deviation value of Easting, Longitude or Y.</returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetSecondOrdinateStandardDeviation", Description = "Standard deviation value of Easting, Longitude or Y.")]
        public static string GetSecondOrdinateStandardDeviation(ICoordinateQuality quality)
        {
            if (quality == null)
            {
                return VariableValueFormatHelper.ResultNotAvailable;
            }

            // Index 1 is the second ordinate of the quality.
            var standardDeviation = CoordinateQualityHelper.GetStandardDeviationValue(quality, 1);
            return standardDeviation.ToModelDisplay(CoordinateQualityHelper.PrecisionKindOfCoordinateQualityUsed, false);
        }

        /// <summary>
        /// Gets the standard deviation Z.
        /// </summary>
        /// <param name="quality">The coordinate quality.</param>
        /// <param name="parameterId">The current parameter identifier.</param>
        /// <returns>
        /// Standard deviation value of Height or Z.
        /// </returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetStandardDeviationZ", Description = "Standard deviation value of Height or Z.")]
        public static string GetStandardDeviationZ(ICoordinateQuality quality, string parameterId)
        {
            if (quality == null)
            {
                return VariableValueFormatHelper.ResultNotAvailable;
            }

            var coordinateSystem = Project.Project.Metadata.CoordinateReferenceSystem;
            // A local grid uses only index 2. Any other coordinate system kind passes indices 2
            // and 3 together, and the helper combines them into one value.
            var type = coordinateSystem.GetCoordinateSystemKind() == Dom.CoordinateSystemKind.LocalGrid ? new[] { 2 } : new[] { 2, 3 };
            var standardDeviation = CoordinateQualityHelper.GetStandardDeviationValue(quality, type);
            return standardDeviation.ToModelDisplay(CoordinateQualityHelper.PrecisionKindOfCoordinateQualityUsed, false);
        }

        /// <summary>
        /// Gets the absolute error ellipse semi major axis.
        /// </summary>
        /// <param name="position">The position.</param>
        /// <returns>Semi major axis of the absolute error ellipses.</returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetAbsoluteErrorEllipseSemiMajorAxis", Description = "Semi major axis of the absolute error ellipses.")]
        public static string GetAbsoluteErrorEllipseSemiMajorAxis(Position position)
        {
            if (position == null)
            {
                return VariableValueFormatHelper.ResultNotAvailable;
            }

            // The error ellipse is the 80-percent ellipse, and the same one is used for the semi
            // minor axis and the orientation.
            return position.GetErrorEllipse80Percent().SemiMajorAxis.Value.ToModelDisplay(CoordinateQualityHelper.PrecisionKindOfCoordinateQualityUsed);
        }

        /// <summary>
        /// Gets the absolute error ellipse semi minor axis.
        /// </summary>
        /// <param name="position">The position.</param>
        /// <returns>Semi minor axis of the absolute error ellipses.</returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetAbsoluteErrorEllipseSemiMinorAxis", Description = "Semi minor axis of the absolute error ellipses.")]
        public static string GetAbsoluteErrorEllipseSemiMinorAxis(Position position)
        {
            if (position == null)
            {
                return VariableValueFormatHelper.ResultNotAvailable;
            }

            return position.GetErrorEllipse80Percent().SemiMinorAxis.Value.ToModelDisplay(CoordinateQualityHelper.PrecisionKindOfCoordinateQualityUsed);
        }

        /// <summary>
        /// Gets the absolute error ellipse orientation.
        /// </summary>
        /// <param name="position">The position.</param>
        /// <returns>Orientation of the absolute error ellipses.</returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetAbsoluteErrorEllipseOrientation", Description = "Orientation of the absolute error ellipses.")]
        public static string GetAbsoluteErrorEllipseOrientation(Position position)
        {
            if (position == null)
            {
                return VariableValueFormatHelper.ResultNotAvailable;
            }

            return position.GetErrorEllipse80Percent().Orientation.Value.ToModelDisplay(CoordinateQualityHelper.PrecisionKindOfCoordinateQualityUsed);
        }

        /// <summary>
        /// Calculates the start azimuth.
        /// </summary>
        /// <param name="userEnteredStartAzimuth">The selected start azimuth.</param>
        /// <param name="traverseSetups">The traverse setups.</param>
        /// <returns>Gets the traverse start azimuth</returns>
        [FunctionAttribute(Category = "Alrinor TPS Traverse Functions", Namespace = "Alrinor", Name = "CalculateTPSTraverseStartAzimuth", Description = "Get the traverse start azimuth")]
        public static double CalculateTPSTraverseStartAzimuth(double userEnteredStartAzimuth, List<ITPSTraverseSetup> traverseSetups)
        {
            // A non-zero value from the application always wins. Zero is taken to mean "not set"
            // here, so an actual start azimuth of exactly zero is treated the same as an unset
            // one.
            if (userEnteredStartAzimuth.IsNotZero()) // start azimuth of traverse application not 0 - user entered or fixed
            {
                return userEnteredStartAzimuth;
            }

            // An empty list gives 0.0. A null list throws here.
            if (traverseSetups.Count == 0)
            {
                return 0.0;
            }

            // Only the first setup is consulted. If it is null or has a zero start azimuth the
            // result is 0.0, even when later setups have a value.
            if (traverseSetups[0] != null && traverseSetups[0].StartAzimuth.IsNotZero())
            {
                return traverseSetups[0].StartAzimuth;
            }

            return 0.0;
        }

        /// <summary>
        /// Calculates the start azimuth.
        /// </summary>
        /// <param name="userEnteredStartAzimuth">The selected start azimuth.</param>
        /// <param name="traverseSetups">The traverse setups.</param>
        /// <returns>System.String.</returns>
        [FunctionAttribute(Category = "Alrinor TPS Traverse Functions", Namespace = "Alrinor", Name = "TPSTraverseStartAzimuthAsString", Description = "Get the traverse start azimuth")]
        public static string TPSTraverseStartAzimuthAsString(double userEnteredStartAzimuth, List<ITPSTraverseSetup> traverseSetups)
        {
            // This uses the same fallback rules as CalculateTPSTraverseStartAzimuth, so 0.0 is
            // displayed when nothing is set.
            double startAzimuth = CalculateTPSTraverseStartAzimuth(userEnteredStartAzimuth, traverseSetups);
            return startAzimuth.ToModelDisplay(CoordinateQualityHelper.PrecisionKindOfCoordinateQualityUsed);
        }

        /// <summary>
        /// Calculates the end azimuth.
        /// </summary>
        /// <param name="userEnteredEndAzimuth">The selected end azimuth.</param>
        /// <param name="traverseSetups">The traverse setups.</param>
        /// <returns>Gets the traverse start azimuth</returns>
        [FunctionAttribute(Category = "Alrinor TPS Traverse Functions", Namespace = "Alrinor", Name = "CalculateTPSTraverseEndAzimuth", Description = "Get the traverse start azimuth")]
        public static double CalculateTPSTraverseEndAzimuth(double userEnteredEndAzimuth, List<ITPSTraverseSetup> traverseSetups)
        {
            // A non-zero application value always wins, and zero counts as unset, exactly as for
            // the start azimuth.
            if (userEnteredEndAzimuth.IsNotZero()) // end azimuth of traverse application not 0 - user entered or fixed
            {
                return userEnteredEndAzimuth;
            }

            // An empty list gives 0.0.
            if (traverseSetups.Count == 0)
            {
                return 0.0;
            }

            // Only the last setup is consulted for the end azimuth, which is the counterpart of
            // the first setup for the start.
            if (traverseSetups[traverseSetups.Count - 1] != null && traverseSetups[traverseSetups.Count - 1].EndAzimuth.IsNotZero())
            {
                return traverseSetups[traverseSetups.Count - 1].EndAzimuth;
            }

            return 0.0;
        }

        /// <summary>
        /// Calculates the end azimuth.
        /// </summary>
        /// <param name="userEnteredEndAzimuth">The selected end azimuth.</param>
        /// <param name="traverseSetups">The traverse setups.</param>
        /// <returns>System.String.</returns>
        [FunctionAttribute(Category = "Alrinor TPS Traverse Functions", Namespace = "Alrinor", Name = "TPSTraverseEndAzimuthAsString", Description = "Get the traverse start azimuthas string")]
        public static string TPSTraverseEndAzimuthAsString(double userEnteredEndAzimuth, List<ITPSTraverseSetup> traverseSetups)
        {
            double endAzimuth = CalculateTPSTraverseEndAzimuth(userEnteredEndAzimuth, traverseSetups);
            return endAzimuth.ToModelDisplay(CoordinateQualityHelper.PrecisionKindOfCoordinateQualityUsed);
        }

        /// <summary>
        /// Gets the formatted distance value.
        /// </summary>
        /// <param name="distanceValue">The distance value.</param>
        /// <returns>The formatted distance value.</returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetFormattedDistanceValue", Description = "The formatted distance value.")]
        public static string GetFormattedDistanceValue(double distanceValue)
        {
            // The input is taken in the project metadata's distance unit. Digits and culture come
            // from the measurement settings.
            return VariableValueFormatHelper.ValueFormattingHelper(distanceValue, new UnitOfMeasure(Project.Project.Metadata.DistanceUnit), Convert.ToInt32(ProjectSettings.MeasurementSettings.DistanceFractionalDigits), Culture);
        }

        /// <summary>
        /// Gets the angle value as seconds only.
        /// </summary>
        /// <param name="angleValue">The angle value.</param>
        /// <returns>The angle value as seconds only.</returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetFormattedAngleValueAsSecondsOnly", Description = "The angle value as seconds only.")]
        public static string GetFormattedAngleValueAsSecondsOnly(double angleValue)
        {
            // The input is read in the metadata's angle unit and converted into the
            // measurement-settings angular unit before only the seconds are shown.
            return VariableValueFormatHelper.GetConvertedAngularValueAsSecondsOnly(angleValue, new UnitOfMeasure(Project.Project.Metadata.AngleUnit), Culture, Convert.ToInt32(ProjectSettings.MeasurementSettings.AngularFractionalDigits), ProjectSettings.MeasurementSettings.AngularUnit);
        }

        /// <summary>
        /// Gets the statistical value.
        /// </summary>
        /// <param name="statisticalValue">The statistical value.</param>
        /// <returns>
        /// The formatted statistical value.
        /// </returns>
        [FunctionAttribute(Category = "Alrinor Functions", Namespace = "Alrinor", Name = "GetFormattedStatisticsValue", Description = "The formatted statistical value.")]
        public static string GetFormattedStatisticsValue(double statisticalValue)
        {
            // The precision kind is resolved from the coordinate quality statistics settings on
            // every call.
            return VariableValueFormatHelper.GetStatisticalValueFormattedString(statisticalValue, ProjectSettings.CoordinateSystemSettings.CoordinateQualityStatistics.PrecisionKind.Resolve(), Culture);
        }

        /// <summary>
        /// Gets the format provider.
        /// </summary>
        public static Formatprovider FormatProvider => VariableValueFormatHelper.Provider;

        /// <summary>
        /// Gets the ordinate provider.
        /// </summary>
        public static OrdinateProvider OrdinateProvider => VariableValueFormatHelper.OrdinateProvider;

        /// <summary>
        /// The get items helpers.
        /// </summary>
        /// <param name="obj">
        /// The obj.
        /// </param>
        /// <returns>
        /// The get items last but parent_index.
        /// </returns>
        private static Dictionary<TripleArray, object> GetValueTablesItems(object obj)
        {
            Dictionary<TripleArray, object> items = new Dictionary<TripleArray, object>();
            TripleArray tripleArray;
            object helperObj;
            string helperValue;
            Guid uniqueId;
            string id;
            // With an empty context id, the result is a single anonymous entry: (anonymous id,
            // property name, Guid.Empty as text) mapped to an empty string. SetReportValues checks
            // for exactly this key.
            if (ContextProvider != null && string.IsNullOrEmpty(ContextProvider.ContextId))
            {
                tripleArray = TripleArray.Create(new Triple<Guid, string, string>(ContextProvider.AnonymousId, ContextProvider.PropertyName, Guid.Empty.ToString()));
                items.Add(tripleArray, string.Empty);
            }
            else
            {
                // With a context id set, items are taken from the report parameter only when the
                // non-asynchronous context id is empty. In every other case the dictionary stays
                // empty.
                if (string.IsNullOrEmpty(ContextProvider.NonAsynchronousContextId))
                {
                    items = UserFunctions.ContextProvider.GetProviderParameter<Dictionary<TripleArray, object>>(UserFunctionsContextProviderHandler.ReportParameter);
                }
            }

            // A lone entry whose third value is empty is returned as it is when the context id is
            // empty, so no data map element gets created.
            if (items.Count == 1)
            {
                KeyValuePair<TripleArray, object> item = items.FirstOrDefault();
                if (string.IsNullOrEmpty(item.Key.Elements[0].Value3))
                {
                    if (ContextProvider != null && string.IsNullOrEmpty(ContextProvider.ContextId))
                    {
                        return items;
                    }
                }
            }

            Dictionary<TripleArray, object> newItems = new Dictionary<TripleArray, object>();
            // Every other entry is re-keyed. Its chain gets one new triple appended (a fresh Guid,
            // the data map id, and an empty string), and its value becomes the ToString of the old
            // value, so values must not be null.
            foreach (KeyValuePair<TripleArray, object> item in items)
            {
                helperObj = item.Value;
                helperValue = helperObj.ToString();
                uniqueId = Guid.NewGuid();

                // The data map element is located by the anonymous ids of the second-last and last
                // triples in the chain. A chain of one or two elements passes null for the
                // positions it lacks.
                id = UserFunctionsHelper.AddOrResetDataMapElement(
                                                                  GetNthLastValue(item.Key, 2),
                                                                  GetNthLastValue(item.Key, 1),
                                                                  ContextProvider,
                                                                  obj,
                                                                  Project.Project.DataSource);
                tripleArray = TripleArray.Append(item.Key, new Triple<Guid, string, string>(uniqueId, id, string.Empty));
                newItems.Add(tripleArray, helperValue);
            }

            return newItems;
        }

        /// <summary>
        /// Get nth last element of the array or default, if not enough elements.
        /// </summary>
        /// <param name="tripleArray">The triple array.</param>
        /// <param name="n">The position counted from the end.</param>
        /// <returns>The value as string, or null.</returns>
        private static string GetNthLastValue(TripleArray tripleArray, int n)
        {
            // The condition is Length greater than n, not greater than or equal. For a
            // three-element chain, n=2 reads Elements[1] and n=1 reads Elements[2]. With exactly n
            // elements the result is null.
            return tripleArray.Elements.Length > n ? tripleArray.Elements[tripleArray.Elements.Length - n].Value1.ToString() : null;
        }

        /// <summary>
        /// Contains index.
        /// </summary>
        /// <param name="map">
        /// The map.
        /// </param>
        /// <param name="context">
        /// The context.
        /// </param>
        /// <param name="index">
        /// The index.
        /// </param>
        /// <returns>
        /// True if index is contained in the map of context and index to ID
        /// </returns>
        private static bool ContainsIndex(Dictionary<Triple<Guid, string, string>, string> map, Guid context, string index)
        {
            // A match needs both the anonymous id and the path. The third part of the key is
            // ignored, and the check is a linear scan over all keys.
            return map.Keys.Any(key => key.Value1.Equals(context) && key.Value2.Equals(index));
        }
    }
}
