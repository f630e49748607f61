/*
 * Copies point and survey records from a parsed LandXML document into the technical model. For
 * each point, ImportPoint sets its role, writes coordinates chosen by datum and coordinate-system
 * kind, clears axes according to the subclass, and attaches the point code and the first onboard
 * image. ImportSurveys walks each survey. It first attaches TPS corrections to instrument details,
 * then updates the matching instrument setups and imports each setup's raw observations.
 * Corrections and setups are looked up in the TPSCorrections, TPSInstrumentDetails and
 * TPSInstrumentSetups dictionaries. Setups and details missing from them are not created here;
 * they are skipped.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.XPath;
using System.Runtime.CompilerServices;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Data.LandXml;
namespace LandXmlImport
{
	using Alrinor.Sprout.Dom.Tps;
	using Alrinor.Sprout.Dom.Tps.Applications;
	using Alrinor.Sprout.Properties;

	internal sealed partial class BaselineAccessors : ImportBase.AccessorBase
	{
        // Methods
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ImportPoint(ITechnicalPoint technicalPoint, Alrinor.Sprout.Data.LandXml.HeXml.V12.HexagonLandXMLPoint landXmlPoint)
        {
            // The role comes from class and subclass together when a subclass is present, and from
            // the class alone otherwise.
            SetPointRole(technicalPoint, HasPointSubclass(landXmlPoint)
                ? ToPointRole(GetPointClass(landXmlPoint), GetPointSubclass(landXmlPoint))
                : ToPointRole(GetPointClass(landXmlPoint)));

            if (GetCoordinates(landXmlPoint) != null)
            {
                Alrinor.Sprout.Data.LandXml.HeXml.V12.CoordinateTypeCoordinates coordinateTypeCoordinates = (Alrinor.Sprout.Data.LandXml.HeXml.V12.CoordinateTypeCoordinates) GetCoordinates(landXmlPoint);
                // Coordinates are written only when the point's position is a Position. Otherwise
                // all coordinate handling, including the subclass trimming below, is skipped, but
                // the point code and image steps still run.
                Position position = GetTechnicalPointPosition(technicalPoint) as Position;
                if (position != null)
                {
                    // The coordinate reference system is set before any coordinate values are
                    // written. For a datum kind not handled by the switch, this CRS is the only
                    // change the position receives.
                    SetPositionCrs(position, ForwardPosition(coordinateTypeCoordinates));

                    Alrinor.Sprout.Data.LandXml.HeXml.V12.GeodeticDatumKind datumKind = GetOriginalGeodeticDatumKind(GetCoordinates(landXmlPoint));
                    // The datum kind decides which container the values are read from: the WGS84
                    // block or the local block. Any other datum kind leaves the position's values
                    // unchanged.
                    switch (datumKind)
                    {
                        case Alrinor.Sprout.Data.LandXml.HeXml.V12.GeodeticDatumKind.WGS84:
                            Alrinor.Sprout.Data.LandXml.HeXml.V12.CoordSysKind wgs84Kind = GetOriginalCoordSysKind(GetCoordinates(landXmlPoint));
                            // Under WGS84 only Cartesian and Ellipsoidal are handled, so a Grid
                            // kind here writes no values.
                            switch (wgs84Kind)
                            {
                                case Alrinor.Sprout.Data.LandXml.HeXml.V12.CoordSysKind.Cartesian:
                                    ApplyCartesianCoordinates(position, (Alrinor.Sprout.Data.LandXml.HeXml.V12.CartesianCoordinateType) GetCartesianCoordinates(GetWgs84Coordinates(coordinateTypeCoordinates)));
                                    break;

                                case Alrinor.Sprout.Data.LandXml.HeXml.V12.CoordSysKind.Ellipsoidal:
                                    ApplyGeodeticCoordinates(position, (Alrinor.Sprout.Data.LandXml.HeXml.V12.GeodeticCoordinateType) GetGeodeticCoordinates(GetWgs84Coordinates(coordinateTypeCoordinates)));
                                    break;
                            }
                            break;

                        case Alrinor.Sprout.Data.LandXml.HeXml.V12.GeodeticDatumKind.Local:
                            Alrinor.Sprout.Data.LandXml.HeXml.V12.CoordSysKind localKind = GetOriginalCoordSysKind(GetCoordinates(landXmlPoint));
                            // A local datum supports all three kinds: Cartesian, Ellipsoidal and
                            // Grid.
                            switch (localKind)
                            {
                                case Alrinor.Sprout.Data.LandXml.HeXml.V12.CoordSysKind.Cartesian:
                                    ApplyCartesianCoordinates(position, (Alrinor.Sprout.Data.LandXml.HeXml.V12.CartesianCoordinateType) GetLocalCartesianCoordinates(GetLocalCoordinates(coordinateTypeCoordinates)));
                                    break;

                                case Alrinor.Sprout.Data.LandXml.HeXml.V12.CoordSysKind.Ellipsoidal:
                                    ApplyGeodeticCoordinates(position, (Alrinor.Sprout.Data.LandXml.HeXml.V12.GeodeticCoordinateType) GetLocalGeodeticCoordinates(GetLocalCoordinates(coordinateTypeCoordinates)));
                                    break;

                                case Alrinor.Sprout.Data.LandXml.HeXml.V12.CoordSysKind.Grid:
                                    ApplyGridCoordinates(position, (Alrinor.Sprout.Data.LandXml.HeXml.V12.GridCoordinateType) GetLocalGridCoordinates(GetLocalCoordinates(coordinateTypeCoordinates)));
                                    break;
                            }
                            break;
                    }

                    // The subclass trimming runs after the coordinates are applied, so it
                    // overrides values just written. For example, a heightOnly point read as X
                    // 100, Y 200, Z 50 ends up as NaN, NaN, 50 with a Height dimension.
                    if (HasPointSubclass(landXmlPoint))
                    {
                        Alrinor.Sprout.Data.LandXml.HeXml.V12.SubClassType subClass = GetPointSubclass(landXmlPoint);
                        switch (subClass)
                        {
                            case Alrinor.Sprout.Data.LandXml.HeXml.V12.SubClassType.heightOnly:
                                // The axes are cleared and the dimension changed only when the
                                // position actually has XY values; otherwise the position is left
                                // as is.
                                if (HasXY(position))
                                {
                                    SetPoint3X(position, double.NaN);
                                    SetPoint3Y(position, double.NaN);
                                    SetShapeDimension(position, DimensionKind.Height);
                                }
                                break;

                            case Alrinor.Sprout.Data.LandXml.HeXml.V12.SubClassType.positionOnly:
                                // For positionOnly, Z becomes NaN and the dimension becomes
                                // Horizontal, but only when a Z value exists.
                                if (HasZ(position))
                                {
                                    SetPoint3Z(position, double.NaN);
                                    SetShapeDimension(position, DimensionKind.Horizontal);
                                }
                                break;
                        }
                    }
                }
            }

            // The point code is imported independently of the coordinates, so it is applied even
            // when the position is not a Position.
            if (GetPointCode(landXmlPoint) != null)
            {
                ImportPointCode(technicalPoint, (Alrinor.Sprout.Data.LandXml.HeXml.V12.HexagonLandXMLPointPointCode) GetPointCode(landXmlPoint));
            }

            // Only the first image reference is used. A missing list, or a null first entry, ends
            // the method without attaching an image.
            if (GetOnboardImages(landXmlPoint) == null)
            {
                return;
            }
            if (Enumerable.FirstOrDefault<Alrinor.Sprout.Data.LandXml.V12.DocFileRef>((IEnumerable<Alrinor.Sprout.Data.LandXml.V12.DocFileRef>) GetOnboardImages(landXmlPoint)) == null)
            {
                return;
            }
            Alrinor.Sprout.Dom.Imaging.Image image = ResolveImage(Enumerable.FirstOrDefault<Alrinor.Sprout.Data.LandXml.V12.DocFileRef>((IEnumerable<Alrinor.Sprout.Data.LandXml.V12.DocFileRef>) GetOnboardImages(landXmlPoint)));
            // A reference that ResolveImage cannot turn into an image leaves the point without an
            // image owner link.
            if (image != null)
            {
                // The cast requires technicalPoint to be a TechnicalPoint instance; any other
                // ITechnicalPoint implementation throws InvalidCastException here.
                AddImageOwner(image, (TechnicalPoint) technicalPoint);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ImportSurveys()
        {
            // Without a survey source there is nothing to import, and no dictionary is touched.
            if (surveySource == null)
            {
                return;
            }
            Alrinor.Sprout.Data.LandXml.HeXml.V12.HexagonLandXMLSurvey[] surveyArray = (Alrinor.Sprout.Data.LandXml.HeXml.V12.HexagonLandXMLSurvey[]) GetSurvey(surveySource);
            if (surveyArray == null)
            {
                return;
            }
            for (int index = 0; index < surveyArray.Length; index++)
            {
                Alrinor.Sprout.Data.LandXml.HeXml.V12.HexagonLandXMLSurvey hexagonLandXMLSurvey = surveyArray[index];

                // Within each survey, corrections are handled before instrument setups, so details
                // already carry their correction when the setups and observations of that survey
                // are processed.
                if (GetTpsCorrection(hexagonLandXMLSurvey) != null)
                {
                    Alrinor.Sprout.Data.LandXml.HeXml.V12.HexagonLandXMLSurveyTPSCorrection[] corrections = (Alrinor.Sprout.Data.LandXml.HeXml.V12.HexagonLandXMLSurveyTPSCorrection[]) GetTpsCorrection(hexagonLandXMLSurvey);
                    for (int num2 = 0; num2 < corrections.Length; num2++)
                    {
                        Alrinor.Sprout.Data.LandXml.HeXml.V12.HexagonLandXMLSurveyTPSCorrection correction = corrections[num2];
                        Alrinor.Sprout.Data.LandXml.Import.LandXmlFileImport.TPSInstrumentDetail detail;
                        // A correction is used only when instrument details are already registered
                        // under its instrument-details id. An unmatched correction is dropped
                        // without creating a TPSCorrection.
                        if (this.TPSInstrumentDetails.TryGetValue((string) GetInstrumentDetailsId(correction), out detail))
                        {
                            // This replaces any correction the detail already had. If the
                            // correction's own id is null or empty, GetOrCreateTpsCorrection
                            // returns null, and the detail's correction is cleared.
                            detail.TPSCorrection = this.GetOrCreateTpsCorrection(correction);
                        }
                    }
                }

                // A survey without instrument setups moves on to the next survey once its
                // corrections are done.
                Alrinor.Sprout.Data.LandXml.HeXml.V12.HexagonLandXMLSurveyInstrumentSetup[] setupArray = (Alrinor.Sprout.Data.LandXml.HeXml.V12.HexagonLandXMLSurveyInstrumentSetup[]) GetInstrumentSetup(hexagonLandXMLSurvey);
                if (setupArray == null)
                {
                    continue;
                }
                for (int num3 = 0; num3 < setupArray.Length; num3++)
                {
                    Alrinor.Sprout.Data.LandXml.HeXml.V12.HexagonLandXMLSurveyInstrumentSetup setup = setupArray[num3];
                    // Each setup is updated before its observations are imported, and observations
                    // are imported even when the setup could not be found.
                    this.ImportInstrumentSetup(setup);
                    if (GetRawObservation(setup) == null)
                    {
                        continue;
                    }
                    Alrinor.Sprout.Data.LandXml.HeXml.V12.HexagonLandXMLSurveyInstrumentSetupRawObservation[] observations = (Alrinor.Sprout.Data.LandXml.HeXml.V12.HexagonLandXMLSurveyInstrumentSetupRawObservation[]) GetRawObservation(setup);
                    for (int num4 = 0; num4 < observations.Length; num4++)
                    {
                        Alrinor.Sprout.Data.LandXml.HeXml.V12.HexagonLandXMLSurveyInstrumentSetupRawObservation observation = observations[num4];
                        this.ImportObservation(observation);
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private TPSCorrection GetOrCreateTpsCorrection(Alrinor.Sprout.Data.LandXml.HeXml.V12.HexagonLandXMLSurveyTPSCorrection correction)
        {
            // A correction without an id cannot be shared by key, so none is created and the
            // caller receives null.
            if (IsNullOrEmptyString(GetTpsCorrectionId(correction)))
            {
                return null;
            }
            TPSCorrection tpsCorrection;
            // Corrections are shared by id across surveys. A repeated id reuses the stored object
            // instead of creating a second one.
            if (!this.TPSCorrections.TryGetValue((string) GetTpsCorrectionId(correction), out tpsCorrection))
            {
                tpsCorrection = new TPSCorrection();
                Alrinor.Sprout.Model.Extensions.ModelExtension.AddChecked<string, TPSCorrection, TPSCorrection>(this.TPSCorrections, (string) GetTpsCorrectionId(correction), tpsCorrection);
            }
            // Values are applied to new and reused corrections alike. On reuse, fields present in
            // the later record overwrite earlier ones, and absent fields keep their earlier
            // values.
            this.ApplyTpsCorrection(tpsCorrection, correction);
            return tpsCorrection;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyTpsCorrection(ITPSCorrection tpsCorrection, Alrinor.Sprout.Data.LandXml.HeXml.V12.HexagonLandXMLSurveyTPSCorrection correction)
        {
            // A null record leaves the correction unchanged.
            if (correction == null)
            {
                return;
            }
            if (HasReferenceRadius(correction))
            {
                // Distances are converted with LinearUnit, temperatures with TemperatureUnit and
                // pressure with PressureUnit. The scale factor and the atmospheric ppm are copied
                // without conversion.
                SetTpsReferenceRadius(tpsCorrection, ConvertToDistance(GetReferenceRadius(correction), LinearUnit));
            }
            if (HasOffsetCentralMeridian(correction))
            {
                SetOffsetCentralMeridian(tpsCorrection, ConvertToDistance(GetOffsetCentralMeridian(correction), LinearUnit));
            }
            if (HasScaleFactorCentralMeridian(correction))
            {
                SetScaleFactorCentralMeridian(tpsCorrection, GetScaleFactorCentralMeridian(correction));
            }
            if (IsDryTemperatureSpecified(correction))
            {
                SetDryTemperature(tpsCorrection, ConvertToTemperature(GetDryTemperature(correction), TemperatureUnit));
            }
            if (IsWetTemperatureSpecified(correction))
            {
                SetWetTemperature(tpsCorrection, ConvertToTemperature(GetWetTemperature(correction), TemperatureUnit));
            }
            if (IsPressureSpecified(correction))
            {
                SetPressure(tpsCorrection, ConvertToPressure(GetPressure(correction), PressureUnit));
            }
            if (IsRefractionCoefficientSpecified(correction))
            {
                // The refraction coefficient arrives as a decimal and is stored as a double.
                SetRefractionCoefficient(tpsCorrection, (double) ConvertDecimalToDouble(GetRefractionCoefficient(correction)));
            }
            if (IsAtmosphericPpmSpecified(correction))
            {
                SetAtmosphericPpm(tpsCorrection, GetAtmosphericPpm(correction));
            }
            // Geometric ppm is the sum of the projection, height-reduction and individual ppm that
            // are present. It is reset to zero first so that a value left by an earlier record
            // with the same id is not added to. For example, projection 12 and individual −3 with
            // no height reduction give 0 + 12 − 3 = 9. When none of the three is present, the
            // previous geometric ppm is kept.
            if (IsProjectionPpmSpecified(correction) || IsHeightReductionPpmSpecified(correction) || IsIndividualPpmSpecified(correction))
            {
                SetGeometricPpm(tpsCorrection, 0d);
            }
            if (IsProjectionPpmSpecified(correction))
            {
                SetGeometricPpm(tpsCorrection, GetGeometricPpm(tpsCorrection) + GetProjectionPpm(correction));
            }
            if (IsHeightReductionPpmSpecified(correction))
            {
                SetGeometricPpm(tpsCorrection, GetGeometricPpm(tpsCorrection) + GetHeightReductionPpm(correction));
            }
            if (IsIndividualPpmSpecified(correction))
            {
                SetGeometricPpm(tpsCorrection, GetGeometricPpm(tpsCorrection) + GetIndividualPpm(correction));
            }
        }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ImportInstrumentSetup(Alrinor.Sprout.Data.LandXml.HeXml.V12.HexagonLandXMLSurveyInstrumentSetup instrumentSetup)
    {
        // A setup without a unique id cannot be matched and is skipped without logging.
        if (IsNullOrEmptyString(GetSetupUniqueId(instrumentSetup)))
        {
            return;
        }
        TPSInstrumentSetup setup;
        // Only setups already registered in TPSInstrumentSetups are updated. An unknown id is
        // logged at info level and skipped, and no setup is created.
        if (!this.TPSInstrumentSetups.TryGetValue((string) GetSetupUniqueId(instrumentSetup), out setup))
        {
            LogInfo(Alrinor.Sprout.Data.LandXml.Import.LandXmlFileImport.Logger, FormatString(GetInvariantCulture(), Resources.LandXmlFileImport_UnableToFindCorrespondingTPSInstrumentSetup, new object[] { instrumentSetup, GetSetupUniqueId(instrumentSetup) }));
            return;
        }
        this.ApplyInstrumentSetup(setup, instrumentSetup);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ApplyInstrumentSetup(ITPSInstrumentSetup setup, Alrinor.Sprout.Data.LandXml.HeXml.V12.HexagonLandXMLSurveyInstrumentSetup instrumentSetup)
    {
        ITPSSetupApplication setupApplication = (ITPSSetupApplication) GetSetupApplication(setup);
        // If the setup has no application yet, one is created only when a setup method is given.
        // The setup result in the file is then applied as for an existing application.
        if (setupApplication == null)
        {
            if (IsTpsSetupMethodSpecified(instrumentSetup))
            {
                TPSSetupApplication application = new TPSSetupApplication();
                AssignSetupMethod(application, ConvertToTpsSetupMethod(GetTpsSetupMethod(instrumentSetup)));
                AssignSetupApplication(setup, application);
                setupApplication = application;
            }
        }
        // By this point the application is non-null whenever a setup method is given, because the
        // block above creates one in that case. The method is therefore assigned again even to a
        // freshly created application.
        if (IsTpsSetupMethodSpecified(instrumentSetup))
        {
            AssignApplicationSetupMethod(setupApplication, ConvertToTpsSetupMethod(GetTpsSetupMethod(instrumentSetup)));
            // The delta angle is applied only after the setup method is set, and only when the
            // file gives a method.
            this.ApplyDeltaAngleRight(setup);
        }
        // The setup result is applied independently of the setup method, using the model setup
        // rather than its application.
        if (GetTpsSetupResult(instrumentSetup) != null)
        {
            this.ApplySetupResult(setup, (Alrinor.Sprout.Data.LandXml.HeXml.V12.HexagonLandXMLSurveyInstrumentSetupTPSSetupResult) GetTpsSetupResult(instrumentSetup));
        }
    }
	}
}
