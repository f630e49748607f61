namespace Alrinor.Sprout.Data.LandXml.Export
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Serialization;

    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Persistence;
    using Alrinor.Sprout.Dom.Stakeout;
    using Alrinor.Sprout.Dom.Stakeout.Applications;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Media;

    using Alrinor.Sprout.Data.LandXml.HeXml.V18;

    using NLog;

    internal sealed partial class HeXml18FileExport : LandXml12FileExport
    {
        #region methods
                #region Stakeout

        #region Stakeout result
        /// <summary>
        /// Copies the point stakeout deltas onto the application result. Each delta is written only
        /// when its magnitude reaches MathExtensions.RoundingEpsilon. XmlSerializer emits a member
        /// only while its matching *Specified flag is true, so a delta below the threshold is left
        /// out of the file rather than written as zero.
        /// </summary>
        private void AddStakeoutAppResultAttributes(IPointStakeoutResult sr, HexagonLandXMLApplicationResultsApplicationStakeout stakeoutAppResult)
        {
            // Delta Coordinates (NA,NE,NH)
            if (Math.Abs(sr.DeltaEasting) >= MathExtensions.RoundingEpsilon)
            {
                stakeoutAppResult.StakeoutEastingDiff = sr.DeltaEasting;
                stakeoutAppResult.StakeoutEastingDiffSpecified = true;
            }

            if (Math.Abs(sr.DeltaNorthing) >= MathExtensions.RoundingEpsilon)
            {
                stakeoutAppResult.StakeoutNorthingDiff = sr.DeltaNorthing;
                stakeoutAppResult.StakeoutNorthingDiffSpecified = true;
            }

            if (Math.Abs(sr.DeltaHeight) >= MathExtensions.RoundingEpsilon)
            {
                stakeoutAppResult.StakeoutHeightDiff = sr.DeltaHeight;
                stakeoutAppResult.StakeoutHeightDiffSpecified = true;
            }

            // The 2D difference comes from DeltaDistance. The 3D difference below comes from
            // DeltaSlopeDistance.
            if (Math.Abs(sr.DeltaDistance) >= MathExtensions.RoundingEpsilon)
            {
                stakeoutAppResult.Stakeout2DCoordDiff = sr.DeltaDistance;
                stakeoutAppResult.Stakeout2DCoordDiffSpecified = true;
            }

            if (Math.Abs(sr.DeltaSlopeDistance) >= MathExtensions.RoundingEpsilon)
            {
                stakeoutAppResult.Stakeout3DCoordDiff = sr.DeltaSlopeDistance;
                stakeoutAppResult.Stakeout3DCoordDiffSpecified = true;
            }

            // The design height delta is written into the DTM height member.
            if (Math.Abs(sr.DeltaDesignHeight) >= MathExtensions.RoundingEpsilon)
            {
                stakeoutAppResult.StakeoutDTMHeight = sr.DeltaDesignHeight;
                stakeoutAppResult.StakeoutDTMHeightSpecified = true;
            }

            // The same height delta also fills the 1D coordinate difference, under the same
            // threshold as StakeoutHeightDiff. The two members are therefore always both present
            // or both absent.
            if (Math.Abs(sr.DeltaHeight) >= MathExtensions.RoundingEpsilon)
            {
                stakeoutAppResult.Stakeout1DCoordDiff = sr.DeltaHeight;
                stakeoutAppResult.Stakeout1DCoordDiffSpecified = true;
            }
        }
        #endregion

        #region Exporting

        /// <summary>
        /// Replaces any existing ApplicationResults with a new container. The four arrays are built
        /// in this order, but their progress phases are numbered 1, 4, 2 and 3. Each builder
        /// returns an empty array when it has nothing to export, so none of these members is left
        /// null.
        /// </summary>
        protected override void AssignAdditionalLocalGridStakeoutResults(HexagonLandXML hexagonLandXml, Dictionary<IStakeoutDefinition, IList<IStationPointStakeoutResult>> resultsDictionary)
            {
                hexagonLandXml.ApplicationResults = new HexagonLandXMLApplicationResults();
                hexagonLandXml.ApplicationResults.ApplicationStakeout = GetHeXmlStakeoutResults(resultsDictionary);
                hexagonLandXml.ApplicationResults.ApplicationReflineMeasure = GetHeXmlStakeoutApplicationReflineMeasure(resultsDictionary);
                hexagonLandXml.ApplicationResults.ApplicationRefLineStakeout = GetHeXmlStakeoutApplicationRefLineStakeout(resultsDictionary);
                hexagonLandXml.ApplicationResults.ApplicationRoadRunnerRoad = GetHeXmlStakeoutApplicationRoadRunnerRoad(resultsDictionary);
            }
            #endregion

            #region Conversions
#if OTHER_VERSION // another version of ToGeodeticDatumKind; the fuller one is built from HeXml18FileExport.Export.cs
        /// <summary>
        /// Maps the domain datum kind onto the schema enum. Any kind other than Hta or Local
        /// becomes Null instead of throwing.
        /// </summary>
        private static HeXml.V18.GeodeticDatumKind ToGeodeticDatumKind(
            Alrinor.Sprout.Dom.GeodeticDatumKind geodeticDatumKind)
        {
            switch (geodeticDatumKind)
            {
                case Alrinor.Sprout.Dom.GeodeticDatumKind.Hta:
                    return HeXml.V18.GeodeticDatumKind.HTA;
                case Alrinor.Sprout.Dom.GeodeticDatumKind.Local:
                    return HeXml.V18.GeodeticDatumKind.Local;
                default:
                    return HeXml.V18.GeodeticDatumKind.Null;
            }
        }
#endif

#if OTHER_VERSION // another version of ToLineStyleType; the fuller one is built from HeXml18FileExport.Coordinates.cs
            /// <summary>
            /// Maps a stroke pattern index to a schema line style: 0 is continue, 1 is long and 2
            /// is short. Every other value, including negative ones, falls back to dotted.
            /// </summary>
            private static LineStyleType ToLineStyleType(int value)
            {
                switch (value)
                {
                    case 0:
                        return LineStyleType.@continue;
                    case 1:
                        return LineStyleType.@long;
                    case 2:
                        return LineStyleType.@short;
                    default:
                        return LineStyleType.dotted;
                }
            }
#endif
            #endregion

            /// <summary>
            /// Fills the measured and design members shared by reference-line results. The height
            /// kind is always written as orthometric, whatever the input position holds. The type
            /// string is always "String".
            /// </summary>
            private void AddRefLineCommonAttributes(IReferenceLinmiviLorResult sr, RefLineCommon lineCommon)
            {
                lineCommon.RefLineHeightKind = HeightKindType.orthometric;
                lineCommon.RefLineHeightKindSpecified = true;

                // The base point coordinates are fixed at zero. Only the northing has its
                // Specified flag set here.
                lineCommon.RefLineBasePointEast = 0;

                lineCommon.RefLineBasePointNorth = 0;
                lineCommon.RefLineBasePointNorthSpecified = true;

                // HorizontalOffsetHinge supplies both the measured horizontal hinge distance and
                // the design horizontal hinge.
                lineCommon.RefLineMeasHDHinge = sr.HorizontalOffsetHinge;
                lineCommon.RefLineMeasHDHingeSpecified = true;

                lineCommon.RefLineMeasSDHinge = sr.SlopeDistanceHinge;
                lineCommon.RefLineMeasSDHingeSpecified = true;

                lineCommon.RefLineDesignHingeHor = sr.HorizontalOffsetHinge;
                lineCommon.RefLineDesignHingeHorSpecified = true;

                lineCommon.RefLineDesignHingeVert = sr.VerticalOffsetHinge;
                lineCommon.RefLineDesignHingeVertSpecified = true;

                lineCommon.RefLineMeasStkDistStart = sr.HorizontalDistanceStartPoint;
                lineCommon.RefLineMeasStkDistStartSpecified = true;

                // DeltaChainage supplies both the measured and the design chainage members.
                lineCommon.RefLineMeasStkChainage = sr.DeltaChainage;
                lineCommon.RefLineMeasStkChainageSpecified = true;

                lineCommon.RefLineMeasStkDesignChainage = sr.DeltaChainage;
                lineCommon.RefLineMeasStkDesignChainageSpecified = true;

                lineCommon.RefLineMeasStkDistEnd = sr.HorizontalDistanceEndPoint;
                lineCommon.RefLineMeasStkDistEndSpecified = true;

                lineCommon.RefLineDesignSlopeRatio = sr.SlopeRatioDesign;
                lineCommon.RefLineDesignSlopeRatioSpecified = true;

                lineCommon.RefLineType = "String";
            }

            /// <summary>
            /// Writes a straight segment's identifiers and geometry. FeatureId, StartPointId and
            /// EndPointId are read through .Value, so the parameter must carry all three.
            /// </summary>
            private void AddLineAttributes(IStakeoutLineSegmentParameter parameter, RefLineCommon lineCommon)
            {
                lineCommon.RefLine_ID = parameter.FeatureId.Value;
                lineCommon.RefLineStartPointID = parameter.StartPointId.Value;
                lineCommon.RefLineStartPointEast = parameter.StartPosition.Easting;
                lineCommon.RefLineStartPointEastSpecified = true;
                lineCommon.RefLineStartPointNorth = parameter.StartPosition.Northing;
                lineCommon.RefLineStartPointNorthSpecified = true;

                // The start height is marked for output only when the start position's height is
                // orthometric. Otherwise the member stays unspecified and is omitted.
                if (parameter.StartPosition.IsHeightOrthometric())
                {
                    lineCommon.RefLineStartPointOrthoHeight = parameter.StartPosition.Z;
                    lineCommon.RefLineStartPointOrthoHeightSpecified = true;
                }

                lineCommon.RefLineEndPointID = parameter.EndPointId.Value;
                lineCommon.RefLineEndPointEast = parameter.EndPosition.Easting;
                lineCommon.RefLineEndPointEastSpecified = true;
                lineCommon.RefLineEndPointNorth = parameter.EndPosition.Northing;
                lineCommon.RefLineEndPointNorthSpecified = true;

                // The end height is assigned without touching its Specified flag.
                lineCommon.RefLineEndPointOrthoHt = parameter.EndPosition.Z;

                lineCommon.RefLineLength = parameter.Length;
                lineCommon.RefLineLengthSpecified = true;

                lineCommon.RefLineAzimuth = parameter.Azimuth;
                lineCommon.RefLineAzimuthSpecified = true;

                lineCommon.RefLineGrade = parameter.Grade;
                lineCommon.RefLineGradeSpecified = true;
            }

            /// <summary>
            /// Writes a three-point arc: start, second (mid) point and end, plus length and radius.
            /// Each coordinate member is paired with its Specified flag so that it survives
            /// serialization.
            /// </summary>
            private void AddArcAttributes(IStakeoutArcParameter parameter, RefLineCommon lineCommon)
            {
                lineCommon.RefLine_ID = parameter.FeatureId.Value;
                lineCommon.RefLineStartPointID = parameter.StartPointId.Value;

                lineCommon.RefLineArcStartPointEasting = parameter.StartPosition.Easting;
                lineCommon.RefLineArcStartPointEastingSpecified = true;
                lineCommon.RefLineArcStartPointNorthing = parameter.StartPosition.Northing;
                lineCommon.RefLineArcStartPointNorthingSpecified = true;
                // The start height is assigned without a Specified flag.
                lineCommon.RefLineArcStartPointOrthoHt = parameter.StartPosition.Z;

                lineCommon.RefLineArc2ndPointID = parameter.MidPointId.Value;

                lineCommon.RefLineArc2ndPointEasting = parameter.MidPosition.Easting;
                lineCommon.RefLineArc2ndPointEastingSpecified = true;
                lineCommon.RefLineArc2ndPointNorthing = parameter.MidPosition.Northing;
                lineCommon.RefLineArc2ndPointNorthingSpecified = true;

                // The second-point height is assigned together with its Specified flag.
                lineCommon.RefLineArc2ndPointOrthoHt = parameter.MidPosition.Z;
                lineCommon.RefLineArc2ndPointOrthoHtSpecified = true;

                lineCommon.RefLineEndPointID = parameter.EndPointId.Value;

                lineCommon.RefLineArcEndPointEastingSpecified = true;
                lineCommon.RefLineArcEndPointEasting = parameter.EndPosition.Easting;
                lineCommon.RefLineArcEndPointNorthingSpecified = true;
                lineCommon.RefLineArcEndPointNorthing = parameter.EndPosition.Northing;
                lineCommon.RefLineArcEndPointOrthoHtSpecified = true;
                lineCommon.RefLineArcEndPointOrthoHt = parameter.EndPosition.Z;

                lineCommon.RefLineArcLengthSpecified = true;
                lineCommon.RefLineArcLength = parameter.Length;

                lineCommon.RefLineArcRadiusSpecified = true;
                lineCommon.RefLineArcRadius = parameter.Radius;
            }

            /// <summary>
            /// Writes the station/offset position relative to the reference feature.
            /// ReferenceFeature and its FeatureId must be non-null.
            /// </summary>
            private void AddRefLineStakeoutPointScData(IStakeoutReferenceFeatureParameter parameter, RefLineCommon lineCommon)
            {
                lineCommon.RefLineRefFeatureID = parameter.ReferenceFeature.FeatureId.Value;

                lineCommon.RefLineChainageSpecified = true;
                lineCommon.RefLineChainage = parameter.Chainage;

                lineCommon.RefLineHtOffsetSpecified = true;
                lineCommon.RefLineHtOffset = parameter.HeightOffset;

                lineCommon.RefLineOffsetSpecified = true;
                lineCommon.RefLineOffset = parameter.Offset;
            }

            /// <summary>
            /// Fills the road-runner members only when the design position is in a local grid. For
            /// any other position the object keeps its defaults, and no Specified flags are raised.
            /// </summary>
            private void AddRoadRunnerCommonAttributes(IRoadStakeoutResult sr, RoadRunnerCommon roadRunnerCommon)
            {
                var designDeltas = sr.DesignPosition.IsLocalGrid();

                if (designDeltas)
                {
                    roadRunnerCommon.RRDesignPointEasting = sr.DesignPosition.Easting;
                    roadRunnerCommon.RRDesignPointNorthing = sr.DesignPosition.Northing;
                    roadRunnerCommon.RRDesignPointNorthingSpecified = true;

                    roadRunnerCommon.RRDesignPointEllHeight = sr.DesignPosition.Z;
                    roadRunnerCommon.RRDesignPointEllHeightSpecified = true;

                    // The stake values are the design coordinates plus the result's Azimuth,
                    // VerticalDistance and HorizontalDistance respectively.
                    roadRunnerCommon.RRStakeEasting = sr.DesignPosition.Easting + sr.Azimuth;
                    roadRunnerCommon.RRStakeNorthing = sr.DesignPosition.Northing + sr.VerticalDistance;
                    roadRunnerCommon.RRStakeNorthingDiffSpecified = true;

                    roadRunnerCommon.RRStakeHeight = sr.DesignPosition.Z + sr.HorizontalDistance;
                    roadRunnerCommon.RRStakeHeightDiffSpecified = true;

                    roadRunnerCommon.RRStakeDistance = sr.SlopeDistance;
                    roadRunnerCommon.RRStakeDistanceSpecified = true;

                    // The easting, northing and height deltas keep their sign.
                    roadRunnerCommon.RRDeltaEasting = sr.DeltaEasting;
                    roadRunnerCommon.RRDeltaEastingSpecified = true;

                    roadRunnerCommon.RRDeltaNorthing = sr.DeltaNorthing;
                    roadRunnerCommon.RRDeltaNorthingSpecified = true;

                    roadRunnerCommon.RRDeltaHeight = sr.DeltaHeight;
                    roadRunnerCommon.RRDeltaHeightSpecified = true;
                }
            }
            #endregion

            #region Stakeout ApplicationResult

            /// <summary>
            /// Builds one stakeout entry per result for every definition kind. The kind is taken
            /// from the definition type: station, line, arc, point or road point. This is progress
            /// phase 1 of 4. Its total is the count of all results in the dictionary.
            /// </summary>
            private HexagonLandXMLApplicationResultsApplicationStakeout[] GetHeXmlStakeoutResults(Dictionary<IStakeoutDefinition, IList<IStationPointStakeoutResult>> resultsDictionary)
            {
                var stakeoutResultsForExport = new List<HexagonLandXMLApplicationResultsApplicationStakeout>();
                var stakeoutResultsCount = resultsDictionary
                    .Sum(kvp => kvp.Value.Count);

                // With no results at all, an empty array is returned and no progress object is
                // created.
                if (stakeoutResultsCount <= 0)
                {
                    return stakeoutResultsForExport.ToArray();
                }

                var progress = new ExportProgress(1, 4, this.ProgressListener, this.progressLog)
                {
                    TotalGroupSize = stakeoutResultsCount
                };

                foreach (var keyValuePair in resultsDictionary)
                {
                    // The type tests run in a fixed order, and the first match wins. A definition
                    // implementing several of these interfaces is handled only by the earliest
                    // branch.
                    if (keyValuePair.Key is IStakeoutPointDefinition)
                    {
                        // The point branch does not call Join, so its results count against the
                        // group total set above.
                        foreach (var stakeoutResult in keyValuePair.Value.Cast<IPointStakeoutResult>())
                        {
                            var id = stakeoutResult.StationPointId.Value;
                            var hexagonStakeout = new HexagonLandXMLApplicationResultsApplicationStakeout
                            {
                                StakeoutPointRef = id,
                                StakeoutKind = StakeoutKindType.Station,
                                source = SourceKindType.Generic,
                            };
                            this.AddStakeoutAppResultAttributes(stakeoutResult, hexagonStakeout);

                            stakeoutResultsForExport.Add(hexagonStakeout);
                            progress.Increment();
                        }

                        continue;
                    }

                    if (keyValuePair.Key is IStakeoutLineDefinition lineDefinition)
                    {
                        progress.Join(lineDefinition.Name, keyValuePair.Value.Count);

                        foreach (var stakeoutResult in keyValuePair.Value.Cast<ILineStakeoutResult>())
                        {
                            var id = stakeoutResult.TargetLineSegmentParameter.FeatureId.Value;
                            var hexagonStakeout = new HexagonLandXMLApplicationResultsApplicationStakeout
                            {
                                StakeoutPointRef = id,
                                StakeoutKind = StakeoutKindType.Line,
                                source = SourceKindType.Generic,
                            };
                            this.AddStakeoutAppResultAttributes(stakeoutResult, hexagonStakeout);

                            stakeoutResultsForExport.Add(hexagonStakeout);
                            progress.Increment();
                        }

                        continue;
                    }

                    if (keyValuePair.Key is IStakeoutArcDefinition arcDefinition)
                    {
                        progress.Join(arcDefinition.Name, keyValuePair.Value.Count);

                        foreach (var stakeoutResult in keyValuePair.Value.Cast<IArcStakeoutResult>())
                        {
                            var id = stakeoutResult.TargetArcParameter.FeatureId.Value;
                            var hexagonStakeout = new HexagonLandXMLApplicationResultsApplicationStakeout
                            {
                                StakeoutPointRef = id,
                                StakeoutKind = StakeoutKindType.Arc,
                                source = SourceKindType.Generic
                            };
                            this.AddStakeoutAppResultAttributes(stakeoutResult, hexagonStakeout);

                            stakeoutResultsForExport.Add(hexagonStakeout);
                            progress.Increment();
                        }

                        continue;
                    }

                    if (keyValuePair.Key is IStakeoutPointScDefinition pointScDefinition)
                    {
                        progress.Join(pointScDefinition.Name, keyValuePair.Value.Count);

                        foreach (var stakeoutResult in keyValuePair.Value.Cast<IPointScStakeoutResult>())
                        {
                            var id = stakeoutResult.TargetStakeOutPointScParameter.Feature.FeatureId.Value;
                            var hexagonStakeout = new HexagonLandXMLApplicationResultsApplicationStakeout
                            {
                                StakeoutPointRef = id,
                                StakeoutKind = StakeoutKindType.Point,
                                source = SourceKindType.Generic
                            };
                            this.AddStakeoutAppResultAttributes(stakeoutResult, hexagonStakeout);

                            stakeoutResultsForExport.Add(hexagonStakeout);
                            progress.Increment();
                        }

                        continue;
                    }

                    if (keyValuePair.Key is IStakeoutRoadDefinition roadDefinition)
                    {
                        progress.Join(roadDefinition.Name, keyValuePair.Value.Count);

                        foreach (var stakeoutResult in keyValuePair.Value.Cast<IRoadStakeoutResult>())
                        {
                            // Road results take their reference from the point-Sc parameter's
                            // feature, as point-Sc results do.
                            var id = stakeoutResult.TargetStakeOutPointScParameter.Feature.FeatureId.Value;
                            var hexagonStakeout = new HexagonLandXMLApplicationResultsApplicationStakeout
                            {
                                StakeoutPointRef = id,
                                StakeoutKind = StakeoutKindType.RoadPoint,
                                source = SourceKindType.Generic
                            };
                            this.AddStakeoutAppResultAttributes(stakeoutResult, hexagonStakeout);

                            stakeoutResultsForExport.Add(hexagonStakeout);
                            progress.Increment();
                        }

                        continue;
                    }

                    // Definitions of any other kind export nothing. They are still joined and
                    // advanced by their result count, so the progress total stays consistent.
                    progress.Join(keyValuePair.Key.Name, keyValuePair.Value.Count);
                    progress.Advance(keyValuePair.Value.Count);
                }

                return stakeoutResultsForExport.ToArray();
            }

            /// <summary>
            /// Builds reference-line measure entries, as progress phase 3 of 4. The early-exit
            /// count includes line, arc, point-Sc and road definitions.
            /// </summary>
            private HexagonLandXMLApplicationResultsApplicationReflineMeasure[] GetHeXmlStakeoutApplicationReflineMeasure(Dictionary<IStakeoutDefinition, IList<IStationPointStakeoutResult>> resultsDictionary)
            {
                var stakeoutResultsForExport = new List<HexagonLandXMLApplicationResultsApplicationReflineMeasure>();
                var stakeoutResultsCount = resultsDictionary
                    .Where(x => x.Key is IStakeoutLineDefinition || x.Key is IStakeoutArcDefinition || x.Key is IStakeoutPointScDefinition || x.Key is IStakeoutRoadDefinition)
                    .Sum(kvp => kvp.Value.Count);

                if (stakeoutResultsCount <= 0)
                {
                    return stakeoutResultsForExport.ToArray();
                }

                var progress = new ExportProgress(3, 4, this.ProgressListener, this.progressLog);

                foreach (var keyValuePair in resultsDictionary)
                {
                    if (keyValuePair.Key is IStakeoutLineDefinition lineDefinition)
                    {
                        progress.Join(lineDefinition.Name, keyValuePair.Value.Count);

                        foreach (var stakeoutResult in keyValuePair.Value.Cast<ILineStakeoutResult>())
                        {
                            // Every entry gets the name produced by Conversion.ToString(0). Names
                            // therefore do not tell entries apart.
                            var hexagonStakeout = new HexagonLandXMLApplicationResultsApplicationReflineMeasure
                            {
                                name = Conversion.ToString(0)
                            };

                            this.AddRefLineCommonAttributes(stakeoutResult, hexagonStakeout);
                            stakeoutResultsForExport.Add(hexagonStakeout);
                            progress.Increment();
                        }

                        continue;
                    }

                    if (keyValuePair.Key is IStakeoutArcDefinition arcDefinition)
                    {
                        progress.Join(arcDefinition.Name, keyValuePair.Value.Count);

                        foreach (var stakeoutResult in keyValuePair.Value.Cast<IArcStakeoutResult>())
                        {
                            var hexagonStakeout = new HexagonLandXMLApplicationResultsApplicationReflineMeasure
                            {
                                name = Conversion.ToString(0)
                            };

                            this.AddRefLineCommonAttributes(stakeoutResult, hexagonStakeout);
                            stakeoutResultsForExport.Add(hexagonStakeout);
                            progress.Increment();
                        }

                        continue;
                    }

                    if (keyValuePair.Key is IStakeoutPointScDefinition pointScDefinition)
                    {
                        progress.Join(pointScDefinition.Name, keyValuePair.Value.Count);

                        foreach (var stakeoutResult in keyValuePair.Value.Cast<IPointScStakeoutResult>())
                        {
                            var hexagonStakeout = new HexagonLandXMLApplicationResultsApplicationReflineMeasure
                            {
                                name = Conversion.ToString(0)
                            };

                            this.AddRefLineCommonAttributes(stakeoutResult, hexagonStakeout);
                            stakeoutResultsForExport.Add(hexagonStakeout);
                            progress.Increment();
                        }

                        continue;
                    }

                    if (keyValuePair.Key is IStakeoutRoadDefinition roadDefinition)
                    {
                        progress.Join(roadDefinition.Name, keyValuePair.Value.Count);

                        foreach (var stakeoutResult in keyValuePair.Value.Cast<IRoadStakeoutResult>())
                        {
                            var hexagonStakeout = new HexagonLandXMLApplicationResultsApplicationReflineMeasure
                            {
                                name = Conversion.ToString(0)
                            };

                            this.AddRefLineCommonAttributes(stakeoutResult, hexagonStakeout);
                            stakeoutResultsForExport.Add(hexagonStakeout);
                            progress.Increment();
                        }

                        continue;
                    }

                    progress.Join(keyValuePair.Key.Name, keyValuePair.Value.Count);
                    progress.Advance(keyValuePair.Value.Count);
                }

                return stakeoutResultsForExport.ToArray();
            }

            /// <summary>
            /// Builds reference-line stakeout entries for line, arc and point-Sc definitions, as
            /// progress phase 2 of 4. Road and other definitions are only advanced past.
            /// </summary>
            private HexagonLandXMLApplicationResultsApplicationRefLineStakeout[] GetHeXmlStakeoutApplicationRefLineStakeout(Dictionary<IStakeoutDefinition, IList<IStationPointStakeoutResult>> resultsDictionary)
            {
                var stakeoutResultsForExport = new List<HexagonLandXMLApplicationResultsApplicationRefLineStakeout>();
                var stakeoutResultsCount = resultsDictionary
                    .Where(x => x.Key is IStakeoutPointScDefinition || x.Key is IStakeoutArcDefinition || x.Key is IStakeoutLineDefinition)
                    .Sum(kvp => kvp.Value.Count);

                if (stakeoutResultsCount <= 0)
                {
                    return stakeoutResultsForExport.ToArray();
                }

                var progress = new ExportProgress(2, 4, this.ProgressListener, this.progressLog);

                foreach (var keyValuePair in resultsDictionary)
                {
                    if (keyValuePair.Key is IStakeoutLineDefinition lineDefinition)
                    {
                        progress.Join(lineDefinition.Name, keyValuePair.Value.Count);

                        foreach (var stakeoutResult in keyValuePair.Value.Cast<ILineStakeoutResult>())
                        {
                            var hexagonStakeout = new HexagonLandXMLApplicationResultsApplicationRefLineStakeout
                            {
                                name = Conversion.ToString(0)
                            };

                            this.AddRefLineCommonAttributes(stakeoutResult, hexagonStakeout);
                            stakeoutResultsForExport.Add(hexagonStakeout);
                            progress.Increment();
                        }

                        continue;
                    }

                    if (keyValuePair.Key is IStakeoutArcDefinition arcDefinition)
                    {
                        progress.Join(arcDefinition.Name, keyValuePair.Value.Count);

                        foreach (var stakeoutResult in keyValuePair.Value.Cast<IArcStakeoutResult>())
                        {
                            var hexagonStakeout = new HexagonLandXMLApplicationResultsApplicationRefLineStakeout
                            {
                                name = Conversion.ToString(0)
                            };

                            this.AddRefLineCommonAttributes(stakeoutResult, hexagonStakeout);
                            stakeoutResultsForExport.Add(hexagonStakeout);
                            progress.Increment();
                        }

                        continue;
                    }

                    if (keyValuePair.Key is IStakeoutPointScDefinition pointScDefinition)
                    {
                        progress.Join(pointScDefinition.Name, keyValuePair.Value.Count);

                        foreach (var stakeoutResult in keyValuePair.Value.Cast<IPointScStakeoutResult>())
                        {
                            var hexagonStakeout = new HexagonLandXMLApplicationResultsApplicationRefLineStakeout
                            {
                                name = Conversion.ToString(0)
                            };

                            this.AddRefLineCommonAttributes(stakeoutResult, hexagonStakeout);
                            stakeoutResultsForExport.Add(hexagonStakeout);
                            progress.Increment();
                        }

                        continue;
                    }

                    progress.Join(keyValuePair.Key.Name, keyValuePair.Value.Count);
                    progress.Advance(keyValuePair.Value.Count);
                }

                return stakeoutResultsForExport.ToArray();
            }

            /// <summary>
            /// Builds road-runner entries for road definitions only, as progress phase 4 of 4. An
            /// entry whose design position is not in a local grid is still added, carrying only its
            /// name.
            /// </summary>
            private HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad[] GetHeXmlStakeoutApplicationRoadRunnerRoad(Dictionary<IStakeoutDefinition, IList<IStationPointStakeoutResult>> resultsDictionary)
            {
                var stakeoutResultsForExport = new List<HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad>();
                var stakeoutResultsCount = resultsDictionary
                    .Where(x => x.Key is IStakeoutRoadDefinition)
                    .Sum(kvp => kvp.Value.Count);

                if (stakeoutResultsCount <= 0)
                {
                    return stakeoutResultsForExport.ToArray();
                }

                var progress = new ExportProgress(4, 4, this.ProgressListener, this.progressLog);

                foreach (var keyValuePair in resultsDictionary)
                {
                    if (keyValuePair.Key is IStakeoutRoadDefinition roadDefinition)
                    {
                        progress.Join(roadDefinition.Name, keyValuePair.Value.Count);

                        foreach (var stakeoutResult in keyValuePair.Value.Cast<IRoadStakeoutResult>())
                        {
                            var hexagonStakeout = new HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad
                            {
                                name = Conversion.ToString(0)
                            };

                            this.AddRoadRunnerCommonAttributes(stakeoutResult, hexagonStakeout);
                            stakeoutResultsForExport.Add(hexagonStakeout);
                            progress.Increment();
                        }

                        continue;
                    }

                    progress.Join(keyValuePair.Key.Name, keyValuePair.Value.Count);
                    progress.Advance(keyValuePair.Value.Count);
                }

                return stakeoutResultsForExport.ToArray();
            }
            #endregion
        #endregion
            #region Alignments

            #region Curve Alignment (LandXml 1.2)

            /// <summary>
            /// Converts cross-section alignments into extended alignment elements. A null input
            /// returns null, while an empty sequence returns an empty array.
            /// </summary>
            private HexagonLandXMLAlignments[] GetHeXmlAlignments(IEnumerable<ICrossSectionAlignment> alignments, StakeoutJob stakeoutJob)
            {
                if (alignments == null)
                {
                    return null;
                }
                var alignmentsForExport = new List<HexagonLandXMLAlignments>();

                foreach (var crossSectionalAlignment in alignments)
                {
                    var alignmentId = crossSectionalAlignment.FeatureId.Value;
                    // An alignment without a feature id gets a generated one from its type name
                    // and name. The generated id is used as both the alignment name and the line
                    // name.
                    if (string.IsNullOrEmpty(alignmentId))
                    {
                        alignmentId = this.GetUniqueIdFor(crossSectionalAlignment.GetType().Name, crossSectionalAlignment.Name);
                    }

                    var hexagonAlignment = new HexagonLandXMLAlignments();
                    // The outer name is set only for a non-empty alignment name. Otherwise it
                    // stays unset.
                    if (!string.IsNullOrEmpty(crossSectionalAlignment.Name))
                    {
                        hexagonAlignment.name = crossSectionalAlignment.Name;
                    }

                    var hexagonAlignmentsAlignment = new HexagonLandXMLAlignmentsAlignment
                    {
                        name = alignmentId,
                        DisplayAttributes = new HexagonLandXMLAlignmentsAlignmentDisplayAttributes
                        {
                            lineName = alignmentId,
                            lineStyle = ToLineStyleType(crossSectionalAlignment.FeatureStyle.StrokePattern),
                            lineWidth = Conversion.ToString(crossSectionalAlignment.FeatureStyle.GetStrokeThickness7200Dpi()),
                            lineColor = Conversion.ToString(crossSectionalAlignment.FeatureStyle.StrokeColor)
                        },
                    };

                    hexagonAlignment.Alignment = new[] { hexagonAlignmentsAlignment };

                    var layersStrings = new List<HexagonLandXMLAlignmentsRRStringLineLayer>();
                    // The index is 1-based. It offsets each cross section by whole sampling
                    // distances from StartStation.
                    var index = 1;
                    foreach (var crossSection in crossSectionalAlignment.CrossSections)
                    {
                        var location = stakeoutJob.Localtion;
                        var horizontalSamplingDistance = crossSection.HorizontalSamplingDistance;
                        var (verticalRef, verticalOffset) = GetVerticalRefVerticalOffset(location, crossSection.HeightAccessor);
                        var (lateralRefLeft, lateralOffsetLeft) = GetLateralRefLateralOffset(location, crossSection.TemplateLeft.LateralAccessor);
                        var (lateralRefRight, lateralOffsetRight) = GetLateralRefLateralOffset(location, crossSection.TemplateRight.LateralAccessor);

                        // Each cross section produces two layers: the left template first, then
                        // the right one. Both share the vertical reference. With StartStation 100,
                        // EndStation 200, sampling 10 and index 1, the left domain runs from 100
                        // to 150. The right domain begins at 150 and ends at 110.
                        var elementFolder = new HexagonLandXMLAlignmentsRRStringLineLayer
                        {
                            domain = new HexagonLandXMLAlignmentsRRStringLineLayerDomain
                            {
                                beginStation = Conversion.ToString(crossSectionalAlignment.StartStation + ((index - 1) * horizontalSamplingDistance)),
                                endStation = Conversion.ToString((crossSectionalAlignment.StartStation + crossSectionalAlignment.EndStation) / 2 + ((index - 1) * horizontalSamplingDistance))
                            },
                            name = crossSectionalAlignment.Name,
                            Item = new HexagonLandXMLAlignmentsRRStringLineLayerSymmetricAccessors
                            {
                                VerticalRef = verticalRef,
                                lateralRef = lateralRefLeft,
                                scanIntervalDist = Conversion.ToString(horizontalSamplingDistance),
                                scanIntervalLat = Conversion.ToString(crossSection.TemplateLeft.LateralAccessor.Resolution),
                                scanIntervalVert = Conversion.ToString(crossSection.HeightAccessor.Resolution),
                                VerticalOffset = verticalOffset,
                                lateralOffset = lateralOffsetLeft,
                            }
                        };

                        var elementFolder2 = new HexagonLandXMLAlignmentsRRStringLineLayer
                        {
                            domain = new HexagonLandXMLAlignmentsRRStringLineLayerDomain
                            {
                                beginStation = Conversion.ToString((crossSectionalAlignment.StartStation + crossSectionalAlignment.EndStation) / 2 + ((index - 1) * horizontalSamplingDistance)),
                                endStation = Conversion.ToString(crossSectionalAlignment.StartStation + (index * horizontalSamplingDistance))
                            },
                            name = crossSectionalAlignment.Name,
                            Item = new HexagonLandXMLAlignmentsRRStringLineLayerSymmetricAccessors
                            {
                                VerticalRef = verticalRef,
                                lateralRef = lateralRefRight,
                                scanIntervalDist = Conversion.ToString(horizontalSamplingDistance),
                                scanIntervalLat = Conversion.ToString(crossSection.TemplateRight.LateralAccessor.Resolution),
                                scanIntervalVert = Conversion.ToString(crossSection.HeightAccessor.Resolution),
                                VerticalOffset = verticalOffset,
                                lateralOffset = lateralOffsetRight,
                            }
                        };

                        // The left layer is added before the right one, so the layer array
                        // alternates left and right per cross section.
                        layersStrings.Add(elementFolder);
                        layersStrings.Add(elementFolder2);
                        index++;
                    }

                    hexagonAlignment.RRStringLineLayers = layersStrings.ToArray();

                    alignmentsForExport.Add(hexagonAlignment);
                }

                return alignmentsForExport.ToArray();
            }

            #endregion Curve Alignment (LandXml 1.2)

            #endregion
    }
}
