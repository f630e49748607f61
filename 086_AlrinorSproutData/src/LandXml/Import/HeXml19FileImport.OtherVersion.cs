using AutoMapper;
using Alrinor.Sprout.Data.LandXml.HeXml.V19;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using DomFeature = Alrinor.Sprout.Dom.Features.Feature;
using FeatureStyle = Alrinor.Sprout.Dom.Features.FeatureStyle;
using Point = Alrinor.Sprout.Dom.Point;
using Setup = Alrinor.Sprout.Dom.Tps.TPSSetup;
using Station = Alrinor.Sprout.Dom.Tps.TPSStation;
using TPSCalibration = Alrinor.Sprout.Dom.Imaging.TPSCalibration;
using TPSInstrumentSetup = Alrinor.Sprout.Dom.Tps.TPSInstrumentSetup;
using Alignment = Alrinor.Sprout.Dom.Alignment.Alignment;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml19FileImport : LandXml12FileImport
    {
        /// <summary>
        /// Runs the steps for the extended elements once the document is loaded. The four Add calls
        /// fill _measurements in a fixed order, so traverse applications, road results and
        /// resections are appended after the plain measurements. They share one try block, so an
        /// exception in any step logs an error and skips the steps after it, while entries already
        /// added stay in _measurements.
        /// </summary>
        private void InitializeHeX19( )
        {
            // Runs outside the try block, so a failure while reading the coordinate system is not
            // caught here and stops the whole initialization.
            CollectionSetup = ReadCollectionSetup(Document);
            try
            {
                AddMeasurements(_measurements, ReadMeasurements(Document));
                AddTpsTraverseApplications(_measurements, ReadTpsTraverses(Document));
                AddRoadSurveyResult(_measurements, ReadRoadSurveyResults(Document), ReadMeasurements(Document));
                AddSingleTpsResection(_measurements, ReadTpsResections(Document));
            }
            catch (Exception e)
            {
                // The whole exception, including its stack trace, is appended to the message, and
                // the import then goes on with the survey cleanup below.
                Logger.Error("Could not parse XML tags only found in LandXml >v1.2.\r\n" + e);
            }
            // if surveys are stored in more surveys all except the first one are additional surveys
            var firstIsAdditionalSurvey = Surveys.FirstOrDefault()?.Get<AdditionalSurvey>();
            // Only the first survey is checked. If it has no AdditionalSurvey marker, markers on
            // later surveys are left as they are; if it has one, every survey in Surveys is
            // processed by the loop.
            if ( firstIsAdditionalSurvey != null )
            {
                foreach ( var survey in Surveys )
                {
                    survey.Remove(survey.Get<AdditionalSurvey>());
                }
            }
        }

        /// <summary>
        /// Hands the document's coordinate system to the base overload and returns its result
        /// unchanged, with a debug log entry first.
        /// </summary>
        private CollectionSetup ReadCollectionSetup( Document document )
        {
            Logger.Debug($"Reading collection setup");
            var collectionSetup = base.ReadCollectionSetup(document.CoordinateSystem);
            return collectionSetup;
        }

        /// <summary>
        /// Builds a domain feature from one curve. SelectDimension looks at the generic Curve and
        /// decides whether the 3D or the 2D variant from the same CurveInfo is stored. The style is
        /// attached only when it is non-null, and each LandXML property becomes a SimpleData with
        /// its name, label and value.
        /// </summary>
        protected override DomFeature ReadFeature( LandXmlFileImport.CurveInfo curveInfo, Alrinor.Sprout.Data.LandXml.V12.Feature feature,
            FeatureStyle style )
        {
            var curve = curveInfo.Curve;
            var dimension = SelectDimension(curve);
            var dimensionalCurve = dimension == Geometry.Contracts.DIMENSION.DIMENSION3D ? curveInfo.Curve3d : curveInfo.Curve2d;
            var newFeature = new DomFeature();
            newFeature.Add(dimensionalCurve);
            if ( style != null )
            {
                newFeature.Add(style);
            }
            newFeature.AddRange(feature.Property?.Select(( p ) => new SimpleData(p.name, p.label, p.Value)));
            return newFeature;
        }

        /// <summary>
        /// Builds PlanFeatures from alignments whose application results name equals
        /// LandXMLKeyWords.SYSTEM. Each alignment's Application is cast directly to the results
        /// type to read that name. For each selected alignment, cross sections are read first. Then
        /// each parcel's items are read into curves, joined, and wrapped with PLAN and SD styles
        /// and the parcel's properties. The result is added to Tag.
        /// </summary>
        internal override void ReadPlanFeatures( Document document )
        {
            var features = document.Alignments.Alignment.Where(a => string.Equals(((HexagonLandXMLApplicationResults) a.Application).ApplicationName, LandXMLKeyWords.SYSTEM));
            foreach ( var featureContainer in features )
            {
                // The style list read here is filtered twice further down, by the PLAN name and by
                // the SD name, for every parcel of this alignment.
                var styles = ReadAlignmentInfos(featureContainer);
                if ( featureContainer.CrossSects != null )
                {
                    // Cross sections are read before the parcel check, so an alignment with cross
                    // sections but no Parcels still updates the road surfaces.
                    ReadCrossSections(document, featureContainer.CrossSects);
                }
                if ( null == featureContainer.Parcels )
                {
                    continue;
                }

                var parcels = featureContainer.Parcels.Parcel
                    .Where(p => null != p.Items);

                foreach ( var parcel in parcels )
                {
                    var parcelStyle = new FeatureStyle();
                    var featureStyle = new FeatureStyle();

                    if ( parcel.Items == null )
                    {
                        continue;
                    }

                    // Starts as true and becomes false as soon as any item that ReadCurve accepts
                    // reports that it is not registered as essential. Items that ReadCurve rejects
                    // do not count. Example: three items where the second fails to read and the
                    // third is not essential give false; if only the second were non-essential and
                    // it failed to read, the result would stay true.
                    var curveInfosAreRegisteredAsEssential = true;
                    var curveInfos = new List<LandXmlFileImport.CurveInfo>();
                    foreach ( var curveOrAlikeOrLine in parcel.Items )
                    {
                        if ( !ReadCurve(curveOrAlikeOrLine, document, out var curveInfo, out var geometryIsRegisteredAsEssential) )
                        {
                            continue;
                        }
                        if ( !geometryIsRegisteredAsEssential )
                        {
                            curveInfosAreRegisteredAsEssential = false;
                        }

                        curveInfos.Add(curveInfo);
                    }

                    // Joins the generic curves of all items. When no curve was read, or
                    // JoinConnectedCurves returns null, the parcel produces no plan feature.
                    var curve = curveInfos.Select(c => c.Curve).JoinConnectedCurves();

                    if ( curve == null )
                    {
                        continue;
                    }

                    // The dimension is chosen from the joined curve, but the stored curve is the
                    // 2D or 3D variant of the first item only. A parcel made of two connected
                    // lines therefore stores curveInfos[0].Curve3d or Curve2d, not the joined
                    // result.
                    var dimension = SelectDimension(curve);
                    var dimensionalCurve = dimension == Geometry.Contracts.DIMENSION.DIMENSION3D
                        ? curveInfos[0].Curve3d
                        : curveInfos[0].Curve2d;

                    var newPlanFeatures = new PlanFeatures(parcel.Name, dimensionalCurve);
                    newPlanFeatures.PlanFeatureIsRegisteredAsEssential = curveInfosAreRegisteredAsEssential;

                    // Every style entry named PLAN is merged into one parcel style, in list order.
                    // The entries named SD are merged the same way into featureStyle below. Both
                    // style objects are added even when no entry matched, in which case they are
                    // the new, empty styles created at the top of the loop.
                    var planFeatures = styles.Where(s => string.Equals(s.Name, LandXMLKeyWords.PLAN));
                    foreach ( var pf in planFeatures )
                    {
                        parcelStyle.MergeFeatureStyle(new FeatureStyle(pf));
                    }
                    newPlanFeatures.Add(parcelStyle);

                    var sdFeatures = styles.Where(s => string.Equals(s.Name, LandXMLKeyWords.SD));
                    foreach ( var sd in sdFeatures )
                    {
                        featureStyle.MergeFeatureStyle(new FeatureStyle(sd));
                    }
                    newPlanFeatures.Add(featureStyle);

                    newPlanFeatures.AddRange(parcel.Property?.Select(( p ) => new SimpleData(p.name, p.label, p.Value)));

                    // Both style objects are created fresh for each parcel and are cleared only
                    // after they have been attached to newPlanFeatures.
                    featureStyle.Clear();
                    parcelStyle.Clear();

                    // When Tag is null, the plan features built for this parcel are not stored
                    // anywhere.
                    Tag?.Add(newPlanFeatures);
                }
            }
        }
        /// <summary>
        /// Same steps as ReadFeature: the 2D or 3D curve is chosen by SelectDimension on the
        /// generic curve, and the style is attached only when non-null. In addition, the feature
        /// takes its Name from the plan feature's name attribute.
        /// </summary>
        protected override DomFeature ReadPlanFeature( LandXmlFileImport.CurveInfo curveInfo, PlanFeature planFeature,
            FeatureStyle style )
        {
            var curve = curveInfo.Curve;
            var dimension = SelectDimension(curve);
            var dimensionalCurve = dimension == Geometry.Contracts.DIMENSION.DIMENSION3D ? curveInfo.Curve3d : curveInfo.Curve2d;
            var feature = new DomFeature();

            feature.Name = planFeature.name;
            feature.Add(dimensionalCurve);
            if ( style != null )
            {
                feature.Add(style);
            }

            feature.AddRange(planFeature.Property?.Select(( p ) => new SimpleData(p.name, p.label, p.Value)));
            return feature;
        }

        /// <summary>
        /// Fills the road surfaces of the document's Road from cross-section text. Each cross
        /// section is matched to a road section by station, and each surface is matched by its road
        /// element name. All point texts of the surface are split into tokens, and the tokens are
        /// split into a horizontal list and a vertical list by their index. Each parsed pair is
        /// added as a point offset from the running totals of the earlier pairs. Without a Road in
        /// the document, nothing is read.
        /// </summary>
        private void ReadCrossSections( Document document, HexagonLandXMLAlignmentsAlignmentCrossSect[] crossSections )
        {
            Road road = (Road) document.Get<Road>();

            if ( null == road )
            {
                return;
            }

            foreach ( var hexagonCrossSection in crossSections )
            {
                // Compares DistanceAlong and sta with exact equality, so a cross section is used
                // only when its station is exactly that of an existing road section.
                var cs = road.FirstOrDefault(cs => cs.DistanceAlong == hexagonCrossSection.sta);

                if ( cs == null )
                {
                    continue;
                }

                var hexagonCrossSectSurfs = hexagonCrossSection.CrossSectSurf;
                if ( null == hexagonCrossSectSurfs )
                {
                    continue;
                }

                foreach ( var hexagonCrossSectSurf in hexagonCrossSectSurfs )
                {
                    // The name comparison is ordinal. A surface whose RoadElement is null has a
                    // null name, and string.Equals(null, null) is true, so it matches only a
                    // cross-section surface that also has a null name.
                    var surface = cs.FirstOrDefault(c => string.Equals(c.RoadElement?.Name, hexagonCrossSectSurf.name));

                    if ( null == surface || hexagonCrossSectSurf.Point == null )
                    {
                        continue;
                    }

                    var sb = new StringBuilder();

                    foreach ( var hexagonPoint in hexagonCrossSectSurf.Point )
                    {
                        if ( hexagonPoint.valueOf == null )
                        {
                            continue;
                        }

                        // A space follows each point's text so that the last token of one point
                        // and the first token of the next are not joined into one token.
                        sb.Append(hexagonPoint.valueOf);
                        sb.Append(" ");
                    }

                    // Newlines, spaces and commas all separate tokens, and empty entries are
                    // dropped. So "1.5,0.2\n2.5 0.3" gives four tokens. A surface whose points
                    // hold only separators yields no tokens and is skipped.
                    var values = sb.ToString().Split(new[] { '\n', ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);

                    if ( (values == null) || !values.Any() )
                    {
                        continue;
                    }

                    // Tokens whose index modulo SecondToLast is zero go to the horizontal list,
                    // and those whose remainder equals First go to the vertical list. Tokens with
                    // any other remainder are not used.
                    var horizontalDistances = values.Where((v, i) => (i % SecondToLast) == 0).ToArray();
                    var verticalDistances = values.Where((v, i) => (i % SecondToLast) == First).ToArray();
                    // x and y hold the running sums, truncated to int after each point. With
                    // horizontal values 1.5 and 2.5 and vertical values 0.2 and 0.3, the first
                    // point is (1.5, 0.2), after which x=1 and y=0. The second point is (3.5,
                    // 0.3), after which x=3 and y=0.
                    var x = 0;
                    var y = 0;

                    // Runs only up to the shorter list, so an unpaired trailing token is ignored.
                    // A pair where either value fails TryParse adds no point and leaves x and y
                    // unchanged.
                    for ( var i = 0; i < System.Math.Min(horizontalDistances.Length, verticalDistances.Length); ++i )
                    {
                        if ( TryParse(horizontalDistances[i], out var horizontalDistance) && TryParse(verticalDistances[i], out var verticalDistance) )
                        {
                            surface.Add(new Point(horizontalDistance + x, verticalDistance + y));
                            x = (int) (horizontalDistance + x);
                            y = (int) (verticalDistance + y);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Converts a value from the given unit with ToRawAngle. The road result builders below
        /// call it for stations, differences, offsets and coordinates, in each case with
        /// LinearUnit.
        /// </summary>
        private static double TryConvert( double o, AngularUnit fromUnit ) => o.ToRawAngle(fromUnit);

        protected override GNSSNetworkConnection CreateGnssNetworkConnection( ) => new();

        /// <summary>
        /// The elapsed time for stakeout is taken directly from the setup's stopTime, without any
        /// unit conversion.
        /// </summary>
        protected override double ToStakeoutApplicationElapsedTime( GPSSetup gpsSetup ) => gpsSetup.stopTime;
        /// <summary>
        /// The end of the time range is simply the setup's own DateTime.
        /// </summary>
        protected override DateTime ToEndOfTimeRange( ISetup gnssInstrumentSetupEntity ) => gnssInstrumentSetupEntity.DateTime;

        /// <summary>
        /// Ignores the alignment and returns a new FeatureStyle with no settings.
        /// </summary>
        protected override FeatureStyle ReadAlignmentInfo( Alrinor.Sprout.Data.LandXml.V12.Alignment alignment )
        {
            var featureStyle = new FeatureStyle();
            return featureStyle;
        }

        /// <summary>
        /// Casts the alignment directly to the schema's alignment class to read its name attribute.
        /// </summary>
        protected override string ReadCrossSectionName( Alrinor.Sprout.Data.LandXml.V12.Alignment alignment ) => ((HexagonLandXMLAlignmentsAlignment) alignment).name;

        /// <summary>
        /// Uses the target technical point of the level measurement as it is, without creating a
        /// new point.
        /// </summary>
        protected override
            ITechnicalPoint CreateTechnicalPoint( ILevelMeasurement levelMeasurement ) =>
            levelMeasurement.TargetTechnicalPoint();


        /// <summary>
        /// A target counts as valid only when the point exists and has a Position.
        /// </summary>
        protected override bool IsMeasurementTargetValid( ITechnicalPoint technicalPoint ) =>
            technicalPoint?.Position != null;
        /// <summary>
        /// Copy-constructs a TechnicalPoint from the given point and marks it as a control point.
        /// The same role is set on TPS targets that road survey results reference.
        /// </summary>
        protected override TechnicalPoint CreateTargetTechnicalPoint( ITechnicalPoint technicalPoint ) => new(technicalPoint)
        {
            PointRole = PointRole.ControlPoint
        };

        /// <summary>
        /// Each factory returns a new, empty result object. The survey and stakeout variants of a
        /// road result share one interface, so the base importer chooses the concrete class only by
        /// which of these it calls.
        /// </summary>
        protected override IRoadCrownSurveyResult CreateRoadCrownSurveyResultObject( ) => new RoadCrownSurveyResult();

        protected override IRoadCrownSurveyResult CreateRoadCrownStakeoutResultObject( ) => new RoadCrownStakeoutResult();

        protected override IRoadLayerSurveyResult CreateRoadLayerSurveyResultObject( ) => new RoadLayerSurveyResult();
        protected override IRoadLayerSurveyResult CreateRoadLayerStakeoutResultObject( ) => new RoadLayerStakeoutResult();

        protected override IRoadSlopmiviLorResult CreateRoadSlopmiviLorResultObject( ) => new RoadSlopmiviLorResult();

        protected override IRoadSlopmiviLorResult CreateRoadSlopeStakeoutResultObject( ) => new RoadSlopeStakeoutResult();

        protected override IRoadStringlinmiviLorResult CreateRoadStringlinmiviLorResultObject( ) => new RoadStringlinmiviLorResult();

        protected override IRoadStringlinmiviLorResult CreateRoadStringlineStakeoutResultObject( ) => new RoadStringlineStakeoutResult();

        protected override IRoadXSlopmiviLorResult CreateRoadXSlopmiviLorResultObject( ) => new RoadXSlopmiviLorResult();

        protected override IRoadXSlopmiviLorResult CreateRoadXSlopeStakeoutResultObject( ) => new RoadXSlopeStakeoutResult();

        protected override IRoadDTMSurveyResult CreateRoadDTMSurveyResultObject( ) => new RoadDTMSurveyResult();

        /// <summary>
        /// Returns null when the setup's instrument is not a TPSInstrumentSetup. The
        /// null-conditional operator covers only that cast; InstrumentInfo and PrismInfo are
        /// dereferenced directly.
        /// </summary>
        protected override int? ReadPrismTypeFromDefaultDevice( Setup setup )
        {
            return (setup.Instrument as TPSInstrumentSetup)?.InstrumentInfo.PrismInfo.PrismType;
        }

        /// <summary>
        /// Keeps the prisms in the instrument's prism dictionary whose PrismType equals the
        /// selected prism type, and returns the first of them, or null when none matches.
        /// </summary>
        protected override IPrism ReadDefinedPrismForSelectedPrismType( TPSInstrumentSetup tpsInstrumentSetup, List<Instrument> instruments )
        {
            Dictionary<string, IPrism> prisms = tpsInstrumentSetup.InstrumentInfo.PrismInfo.Prisms;

            // only one prism type exists in LandXml. There should always be only one entry in the prism dictionary because a dictionary key is unique anyway.
            var definedPrisms =
                from kv in prisms
                where kv.Value.PrismType == tpsInstrumentSetup.InstrumentInfo.PrismInfo.PrismType
                select kv.Value;
            return definedPrisms.FirstOrDefault();
        }

        /// <summary>
        /// Finds the first calibration entry whose TPSInstrumentInfo IsIdentical to the setup's
        /// instrument info. When none matches, FirstOrDefault yields a default key/value pair, and
        /// its Value is returned as the default of TPSInstrumentDetail.
        /// </summary>
        protected override LandXmlFileImport.TPSInstrumentDetail CorrespondingTpsInstrumentDetail( TPSInstrumentSetup tpsInstrumentSetup )
        {
            var m = _tpsCalibrations.FirstOrDefault( kv => kv.Value.TPSInstrumentInfo
                .IsIdentical(tpsInstrumentSetup.InstrumentInfo));
            return m.Value;
        }

        /// <summary>
        /// Packs the three adjustments into one vector: the horizontal angle adjustment goes in the
        /// first component, the vertical angle adjustment in the second and the distance adjustment
        /// in the third. Notes are copied when present. A camera calibration is attached only when
        /// the calibration's Item is a TPS image.
        /// </summary>
        protected override TPSCalibration CreateTpsCalibration( HexagonLandXMLSurveyTPSCalibration hexagonTpsCalibration )
        {
            var tpsCalibration = new TPSCalibration
            {
                Position = new Vector3d(hexagonTpsCalibration.horizontalAngleAdjustment.Value, hexagonTpsCalibration.verticalAngleAdjustment.Value, hexagonTpsCalibration.distanceAdjustment.Value)
            };

            if ( hexagonTpsCalibration.NOTES != null )
            {
                tpsCalibration.Notes = hexagonTpsCalibration.NOTES.Value;
            }

            var hexagonTpsImage = hexagonTpsCalibration.Item as HexagonLandXMLSurveyInstrumentSetupTPSImage;

            if ( null == hexagonTpsImage )
            {
                return tpsCalibration;
            }

            // Looks for the camera entry whose uniqueID equals the image's CameraCalib. If none
            // matches, CreateVideoCalibration receives null.
            var hexagonVideoCalibration = hexagonTpsCalibration.CameraInfo.FirstOrDefault(item => string.Equals(item.uniqueID, hexagonTpsImage.CameraCalib));
            tpsCalibration.CameraCalib = CreateVideoCalibration(hexagonVideoCalibration);
            return tpsCalibration;
        }

        /// <summary>
        /// Returns the calibration entry whose source element has the given instrumentDetailsID.
        /// Because First is used, an ID that no entry carries throws InvalidOperationException
        /// instead of returning a default pair.
        /// </summary>
        protected override KeyValuePair<string, LandXmlFileImport.TPSInstrumentDetail> GetRelatedTpsInstrumentDetails( string currentTpsInstrumentdetails )
        {
            var currentKeyValuePair = _tpsCalibrations.First(calibration =>
                ((HexagonLandXMLSurveyTPSCalibration) calibration.Value.Source).instrumentDetailsID.Equals(currentTpsInstrumentdetails));
            return currentKeyValuePair;
        }

        /// <summary>
        /// Sets the document's angular unit and coordinate system on the instrument detail before
        /// calling the base builder, so the base builder receives the detail already carrying them.
        /// </summary>
        protected override Dom.Gnss.GNSSInstrumentSetup CreateGnssInstrumentSetupEntity( Document doc, GNSSCollectionInfoProvider gnssCollectionInfoProvider, LandXmlFileImport.GNSSInstrumentDetail gnssInstrumentInfo, GNSSNetworkConnection networkConnection, GPSSetup gpsSetup )
        {
            gnssInstrumentInfo.AngularUnit = doc.AngularUnit;
            gnssInstrumentInfo.CoordinateSystem = doc.CoordinateSystem;

            var gnssInstrumentSetupEntity = base.CreateGnssInstrumentSetupEntity(doc, gnssCollectionInfoProvider, gnssInstrumentInfo, networkConnection, gpsSetup);
            return gnssInstrumentSetupEntity;
        }

        /// <summary>
        /// Builds a new extended tilt info that carries gpsPosition, merges the previous tilt
        /// info's metadata into it through IMetadataProvider, and passes that new object to the
        /// base method in place of the previous one.
        /// </summary>
        protected override IGNSSPositionTiltInfo CreatePositionTiltInfo( string poolingProtocol, LandXmlFileImport.ExtendedGNSSPositionTiltInfo previousPositionTiltInfo, string gpsEpochDateTime, GPSPosition gpsPosition )
        {
            var hexaPositionTiltInfo = new LandXmlFileImport.ExtendedGNSSPositionTiltInfo
            {
                HexagonLandXMLSurveyGPSSetupGPSPositionGPSPositionVelocity = gpsPosition
            };
            var iMetadataProvider = (hexaPositionTiltInfo as IMetadataProvider);
            iMetadataProvider.Merge(previousPositionTiltInfo);
            var positionTiltInfo = base.CreatePositionTiltInfo(poolingProtocol, hexaPositionTiltInfo, gpsEpochDateTime, gpsPosition);
            return positionTiltInfo;
        }

        /// <summary>
        /// The angularVelocity element is not consulted here; the value is converted from the
        /// importer's AngularUnit. The two velocity conversions below use the unit named on the
        /// element instead.
        /// </summary>
        protected override double ToAngularUnit( double o, HexagonLandXMLSurveyGPSSetupGPSPositionTiltInfoAngularVelocity angularVelocity ) =>
            o.ToRawAngle(AngularUnit);
        protected override double ToAngularVelocityUnit( double o, HexagonLandXMLSurveyGPSSetupGPSPositionTiltInfoAngularVelocity angularVelocity ) =>
          ToAngularVelocityUnit(o, angularVelocity.angularVelocityUnit);

        protected override double ToLinearVelocityUnit( double o, HexagonLandXMLSurveyGPSSetupGPSPositionGPSPositionVelocity gpsPositionVelocity ) =>
            ToLinearVelocityUnit(o, gpsPositionVelocity.linearVelocityUnit);

        /// <summary>
        /// A GNSS setup is a base when the RTK info's referenceRef equals the pntRef of the first
        /// GPSPosition in Items. If that pntRef is missing, or there is no such position,
        /// stationName is used for the comparison. Example: referenceRef "B1" with first position
        /// pntRef "B1" gives true. With no positions and stationName "B1", it also gives true. With
        /// no RTK info, referenceRef is null and the result is true only when the fallback is null
        /// too.
        /// </summary>
        protected override bool IsBase( GPSSetup gpsSetup )
        {
            var rtkInfo = ((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo) gpsSetup.Item);
            return String.Equals(
                rtkInfo?.referenceRef,
                gpsSetup.Items?.OfType<GPSPosition>().FirstOrDefault()?.pntRef ??
                gpsSetup.stationName);
        }

        /// <summary>
        /// Adds no behavior of its own and returns whatever the base setup builder produces.
        /// </summary>
        protected override ISetup CreateGNSSSetup( Document doc,
            GNSSNetworkConnection gnssNetworkConnection, GPSSetup setup )
        {
            var tmpSetup = base.CreateGNSSSetup(doc, gnssNetworkConnection, setup);
            return tmpSetup;
        }

        /// <summary>
        /// Clones a TPSSetup when the setup is one, otherwise a GNSSSetup. Any other setup type
        /// gives null.
        /// </summary>
        protected override ISetup CloneSetup( ISetup setup ) =>
            (ISetup) (setup as TPSSetup)?.Clone() ?? (setup as GNSSSetup)?.Clone();

        /// <summary>
        /// New images are created as the schema's TPS image class, so the ReadImageName overloads
        /// below can cast them back to that class.
        /// </summary>
        protected override Image CreateImage( ) => new HexagonLandXMLSurveyInstrumentSetupTPSImage();
        /// <summary>
        /// The name match is ordinal and case-sensitive.
        /// </summary>
        protected override bool HasSameImageName( Image image, string imageName ) =>
            string.Equals(image.Name, imageName);

        /// <summary>
        /// Each ReadImageName overload casts its argument directly to the matching schema element
        /// class and reads a different attribute: sketch for TPS images, rectifiedImage for GNSS
        /// observations and level back sights, originalImage for rectified image measurements and
        /// fileSketch for level readings.
        /// </summary>
        protected override string ReadImageName( TPSImageInstrument tpsImageInstrument ) => ((HexagonLandXMLSurveyInstrumentSetupTPSImage) tpsImageInstrument).sketch;

        protected override string ReadImageName( GNSSObservation observation ) => ((HexagonLandXMLSurveyGPSSetupGPSPositionGPSPositionImage) observation).rectifiedImage;

        protected override string ReadImageName( ImageMeasurementProvider measurementProvider ) => ((HexagonLandXMLSurveyGPSRectifiedImageMeasurement) measurementProvider).originalImage;

        protected override string ReadImageName( Level.LevelObservation observation ) => ((HexagonLandXMLSurveyLevelSetupLevelPointObservationReading) observation).fileSketch;

        protected override string ReadImageName( Station station ) => ((HexagonLandXMLSurveyLevelSetupLevelPointBackSight) station).rectifiedImage;

        /// <summary>
        /// Returns 3 only for a TPS image whose ProjectionDimension is 0. A nonzero value gives 2,
        /// and so does an object that is not a TPS image, because the lifted comparison of null
        /// with 0 is true. Examples: ProjectionDimension 0 gives 3, 5 gives 2, and a different
        /// image type gives 2.
        /// </summary>
        protected override int ToProjectionDimension( object image )
        {
            var hexagonLandXmlSurveyImage = image as HexagonLandXMLSurveyInstrumentSetupTPSImage;
            return hexagonLandXmlSurveyImage?.ProjectionDimension != 0 ? 2 : 3;
        }

        /// <summary>
        /// Builds one TPS traverse application from a key and its traverse result element. It
        /// collects the level measurements from both the imported and the source-system lists,
        /// keeps those whose Source is a traverse with the same TravID, and records them in a
        /// Computed block stamped with Date. The application takes the key as its id, and it is
        /// also registered in _importedTpsTraverseApplications.
        /// </summary>
        private TPSTraverseApplication CreateTpsTraverseApplication( KeyValuePair<string, object> hexagonTraverseResults )
        {
            var hexaTraverseApp = (hexagonTraverseResults.Value as HexagonLandXMLApplicationResultsApplicationTraverse);

            List<ILevelMeasurement> levelMeasurements = new List<ILevelMeasurement>();
            Computed levelMeasMetadata = new Computed { Date = Date };
            levelMeasurements.AddRange(_importedMeasurements.Where(m => m is ILevelMeasurement).Cast<ILevelMeasurement>());
            levelMeasurements.AddRange(_sourceSystemMeasurements.Where(m => m is ILevelMeasurement).Cast<ILevelMeasurement>());
            // The comparison with true drops measurements whose Source is not a traverse element,
            // because the null-conditional chain yields null for them.
            var levelMeasurementsOfHexaTraverse = levelMeasurements.Where(m => (m.Source as HexagonLandXMLApplicationResultsApplicationTraverse)?.TravID.Equals(hexaTraverseApp.TravID) == true);
            foreach ( var levelMeasurement in levelMeasurementsOfHexaTraverse )
            {
                // Source is set to null only while the measurement is added to the Computed
                // metadata, and the original reference is put back right afterwards.
                var source = levelMeasurement.Source;
                levelMeasurement.Source = null;
                levelMeasMetadata.Add(levelMeasurement);
                levelMeasurement.Source = source;
            }

            string id = hexagonTraverseResults.Key;
            // The display name is the traverse element's ToString result.
            string name = (hexagonTraverseResults.Value as HexagonLandXMLApplicationResultsApplicationTraverse).ToString();
            var traverse = new TPSTraverseApplication(id) { Name = name, Computed = levelMeasMetadata };
            _importedTpsTraverseApplications.Add(traverse);
            return traverse;
        }

        /// <summary>
        /// Builds a crown survey result from a one-point result element. The measured northing,
        /// easting and elevation become ResultPoint, and the design values become SourcePoint. Both
        /// points get new GUID ids and use the mapping reference frame. crowningClass is parsed
        /// with Int32.Parse using the current culture, so a non-integer text throws
        /// FormatException. Residual comes from diff, and a best-fit line is added only when the
        /// element has one.
        /// </summary>
        private IRoadCrownSurveyResult CreateRoadCrownSurveyResult( KeyValuePair<string, object> roadSurveyResult,
            Dictionary<string, List<IMeasurement>> measurementsPerGuid )
        {
            // Stays null when pntRef is absent or not found in ReferencedMeasurements, and then
            // TargetTechnicalPoint below is null too. A TPS setup observation that is found has
            // its target point marked as a control point.
            IMeasurement measurement = null;
            var hexagonRoadSurveyResult = (roadSurveyResult.Value as HexagonLandXMLApplicationResultsApplicationRoadSurveyResult1Point);
            if ( hexagonRoadSurveyResult.pntRef != null && ReferencedMeasurements.TryGetValue(hexagonRoadSurveyResult.pntRef, out measurement) )
            {
                if ( measurement is TPSSetupObservation tpsSetupObservation )
                {
                    ((TechnicalPoint) (tpsSetupObservation.TargetTechnicalPoint())).PointRole = PointRole.ControlPoint;
                }
            }

            // sta and diff are converted with LinearUnit just like the coordinates.
            var observedTapeLength = TryConvert(hexagonRoadSurveyResult.sta, LinearUnit);
            var residual = TryConvert(hexagonRoadSurveyResult.diff, LinearUnit);

            var resultPoint = TryConvert(new TPSTechnicalPoint
            {
                PointId = Guid.NewGuid().ToString(),
                Model = new TechnicalPointModel(new Position(
                TryConvert(hexagonRoadSurveyResult.northing.Value, LinearUnit),
                TryConvert(hexagonRoadSurveyResult.easting.Value, LinearUnit),
                TryConvert(hexagonRoadSurveyResult.elevation, LinearUnit)), ReferenceFrame.Mapping)
            });

            var sourcePoint = TryConvert(new TPSTechnicalPoint
            {
                PointId = Guid.NewGuid().ToString(),
                Model = new TechnicalPointModel(new Position(
                TryConvert(hexagonRoadSurveyResult.designNorthing, LinearUnit),
                TryConvert(hexagonRoadSurveyResult.designEasting, LinearUnit),
                TryConvert(hexagonRoadSurveyResult.designElev, LinearUnit)), ReferenceFrame.Mapping)
            });

            IRoadCrownSurveyResult result = new RoadCrownSurveyResult
            {
                Crowningclass = Int32.Parse(hexagonRoadSurveyResult.crowningClass),
                ObservedTapeLength = observedTapeLength,
                SourcePoint = sourcePoint,
                ResultPoint = resultPoint,
                TargetTechnicalPoint = (ITechnicalPoint) measurement?.TargetTechnicalPoint(),
                ApplicationCaption = hexagonRoadSurveyResult.@string,
                RoadSurveyType = hexagonRoadSurveyResult.surveyType,
                RootLength = TryConvert(hexagonRoadSurveyResult.rootL, LinearUnit),
                RootR = TryConvert(hexagonRoadSurveyResult.rootR, LinearUnit),
                // a deep Clone clones too much
                Config = roadSurveyResult.Value
            };

            result.Residual = residual;

            if ( hexagonRoadSurveyResult.bestFitLine != null )
            {
                result.BestFitLine = ExportImportHelper.BestfitLine(hexagonRoadSurveyResult.bestFitLine.roll, AngularUnit);
            }

            return result;
        }

        /// <summary>
        /// Builds a layer survey result from a two-point result element. layerThickness and
        /// caliperTolerance are parsed with the invariant culture, so "0.15" reads as 0.15 whatever
        /// the machine's locale, and then converted with LinearUnit. The rolled length comes from
        /// multiplyListOfDistances over rollPoints. LayerSurveyMode is always set to 1. No residual
        /// is set, because the two-point element supplies no sta or diff here.
        /// </summary>
        private IRoadLayerSurveyResult CreateRoadLayerSurveyResult( KeyValuePair<string, object> roadSurveyResult,
            Dictionary<string, List<IMeasurement>> measurementsPerGuid )
        {
            IMeasurement measurement = null;
            var hexagonRoadSurveyResult = (roadSurveyResult.Value as HexagonLandXMLApplicationResultsApplicationRoadSurveyResult2Points);
            if ( hexagonRoadSurveyResult.pntRef != null && ReferencedMeasurements.TryGetValue(hexagonRoadSurveyResult.pntRef, out measurement) )
            {
                if ( measurement is TPSSetupObservation tpsSetupObservation )
                {
                    ((TechnicalPoint) (tpsSetupObservation.TargetTechnicalPoint())).PointRole = PointRole.ControlPoint;
                }
            }

            var resultPoint = TryConvert(new TPSTechnicalPoint
            {
                PointId = Guid.NewGuid().ToString(),
                Model = new TechnicalPointModel(new Position(
                TryConvert(hexagonRoadSurveyResult.northing.Value, LinearUnit),
                TryConvert(hexagonRoadSurveyResult.easting.Value, LinearUnit),
                TryConvert(hexagonRoadSurveyResult.elevation, LinearUnit)), ReferenceFrame.Mapping)
            });

            var sourcePoint = TryConvert(new TPSTechnicalPoint
            {
                PointId = Guid.NewGuid().ToString(),
                Model = new TechnicalPointModel(new Position(
                TryConvert(hexagonRoadSurveyResult.designNorthing, LinearUnit),
                TryConvert(hexagonRoadSurveyResult.designEasting, LinearUnit),
                TryConvert(hexagonRoadSurveyResult.designElev, LinearUnit)), ReferenceFrame.Mapping)
            });

            // layerIndex and lapCount are parsed with int.Parse using the current culture, so a
            // non-integer text throws FormatException.
            IRoadLayerSurveyResult result = new RoadLayerSurveyResult
            {
                LayerRolledThickness = TryConvert(double.Parse(hexagonRoadSurveyResult.layerThickness, CultureInfo.InvariantCulture), LinearUnit),
                LayerRolledLength = ExportImportHelper.multiplyListOfDistances(hexagonRoadSurveyResult.rollPoints),
                LeftDistance = TryConvert(hexagonRoadSurveyResult.distL, LinearUnit),
                RightDistance = TryConvert(hexagonRoadSurveyResult.distR, LinearUnit),
                LayerIndex = int.Parse(hexagonRoadSurveyResult.layerIndex),
                LayerSurveyMode = 1,
                Rolls = int.Parse(hexagonRoadSurveyResult.lapCount),
                SourcePoint = sourcePoint,
                ResultPoint = resultPoint,
                TargetTechnicalPoint = (ITechnicalPoint) measurement?.TargetTechnicalPoint(),
                ApplicationCaption = hexagonRoadSurveyResult.@string,
                RoadSurveyType = hexagonRoadSurveyResult.surveyType,
                // a deep Clone clones too much
                Config = roadSurveyResult.Value,
                CaliperTolerance = TryConvert(double.Parse(hexagonRoadSurveyResult.caliperTolerance, CultureInfo.InvariantCulture), LinearUnit)
            };

            if ( hexagonRoadSurveyResult.bestFitLine != null )
            {
                result.BestFitLine = ExportImportHelper.BestfitLine(hexagonRoadSurveyResult.bestFitLine.roll, AngularUnit);
            }

            return result;
        }

        /// <summary>
        /// Builds a slope result from a one-point element. Coordinates, station, residual and root
        /// values are handled as in the crown result. sPercent is parsed with the invariant culture
        /// and stored as it is, without any LinearUnit conversion.
        /// </summary>
        private IRoadSlopmiviLorResult CreateRoadSlopmiviLorResult( KeyValuePair<string, object> roadSurveyResult,
            Dictionary<string, List<IMeasurement>> measurementsPerGuid )
        {
            IMeasurement measurement = null;
            var hexagonRoadSurveyResult = (roadSurveyResult.Value as HexagonLandXMLApplicationResultsApplicationRoadSurveyResult1Point);
            if ( hexagonRoadSurveyResult.pntRef != null && ReferencedMeasurements.TryGetValue(hexagonRoadSurveyResult.pntRef, out measurement) )
            {
                if ( measurement is TPSSetupObservation tpsSetupObservation )
                {
                    ((TechnicalPoint) (tpsSetupObservation.TargetTechnicalPoint())).PointRole = PointRole.ControlPoint;
                }
            }

            var observedTapeLength = TryConvert(hexagonRoadSurveyResult.sta, LinearUnit);
            var residual = TryConvert(hexagonRoadSurveyResult.diff, LinearUnit);
            var resultPoint = TryConvert(new TPSTechnicalPoint
            {
                PointId = Guid.NewGuid().ToString(),
                Model = new TechnicalPointModel(new Position(
                TryConvert(hexagonRoadSurveyResult.northing.Value, LinearUnit),
                TryConvert(hexagonRoadSurveyResult.easting.Value, LinearUnit),
                TryConvert(hexagonRoadSurveyResult.elevation, LinearUnit)), ReferenceFrame.Mapping)
            });

            var sourcePoint = TryConvert(new TPSTechnicalPoint
            {
                PointId = Guid.NewGuid().ToString(),
                Model = new TechnicalPointModel(new Position(
                TryConvert(hexagonRoadSurveyResult.designNorthing, LinearUnit),
                TryConvert(hexagonRoadSurveyResult.designEasting, LinearUnit),
                TryConvert(hexagonRoadSurveyResult.designElev, LinearUnit)), ReferenceFrame.Mapping)
            });

            IRoadSlopmiviLorResult result = new RoadSlopmiviLorResult
            {
                SlopePercent = double.Parse(hexagonRoadSurveyResult.sPercent, CultureInfo.InvariantCulture),
                ObservedTapeLength = observedTapeLength,
                SourcePoint = sourcePoint,
                ResultPoint = resultPoint,
                TargetTechnicalPoint = (ITechnicalPoint) measurement?.TargetTechnicalPoint(),
                ApplicationCaption = hexagonRoadSurveyResult.@string,
                RoadSurveyType = hexagonRoadSurveyResult.surveyType,
                RootR = TryConvert(hexagonRoadSurveyResult.rootR, LinearUnit),
                RootLength = TryConvert(hexagonRoadSurveyResult.rootL, LinearUnit),
                Config = roadSurveyResult.Value
            };

            result.Residual = residual;

            if ( hexagonRoadSurveyResult.bestFitLine != null )
            {
                result.BestFitLine = ExportImportHelper.BestfitLine(hexagonRoadSurveyResult.bestFitLine.roll, AngularUnit);
            }

            return result;
        }

        /// <summary>
        /// Builds a stringline result in the same way as the slope result, without a slope value.
        /// Station, residual, root values and the best-fit line are taken from the one-point
        /// element.
        /// </summary>
        private IRoadStringlinmiviLorResult CreateRoadStringlinmiviLorResult( KeyValuePair<string, object> roadSurveyResult,
            Dictionary<string, List<IMeasurement>> measurementsPerGuid )
        {
            IMeasurement measurement = null;
            var hexagonRoadSurveyResult = (roadSurveyResult.Value as HexagonLandXMLApplicationResultsApplicationRoadSurveyResult1Point);
            if ( hexagonRoadSurveyResult.pntRef != null && ReferencedMeasurements.TryGetValue(hexagonRoadSurveyResult.pntRef, out measurement) )
            {
                if ( measurement is TPSSetupObservation tpsSetupObservation )
                {
                    ((TechnicalPoint) (tpsSetupObservation.TargetTechnicalPoint())).PointRole = PointRole.ControlPoint;
                }
            }

            var observedTapeLength = TryConvert(hexagonRoadSurveyResult.sta, LinearUnit);
            var residual = TryConvert(hexagonRoadSurveyResult.diff, LinearUnit);
            var resultPoint = TryConvert(new TPSTechnicalPoint
            {
                PointId = Guid.NewGuid().ToString(),
                Model = new TechnicalPointModel(new Position(
                TryConvert(hexagonRoadSurveyResult.northing.Value, LinearUnit),
                TryConvert(hexagonRoadSurveyResult.easting.Value, LinearUnit),
                TryConvert(hexagonRoadSurveyResult.elevation, LinearUnit)), ReferenceFrame.Mapping)
            });

            var sourcePoint = TryConvert(new TPSTechnicalPoint
            {
                PointId = Guid.NewGuid().ToString(),
                Model = new TechnicalPointModel(new Position(
                TryConvert(hexagonRoadSurveyResult.designNorthing, LinearUnit),
                TryConvert(hexagonRoadSurveyResult.designEasting, LinearUnit),
                TryConvert(hexagonRoadSurveyResult.designElev, LinearUnit)), ReferenceFrame.Mapping)
            });

            IRoadStringlinmiviLorResult result = new RoadStringlinmiviLorResult
            {
                ObservedTapeLength = observedTapeLength,
                SourcePoint = sourcePoint,
                ResultPoint = resultPoint,
                TargetTechnicalPoint = (ITechnicalPoint) measurement?.TargetTechnicalPoint(),
                ApplicationCaption = hexagonRoadSurveyResult.@string,
                RoadSurveyType = hexagonRoadSurveyResult.surveyType,
                RootR = TryConvert(hexagonRoadSurveyResult.rootR, LinearUnit),
                RootLength = TryConvert(hexagonRoadSurveyResult.rootL, LinearUnit),
                Config = roadSurveyResult.Value
            };

            result.Residual = residual;

            if ( hexagonRoadSurveyResult.bestFitLine != null )
            {
                result.BestFitLine = ExportImportHelper.BestfitLine(hexagonRoadSurveyResult.bestFitLine.roll, AngularUnit);
            }

            return result;
        }

        /// <summary>
        /// Builds a cross-slope result from a two-point element. lPercent is parsed with the
        /// invariant culture and stored unconverted as CrossSlope, while distL and distR are
        /// converted with LinearUnit. No tape length or residual is set.
        /// </summary>
        private IRoadXSlopmiviLorResult CreateRoadXSlopmiviLorResult( KeyValuePair<string, object> roadSurveyResult,
            Dictionary<string, List<IMeasurement>> measurementsPerGuid )
        {
            IMeasurement measurement = null;
            var hexagonRoadSurveyResult = (roadSurveyResult.Value as HexagonLandXMLApplicationResultsApplicationRoadSurveyResult2Points);
            if ( hexagonRoadSurveyResult.pntRef != null && ReferencedMeasurements.TryGetValue(hexagonRoadSurveyResult.pntRef, out measurement) )
            {
                if ( measurement is TPSSetupObservation tpsSetupObservation )
                {
                    ((TechnicalPoint) (tpsSetupObservation.TargetTechnicalPoint())).PointRole = PointRole.ControlPoint;
                }
            }

            var resultPoint = TryConvert(new TPSTechnicalPoint
            {
                PointId = Guid.NewGuid().ToString(),
                Model = new TechnicalPointModel(new Position(
                TryConvert(hexagonRoadSurveyResult.northing.Value, LinearUnit),
                TryConvert(hexagonRoadSurveyResult.easting.Value, LinearUnit),
                TryConvert(hexagonRoadSurveyResult.elevation, LinearUnit)), ReferenceFrame.Mapping)
            });

            var sourcePoint = TryConvert(new TPSTechnicalPoint
            {
                PointId = Guid.NewGuid().ToString(),
                Model = new TechnicalPointModel(new Position(
                TryConvert(hexagonRoadSurveyResult.designNorthing, LinearUnit),
                TryConvert(hexagonRoadSurveyResult.designEasting, LinearUnit),
                TryConvert(hexagonRoadSurveyResult.designElev, LinearUnit)), ReferenceFrame.Mapping)
            });

            IRoadXSlopmiviLorResult result = new RoadXSlopmiviLorResult
            {
                CrossSlope = double.Parse(hexagonRoadSurveyResult.lPercent, CultureInfo.InvariantCulture),
                DistanceLeft = TryConvert(hexagonRoadSurveyResult.distL, LinearUnit),
                DistanceRight = TryConvert(hexagonRoadSurveyResult.distR, LinearUnit),
                SourcePoint = sourcePoint,
                ResultPoint = resultPoint,
                TargetTechnicalPoint = (ITechnicalPoint) measurement?.TargetTechnicalPoint(),
                ApplicationCaption = hexagonRoadSurveyResult.@string,
                RoadSurveyType = hexagonRoadSurveyResult.surveyType,
                // a deep Clone clones too much
                Config = roadSurveyResult.Value
            };

            if ( hexagonRoadSurveyResult.bestFitLine != null )
            {
                result.BestFitLine = ExportImportHelper.BestfitLine(hexagonRoadSurveyResult.bestFitLine.roll, AngularUnit);
            }

            return result;
        }

        /// <summary>
        /// Builds a DTM survey result with only the shared members: coordinates, station, residual,
        /// caption, survey type and the raw element as Config. It has no root values, and no
        /// best-fit line is read even when the element has one.
        /// </summary>
        private IRoadDTMSurveyResult CreateRoadDTMSurveyResult( KeyValuePair<string, object> roadSurveyResult,
            Dictionary<string, List<IMeasurement>> measurementsPerGuid )
        {
            IMeasurement measurement = null;
            var hexagonRoadSurveyResult = (roadSurveyResult.Value as HexagonLandXMLApplicationResultsApplicationRoadSurveyResult1Point);
            if ( hexagonRoadSurveyResult.pntRef != null && ReferencedMeasurements.TryGetValue(hexagonRoadSurveyResult.pntRef, out measurement) )
            {
                if ( measurement is TPSSetupObservation tpsSetupObservation )
                {
                    ((TechnicalPoint) (tpsSetupObservation.TargetTechnicalPoint())).PointRole = PointRole.ControlPoint;
                }
            }

            var observedTapeLength = TryConvert(hexagonRoadSurveyResult.sta, LinearUnit);
            var residual = TryConvert(hexagonRoadSurveyResult.diff, LinearUnit);
            var resultPoint = TryConvert(new TPSTechnicalPoint
            {
                PointId = Guid.NewGuid().ToString(),
                Model = new TechnicalPointModel(new Position(
                TryConvert(hexagonRoadSurveyResult.northing.Value, LinearUnit),
                TryConvert(hexagonRoadSurveyResult.easting.Value, LinearUnit),
                TryConvert(hexagonRoadSurveyResult.elevation, LinearUnit)), ReferenceFrame.Mapping)
            });

            var sourcePoint = TryConvert(new TPSTechnicalPoint
            {
                PointId = Guid.NewGuid().ToString(),
                Model = new TechnicalPointModel(new Position(
                TryConvert(hexagonRoadSurveyResult.designNorthing, LinearUnit),
                TryConvert(hexagonRoadSurveyResult.designEasting, LinearUnit),
                TryConvert(hexagonRoadSurveyResult.designElev, LinearUnit)), ReferenceFrame.Mapping)
            });

            IRoadDTMSurveyResult result = new RoadDTMSurveyResult
            {
                ObservedTapeLength = observedTapeLength,
                SourcePoint = sourcePoint,
                ResultPoint = resultPoint,
                TargetTechnicalPoint = (ITechnicalPoint) measurement?.TargetTechnicalPoint(),
                ApplicationCaption = hexagonRoadSurveyResult.@string,
                RoadSurveyType = hexagonRoadSurveyResult.surveyType,
                Config = roadSurveyResult.Value
            };

            result.Residual = residual;

            return result;
        }
    }
}
