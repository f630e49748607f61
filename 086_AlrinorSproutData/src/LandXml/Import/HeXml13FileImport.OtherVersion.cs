/*
 * Maps Hexagon LandXML 1.3 application data (reference-line applications, road-runner stakeout
 * results and TPS traverses) into the Sprout DOM application model. Each Import overload reads one
 * generated XML type and either fills a DOM object it is given or builds a new one, passing nested
 * elements to further overloads. Two shared services link everything: mCorrelationsService maps
 * XML uniqueIDs to DOM objects so that later references can be resolved, and
 * mApplicationCollection stores finished applications and associates their ids with source
 * uniqueIDs. Optional XML values are copied only when their Specified flag is set, so unset DOM
 * properties keep their defaults.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Math.Units;
using NLog;
using HeXml13 = Alrinor.Sprout.Data.LandXml.HeXml.V13;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Geomatics.Tps;
    
    internal sealed partial class HeXml13FileImport : LandXml12FileImport
    {
        /// <summary>
        /// Builds a reference-line application under the caller-supplied nodeGuid. It is linked to
        /// the source uniqueID only after every line has been imported.
        /// </summary>
        private void Import(HeXml13.ReferenceLineApplication source, Guid nodeGuid)
        {
            var application = new ApplicationNode();
            // Fills the shared application fields through another overload before any results are
            // attached.
            this.Import(source, application);

            foreach (var referenceLine in source.ReferenceLine)
            {
                // Each reference line gets its own result. The result is registered under the
                // line's uniqueID before being filled, so any lookup by that id returns this same
                // instance.
                var desiredResult = new ReferenceLinmiviLorResult();
                this.mCorrelationsService.Register(referenceLine.uniqueID, desiredResult);

                Import(referenceLine, desiredResult);
                // Results are keyed by a fresh Guid, not by the XML id. The XML id is reachable
                // only through the correlation service.
                application.ApplicationResults.Add(Guid.NewGuid(), desiredResult);
            }

            this.mApplicationCollection.Applications.Add(nodeGuid, application);
            this.mApplicationCollection.Associate(nodeGuid, source.uniqueID);
        }
        
        /// <summary>
        /// Copies design values shared by reference-line records. A horizontal hinge takes
        /// precedence: when both hinge flags are set, only HorizontalOffsetHinge is assigned and
        /// VerticalOffsetHinge is left untouched.
        /// </summary>
        private static void Import(HeXml13.RefLineCommon self, ReferenceLinmiviLorResult other)
        {
            if (self.RefLineDesignHingeHorSpecified)
                other.HorizontalOffsetHinge = self.RefLineDesignHingeHor;
            else if (self.RefLineDesignHingeVertSpecified)
                other.VerticalOffsetHinge = self.RefLineDesignHingeVert;

            if (self.RefLineMeasStkDistStartSpecified)
                 other.HorizontalDistanceEndPoint = self.RefLineMeasStkDistEnd;

            if (self.RefLineDesignSlopeRatioSpecified)
                other.SlopeRatioDesign = self.RefLineDesignSlopeRatio;
        }
        
        /// <summary>
        /// Adds a road-runner result to the metadata of an existing node. The node's Id, not a new
        /// Guid, is associated with the road's uniqueID.
        /// </summary>
        private void Import(HeXml13.HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad self, ApplicationResultNode other)
        {
            var roadRunnerResult = new RoadRunnerApplicationResult();
            this.mApplicationCollection.Associate(other.Id, self.uniqueID);

            roadRunnerResult.TotalStations = self.TopoPointCount;
            roadRunnerResult.FileName = self.FileName;

            this.Import(self.HexagonLandXMLApplicationResultsApplicationRoadRunnerRoadRunnerResults, roadRunnerResult);
            other.MetaData.Add(Guid.NewGuid(), roadRunnerResult);
        }
        
        /// <summary>
        /// Converts each road-runner measurement into a RoadRunnerMeasurement and appends it, in
        /// document order, to the application result's StakeoutResults.
        /// </summary>
        private void Import(
            IList<HeXml13.HexagonRoadRunnerType> results,
            RoadRunnerApplicationResult other)
        {
            foreach (var measurement in results)
            {
                var commonItems = measurement.HexagonLandXMLApplicationResultsApplicationRoadRunnerRoadRunnerResultRoadRunnerCommonItem;
                // Picks the concrete result type from the item kinds. A road-location item wins,
                // then a reference-line item, otherwise a plain SurveyResult. For example, items
                // of kinds [RefLine] give a ReferenceLinmiviLorResult, and [other] gives a
                // SurveyResult.
                SurveyResult desiredResult = commonItems.Any(i => i is HeXml13.HexagonRoadRunnerLocationType) ? (SurveyResult)new RoadSurveyResult()
                    : commonItems.Any(i => i is HeXml13.HexagonRefLineType) ? (SurveyResult)new ReferenceLinmiviLorResult() : new SurveyResult();
                // The first common item seeds the base survey fields. The list must hold at least
                // one item, because indexing [0] fails on an empty list.
                this.Import(measurement.HexagonLandXMLApplicationResultsApplicationRoadRunnerRoadRunnerResultRoadRunnerCommonItem[0], desiredResult);
                this.mCorrelationsService.Register(measurement.uniqueID, desiredResult);

                // Each item adds its type-specific fields. The casts match the type chosen above
                // when the items are all of one specific kind.
                foreach (var item in measurement.HexagonLandXMLApplicationResultsApplicationRoadRunnerRoadRunnerResultRoadRunnerCommonItem)
                {
                    var roadSurveyResult = item as HeXml13.HexagonRoadRunnerLocationType;   
                    var referenceLineResult = item as HeXml13.HexagonRefLineType;

                    if (roadSurveyResult != null)
                        this.Import(roadSurveyResult, (RoadSurveyResult)desiredResult);
                    
                    if (referenceLineResult != null)
                        this.Import(referenceLineResult, (ReferenceLinmiviLorResult)desiredResult);
                }
                
                var rrMeasurement = new RoadRunnerMeasurement();
                // Id is set after registration, so the correlation service holds the object whose
                // Id becomes the measurement's uniqueID.
                desiredResult.Id = measurement.uniqueID;
                rrMeasurement.SurveyResult = desiredResult;

                // Another overload maps the finished survey result onto the measurement before the
                // measurement is stored.
                this.Import(desiredResult, rrMeasurement);
                
                other.StakeoutResults.Add(rrMeasurement);
            }
        }
        
        /// <summary>
        /// Fills the road-location fields. The nested common item is imported first, so the base
        /// fields are in place before the road values below are added.
        /// </summary>
        private void Import(HeXml13.HexagonRoadRunnerLocationType self, RoadSurveyResult other)
        {
            this.Import(self.HexagonLandXMLApplicationResultsApplicationRoadRunnerRoadRunnerResultRoadRunnerCommonItem[0], other);
            
            // The design position is built in the local grid from easting, northing, orthometric
            // height and ellipsoidal height, but only the easting flag is checked.
            if (self.RRDesignPointEastingSpecified)
                other.DesignPosition = (Position3D)this.Import(new Position(CoordinateReferenceSystem.LocalGrid, self.RRDesignPointEasting, self.RRDesignPointNorthing, self.RRDesignPointOrthoHeight, self.RRDesignPointEllHeight));

            if (self.RoadDirectionToPoint != null)
                other.Azimuth = self.RoadDirectionToPoint.ToDirection();

            if (self.RoadDistanceToPoint != null)
                other.Distance = self.RoadDistanceToPoint.ToDistance();

            // The technical point is resolved in two steps through other Import overloads from the
            // first angle-correction entry's target reference. There is no Specified check here,
            // so at least one entry must exist.
            other.TechnicalPoint = (TechnicalPoint)this.Import(this.Import(self.TPSDetAngleCorrType[0].TargetTechnicalPointRef));
            
            // The centreline grade is read as a ratio. For example, 0.02 becomes a slope of 0.02
            // in SlopeUnit.Ratio.
            if (self.RRCentreLineGradeSpecified)
                other.CenterlineGrade = ((double)self.RRCentreLineGrade).ToSlope(SlopeUnit.Ratio);
            if (self.RRCentreLineHeightSpecified)
                other.CenterlineHeight = (double)self.RRCentreLineHeight;
            if (self.RROffsetCentreLineSpecified)
                other.CenterlineOffset = (double)self.RROffsetCentreLine;
            if (self.RRCentreLineRadiusSpecified)
                other.CenterlineRadius = (double)self.RRCentreLineRadius;
            if (self.RRCentreLineTangentSpecified)
                other.CenterlineTangent = (double)self.RRCentreLineTangent;
            if (self.RRCentreLineTypeSpecified)
                other.CenterlineType = ToSegmentKind((string)self.RRCentreLineType);
            if (self.RRCurrentChainageSpecified)
                other.CurrentChainage = (double)self.RRCurrentChainage;
            if (self.RRCurrentDesignNorthSpecified)
                other.DefinedChainage = (double)self.RRCurrentDesignNorth;
            if (self.RRCurrentDesignHeightSpecified)
                other.DefinedHeight = (string)self.RRCurrentDesignHeight;

            // These vertical-alignment values, and the offset values further down, are copied
            // without any presence check.
            other.HeightAtEndOfVerticalAlignment = self.RoadVerticalAlignmentSquareOffset;
            other.LengthOfVerticalAlignment = self.RoadLengthVerticalAlignment;

            if (self.RRHeightDiffCentreLineSpecified)
                other.DeltaHeightCenterline = (double)self.RRHeightDiffCentreLine;
            if (self.RRNearestTangentPointSpecified)
                other.DeltaChainageToHorizontalTangentPoint = (double)self.RRNearestTangentPoint;
            if (self.RoadNearestVerticalTangentPoint != null)
                other.DeltaChainageToVerticalTangentPoint = (string)self.RoadNearestVerticalTangentPoint;

            other.PerpendicularSlopeDistance = self.RoadSquareSlopeDist;
            other.HorizontalOffsetReferenceFeature = self.RoadSquareOffsetRefFeature;
            other.VerticalOffsetReferenceFeature = self.RoadSquareOffsetRefFeatureVert;

            if (self.RoadActualAngletoAlignmentSpecified)
                other.ActualOffsetAngletoAlignment = self.RoadActualAngletoAlignment;
            if (self.RoadDefinedAngleToAlignmentSpecified)
                other.DefinedOffsetAngletoAlignment = self.RoadDefinedAngleToAlignment;
            if (self.RROffsetDirectionMethodSpecified)
                other.OffsetDirection = OffsetDirection.Get((string)self.RROffsetDirectionMethod);
        }
        
        /// <summary>
        /// Fills reference-line stakeout fields after importing the nested common item.
        /// FeatureTypeName comes from the layer name, unconditionally.
        /// </summary>
        private void Import(HeXml13.HexagonRefLineType self, ReferenceLinmiviLorResult other)
        {
            Import(self.HexagonLandXMLApplicationResultsApplicationRoadRunnerRoadRunnerResultRoadRunnerCommonItem[0], other);
            
            if (self.RefLineChainageSpecified)
                other.Chainage = self.RefLineChainage;
            if (self.RefLineHeightOffsetSpecified)
                other.HeightOffset = (double)self.RefLineHeightOffset;
            if (self.RefLineOffsetSpecified)
                other.HorizontalOffset = (double)self.RefLineOffset;

            other.FeatureTypeName = self.RRLayerName;
        }

        /// <summary>
        /// Fills a caller-provided traverse application. It is registered first, so references to
        /// the traverse's uniqueID resolve to it while its stations are processed.
        /// </summary>
        public void Import(HeXml13.HexagonLandXMLApplicationResultsApplicationTraverse self, TPSTraverseApplication other)
        {
            this.mCorrelationsService.Register(self.uniqueID, other);

            other.TraverseId = self.uniqueID;
            other.Description = self.TravDesc;
            other.Operator = self.TravObserver;
            
            // SpecifyKind only marks the timestamp as local time; the clock value itself is not
            // shifted.
            if (self.ApplicationStartDateTimeSpecified)
                other.DateTime = System.DateTime.SpecifyKind(self.ApplicationStartDateTime,DateTimeKind.Local);

            if (self.TravClosedTotalDistSpecified)
                other.TotalDistance = self.TravClosedTotalDist;

            // Parameters start from the default TPS settings. The angular adjustment method is
            // always parsed, while the height balance method overrides the default only when
            // present.
            var traverseParameter = TPSSettings.CreateTraverseParameter(TPSSettings.Default);

            traverseParameter.AdjustmentMethod = self.TravAnglAdjustMethod.ParseTraverseMethod();
            
            if (self.TravVertAdjustMethod != null)
                traverseParameter.HeightBalanceMethod = self.TravVertAdjustMethod.ParseTraverseBalanceMethod();

            other.Parameter = traverseParameter;

            foreach (var measurement in self.HexagonLandXMLApplicationResultsApplicationTraverseTraverseResult)
            {
                var traverseResult = new TPSTraverseResult();
                // A new Dom.Common.SurveyResult is copied onto each traverse result to seed its
                // base survey fields.
                new Dom.Common.SurveyResult().CopyTo(traverseResult);

                // Closure errors apply only to traverses flagged as closed. A missing value
                // becomes NaN, and NaN then stops the error from being split.
                if (measurement.TravClosedSpecified && measurement.TravClosed)
                {
                    traverseResult.LengthOfError = measurement.TravClosedLengthErrorSpecified ? measurement.TravClosedLengthError : Double.NaN;
                    traverseResult.DirectionOfError = measurement.TravClosedDircErrorSpecified ? measurement.TravClosedDircError : Double.NaN;

                    if (!Double.IsNaN(traverseResult.LengthOfError) && !Double.IsNaN(traverseResult.DirectionOfError))
                    {
                        // Splits the closure error into along and across components, with the
                        // direction in radians as System.Math expects. For example, length 0.010
                        // at direction 0 gives LengthError 0.010 and CrossError 0. At π/2 it gives
                        // roughly 0 and 0.010.
                        traverseResult.LengthError = System.Math.Cos(traverseResult.DirectionOfError) * traverseResult.LengthOfError;
                        traverseResult.CrossError = System.Math.Sin(traverseResult.DirectionOfError) * traverseResult.LengthOfError;
                    }
                }
                
                // Coordinate errors use NaN rather than zero when absent, so a true zero error
                // stays distinguishable from a missing one.
                traverseResult.EastError = measurement.TravClosedEastErrorSpecified ? measurement.TravClosedEastError : Double.NaN;
                traverseResult.NorthError = measurement.TravClosedNorthErrorSpecified ? measurement.TravClosedNorthError : Double.NaN;
                traverseResult.HeightError = measurement.TravClosedHeightErrorSpecified ? measurement.TravClosedHeightError : Double.NaN;

                traverseResult.Accuracy1D = measurement.TravClosed1DAcc;
                traverseResult.Accuracy2D = measurement.TravClosed2DAcc;
                
                traverseResult.AngularMisclosure = measurement.TravHzAdjustMethod;

                // A 2D Helmert transformation and its scale factor are set only when rotation,
                // both shifts and scale are all present. A partial set leaves both unset.
                if (measurement.Trav2DHlmrtRotAngleSpecified
                 && measurement.Trav2DHlmrtEastShftSpecified
                 && measurement.Trav2DHlmrtNorthShftSpecified
                 && measurement.Trav2DHlmrtScaleFactSpecified)
                {
                    traverseResult.ScaleFactor = measurement.Trav2DHlmrtScaleFact;
                    
                    traverseResult.Transformation = new Dom.CoordinateSystems.Transformations.Helmert2D
                    {
                        RotationAngle = measurement.Trav2DHlmrtRotAngle,
                        TranslationX = measurement.Trav2DHlmrtEastShft,
                        TranslationY = measurement.Trav2DHlmrtNorthShft
                    };
                }

                // Each station is linked either to an existing measurement or to a TPS correction.
                // Stations matching neither branch add nothing.
                foreach (var station in measurement.TravPoint)
                {
                    var instrument = (station.Item as HeXml13.HexagonLandXMLSurveyInstrumentSetupRawObservation);
                    if (instrument != null)
                    {
                        Logger.Info(CultureInfo.InvariantCulture, "Matching TPS Correction reference '{0}'", instrument.targetPntRef);

                        // The null-conditional operator keeps a raw observation without a
                        // Measurement from throwing. Such a station then falls through to the
                        // correction check.
                        var targetTechnicalPointRef = instrument.Measurement?.TargetTechnicalPoint();

                        if (targetTechnicalPointRef != null)
                        {
                            var measurementRef = this.mCorrelationsService.Resolve(targetTechnicalPointRef);
                            // The resolved measurement is registered again under the station's
                            // source point reference. The id returned by that registration is what
                            // the traverse stores.
                            var measurementRefId = this.mCorrelationsService.Register(station.sourcePntRef, measurementRef);
                            traverseResult.Add(station.sourcePntRef, measurementRefId, true);
                            // Skips the correction branch once the station has been linked to a
                            // measurement.
                            continue;
                        }
                    }

                    const Boolean traverseStart = true;

                    var tpsCorrection = (station.Item as HeXml13.HexagonLandXMLSurveyTPSCorrection);
                    if (tpsCorrection != null)
                    {
                        Logger.Info(CultureInfo.InvariantCulture, "Matching TPS Correction reference '{0}'", tpsCorrection.uniqueID);

                        // The correction's uniqueID is mapped to the traverse result itself and
                        // then resolved back into an id for the station entry.
                        this.mCorrelationsService.Register(tpsCorrection.uniqueID, traverseResult);

                        var tpsCorrectionId = this.mCorrelationsService.Resolve(tpsCorrection.uniqueID);

                        traverseResult.Add(station.sourcePntRef, tpsCorrectionId, traverseStart);
                        
                        if (tpsCorrection.referenceRadiusSpecified)
                            traverseResult.ReferenceRadius = tpsCorrection.referenceRadius;
                        if (tpsCorrection.offsetCentralMeridianSpecified)
                            traverseResult.OffsetCentralMeridian = tpsCorrection.offsetCentralMeridian;
                        if (tpsCorrection.scaleFactorCentralMeridianSpecified)
                            traverseResult.ScaleFactorCentralMeridian = tpsCorrection.scaleFactorCentralMeridian;
                        // Dry temperature is read as degrees Celsius and pressure as hectopascals.
                        if (tpsCorrection.dryTemperatureSpecified)
                            traverseResult.DryTemperature = tpsCorrection.dryTemperature.ToTemperature(TemperatureUnit.Celsius_C);
                        if (tpsCorrection.wetTemperatureSpecified)
                            traverseResult.WetTemperature = tpsCorrection.wetTemperature;
                        if (tpsCorrection.pressureSpecified)
                            traverseResult.Pressure = tpsCorrection.pressure.ToPressure(PressureUnit.HectoPascal);
                        if (tpsCorrection.refractionCoefficientSpecified)
                            traverseResult.RefractionCoefficient = tpsCorrection.refractionCoefficient;

                        continue;
                    }
                }

                other.Results.Add(traverseResult);
            }

            // The traverse is stored under a new Guid, and its own Id is associated with the
            // source uniqueID.
            this.mApplicationCollection.Applications.Add(Guid.NewGuid(), other);
            this.mApplicationCollection.Associate(other.Id, self.uniqueID);
        }
    }
}
