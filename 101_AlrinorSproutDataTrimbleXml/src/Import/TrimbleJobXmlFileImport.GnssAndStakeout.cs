/*
 * Builds GNSS baselines, GNSS instrument setups and road stakeout results from parsed Job XML
 * records, and keeps them in dictionaries on this partial class until they are written out.
 * Antenna records are stored by id, and reference records become setup entities keyed by id. Point
 * records then look up both of these to build a baseline, so antenna and reference records must be
 * processed before the point records that refer to them. A setup whose point name has no technical
 * point yet is parked by name; UpdateUnresolvedGNSSInstrumentSetupEntity attaches the point later.
 * Stakeout alignment designs produce road stringline results, grouped into one StakeoutApplication
 * per alignment name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Data.TrimbleXml.Base;
using Alrinor.Sprout.Data.TrimbleXml.JobXml;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Persistence.Contracts;

namespace Alrinor.Sprout.Data.TrimbleXml.Import
{
    /// <summary>
    /// Reads a Job XML file into a catalog.
    /// </summary>
    internal partial class TrimbleJobXmlFileImport : TrimbleXmlFile
    {
        /// <summary>
        /// Converts the <see cref="pointRecord"/> in a Baseline.
        /// </summary>
        /// <param name="pointRecord">The point record to convert.</param>
        /// <param name="technicalPoint">The technical point.</param>
        private void CreateGnssBaseline(PointRecord pointRecord, TechnicalPoint technicalPoint)
        {
            // Both a technical point and ECEF deltas are required. A point record without deltas
            // yields no baseline and leaves the point role untouched.
            if (technicalPoint == null || pointRecord?.ECEFDeltas == null)
            {
                return;
            }

            string pointRecordId = pointRecord.ID;

            // The record id becomes the baseline dictionary key, so records without one are
            // dropped.
            if (string.IsNullOrEmpty(pointRecordId))
            {
                return;
            }

            // Mark the Technical point as having a GNSS Setup
            if (!technicalPoint.PointRole.IsGnssMeasuredRTK())
            {
                // A role that already counts as RTK-measured is kept. Any other role is replaced.
                technicalPoint.PointRole = PointRole.GnssMeasuredRtkRoverAndReferenceAndBase;
            }

            // Find the GNSSInstrumentSetup
            var referenceRecordId = pointRecord.ReferenceRecordID;
            // The setup is found only if CreateGNSSInstrumentSetupEntity already ran for this
            // reference id. Otherwise the method returns after the role change and no baseline is
            // stored.
            if (string.IsNullOrEmpty(referenceRecordId) ||
                !this.gnssInstrumentSetupEntityByUniqueId.TryGetValue(referenceRecordId, out GNSSInstrumentSetupEntity source))
            {
                return;
            }

            // This is the rover-side setup. Its height stays 0 unless an antenna record with the
            // point record's antenna id was registered earlier by ProcessAntennaRecord.
            GNSSInstrumentSetup target = new GNSSInstrumentSetup
            {
                AntennaHeight = 0.0,
                AntennaHeightKind = AntennaHeightKind.SlopeDistance,
                TechnicalPoint = technicalPoint,
                PositionReferenceKind = PositionReferenceKind.AntennaReferencePoint
            };

            // Find the AntennaRecord
            var antennaRecordId = pointRecord.AntennaID;
            if (!string.IsNullOrEmpty(antennaRecordId) && this.antennaRecordByUniqueId.TryGetValue(antennaRecordId, out AntennaRecord antennaRecord))
            {
                // The measured height is converted with the US survey foot unit. The height kind
                // stays SlopeDistance whatever the antenna record holds.
                target.AntennaHeight = antennaRecord.MeasuredHeight.ToDistance(LinearUnit.UsSurveyFoot);
            }

            // The ECEF deltas are copied as given, with no unit conversion, unlike the antenna
            // heights and stakeout values.
            var gnssBaseline = new GNSSBaseline
            {
                DX = pointRecord.ECEFDeltas.DeltaX,
                DY = pointRecord.ECEFDeltas.DeltaY,
                DZ = pointRecord.ECEFDeltas.DeltaZ,
                Source = source,
                Target = target,
                DataSource = dataSource,
                DateTime = pointRecord.TimeStamp
            };

            if (pointRecord.QualityControl1 != null)
            {
                var startTime = pointRecord.QualityControl1.StartTime;
                if (startTime != null)
                {
                    gnssBaseline.StartOfOccupation = new GPSTime((int)startTime.GPSWeek.ToDouble(), startTime.Seconds);
                }

                var endTime = pointRecord.QualityControl1.EndTime;
                // Occupation time needs both ends and is the GPSTime difference of end minus the
                // start stored just above. With only an end time it stays unset.
                if (startTime != null && endTime != null)
                {
                    gnssBaseline.OccupationTime = new GPSTime((int)endTime.GPSWeek.ToDouble(), endTime.Seconds) - gnssBaseline.StartOfOccupation;
                }

                if (pointRecord.QualityControl1.PDOPSpecified || pointRecord.QualityControl1.GDOPSpecified ||
                    pointRecord.QualityControl1.HDOPSpecified || pointRecord.QualityControl1.VDOPSpecified)
                {
                    gnssBaseline.DOP = new GNSSDOP
                    {
                        GDOP = pointRecord.QualityControl1.GDOP.ToDouble(),
                        HDOP = pointRecord.QualityControl1.HDOP.ToDouble(),
                        PDOP = pointRecord.QualityControl1.PDOP.ToDouble(),
                        VDOP = pointRecord.QualityControl1.VDOP.ToDouble()
                    };
                }

                if (pointRecord.QualityControl1.NumGPSSVsSpecified)
                {
                    // Each constellation's info is created only when its count is flagged. The
                    // same count is passed for both the available and used arguments.
                    gnssBaseline.GpsSvInfo = CreateGNSSSvInfo(pointRecord.QualityControl1.NumGPSSVs.ToInt(), pointRecord.QualityControl1.NumGPSSVs.ToInt());
                }

                if (pointRecord.QualityControl1.NumGLONASSSVsSpecified)
                {
                    gnssBaseline.GlonassSvInfo = CreateGNSSSvInfo(pointRecord.QualityControl1.NumGLONASSSVs.ToInt(), pointRecord.QualityControl1.NumGLONASSSVs.ToInt());
                }

                if (pointRecord.QualityControl1.NumGalileoSVsSpecified)
                {
                    gnssBaseline.GalileoSvInfo = CreateGNSSSvInfo(pointRecord.QualityControl1.NumGalileoSVs.ToInt(), pointRecord.QualityControl1.NumGalileoSVs.ToInt());
                }

                if (pointRecord.QualityControl1.NumBeiDouSVsSpecified)
                {
                    gnssBaseline.BeidouSvInfo = CreateGNSSSvInfo(pointRecord.QualityControl1.NumBeiDouSVs.ToInt(), pointRecord.QualityControl1.NumBeiDouSVs.ToInt());
                }

                if (pointRecord.QualityControl1.NumQZSSSVsSpecified)
                {
                    gnssBaseline.QzssSvInfo = CreateGNSSSvInfo(pointRecord.QualityControl1.NumQZSSSVs.ToInt(), pointRecord.QualityControl1.NumQZSSSVs.ToInt());
                }
            }

            if (pointRecord.QualityControl2 != null)
            {
                // QualityControl2 carries the unit variance and variance-covariance terms.
                // CreateQuality copies only those that are flagged.
                gnssBaseline.Quality = this.CreateQuality(pointRecord.QualityControl2);

                // The point's position takes the baseline's quality only if it has none yet, and
                // then both share the same instance.
                if (technicalPoint.Position != null && technicalPoint.Position.Quality == null)
                {
                    technicalPoint.Position.Quality = gnssBaseline.Quality;
                }
            }

            // A later point record with the same id replaces the earlier baseline.
            this.gnssBaselineByUniqueId.AddOrUpdate(pointRecordId, gnssBaseline);
        }

        /// <summary>
        /// Converts the <see cref="referenceRecord"/> in a GNSSInstrumentSetupEntity.
        /// </summary>
        /// <param name="referenceRecord">The reference record to convert.</param>
        private void CreateGNSSInstrumentSetupEntity(ReferenceRecord referenceRecord)
        {
            string referenceRecordId = referenceRecord?.ID;
            // The id keys the setup for baselines, and the point name is used to find or later
            // resolve the technical point. Both are needed.
            if (string.IsNullOrEmpty(referenceRecordId) || string.IsNullOrEmpty(referenceRecord.PointName))
            {
                return;
            }

            // If a reference point with this name is already known, its role becomes RoverAndBase.
            // Otherwise technicalPoint stays null and the setup is parked below.
            if (this.gnssReferenceTechnicalPointsByName.TryGetValue(referenceRecord.PointName, out TechnicalPoint technicalPoint))
            {
                technicalPoint.PointRole = PointRole.GnssMeasuredRtkRoverAndBase;
            }

            // The base-side setup starts at height 0 and is stamped with the reference record's
            // time.
            GNSSInstrumentSetupEntity gnssInstrumentSetup = new GNSSInstrumentSetupEntity
            {
                AntennaHeight = 0.0,
                TechnicalPoint = technicalPoint,
                PositionReferenceKind = PositionReferenceKind.AntennaReferencePoint,
                DataSource = dataSource,
                DateTime = referenceRecord.TimeStamp
            };

            // Find the AntennaRecord
            var antennaId = referenceRecord.AntennaID;
            if (!string.IsNullOrEmpty(antennaId) && this.antennaRecordByUniqueId.TryGetValue(antennaId, out AntennaRecord antennaRecord))
            {
                // This is the same antenna lookup as for baselines, so the antenna record must be
                // processed before this reference record.
                gnssInstrumentSetup.AntennaHeight = antennaRecord.MeasuredHeight.ToDistance(LinearUnit.UsSurveyFoot);
            }

            // Used by the Baselines
            this.gnssInstrumentSetupEntityByUniqueId.AddOrUpdate(referenceRecordId, gnssInstrumentSetup);

            // If the TechnicalPoint is not set, we will need it later, when we can resolve the points
            if (technicalPoint == null)
            {
                // The setup is parked under the point name. A second unresolved reference record
                // with the same name replaces the first, so only the last one is resolved later.
                this.unresolvedGnssInstrumentSetupEntityByName.AddOrUpdate(referenceRecord.PointName, gnssInstrumentSetup);
            }
        }

        /// <summary>
        /// Wraps the two satellite counts in a GNSSSvInfo without any checks.
        /// </summary>
        private GNSSSvInfo CreateGNSSSvInfo(int svAvailableCount, int svUsedCount)
        {
            return new GNSSSvInfo
            {
                SvUsedCount = svUsedCount,
                SvAvailableCount = svAvailableCount
            };
        }

        /// <summary>
        /// Each field is copied only when its Specified flag is set; unset fields keep Quality's
        /// defaults. The unit variance goes to MeanError, and the six VCV terms fill Q11 to Q33,
        /// the upper triangle of the symmetric 3×3 x/y/z matrix.
        /// </summary>
        private IQuality CreateQuality(QualityControl2 qualityControl2)
        {
            Quality quality = new Quality();
            if (qualityControl2.UnitVarianceSpecified)
            {
                quality.MeanError = qualityControl2.UnitVariance;
            }

            if (qualityControl2.VCVxxSpecified)
            {
                quality.Q11 = qualityControl2.VCVxx;
            }

            if (qualityControl2.VCVxySpecified)
            {
                quality.Q12 = qualityControl2.VCVxy;
            }

            if (qualityControl2.VCVxzSpecified)
            {
                quality.Q13 = qualityControl2.VCVxz;
            }

            if (qualityControl2.VCVyySpecified)
            {
                quality.Q22 = qualityControl2.VCVyy;
            }

            if (qualityControl2.VCVyzSpecified)
            {
                quality.Q23 = qualityControl2.VCVyz;
            }

            if (qualityControl2.VCVzzSpecified)
            {
                quality.Q33 = qualityControl2.VCVzz;
            }

            return quality;
        }

        /// <summary>
        /// Processes the <see cref="AntennaRecord"/>.
        /// </summary>
        /// <param name="antennaRecord">The antenna record.</param>
        private void ProcessAntennaRecord(AntennaRecord antennaRecord)
        {
            string antennaId = antennaRecord?.ID;
            // Antenna records without an id cannot be looked up by CreateGnssBaseline or
            // CreateGNSSInstrumentSetupEntity, so they are skipped.
            if (string.IsNullOrEmpty(antennaId))
            {
                return;
            }

            // This Antenna Record is processed later when we need it, it will need
            // the Point and the Reference that is in the PointRecord or ReferenceRecord
            this.antennaRecordByUniqueId.AddOrUpdate(antennaId, antennaRecord);
        }

        /// <summary>
        /// Processes the <see cref="GPSEquipmentRecord"/>.
        /// </summary>
        /// <param name="gpsEquipmentRecord">The gps equipment record.</param>
        private void ProcessGpsEquipmentRecord(GPSEquipmentRecord gpsEquipmentRecord)
        {
            string id = gpsEquipmentRecord?.ID;
            // Records without an id are skipped. A repeated id replaces the earlier record.
            if (string.IsNullOrEmpty(id))
            {
                return;
            }

            // This GPSEquipment Record is processed later when we need it, it will need
            // the Point and the Reference that is in the PointRecord or ReferenceRecord
            this.gpsEquipmentRecordsByUniqueId.AddOrUpdate(id, gpsEquipmentRecord);
        }

        /// <summary>
        /// Writes every collected baseline to the unit. Each one goes through
        /// EnsureMeasurementIsValid first, in the dictionary's value order.
        /// </summary>
        private void PutGNSSBaselines(ICatalogOperationUnit unit)
        {
            foreach (var gnssBaseline in this.gnssBaselineByUniqueId.Values)
            {
                EnsureMeasurementIsValid(gnssBaseline);
                unit.Put(dataSource, gnssBaseline, false);
            }
        }

        /// <summary>
        /// Matches the point record's name against setups parked by
        /// CreateGNSSInstrumentSetupEntity. On a match the setup gets this point, the point becomes
        /// RoverAndBase, and the entry is removed so a later record with the same name does not
        /// rebind it.
        /// </summary>
        private void UpdateUnresolvedGNSSInstrumentSetupEntity(PointRecord pointRecord, TechnicalPoint technicalPoint)
        {
            if (pointRecord == null || technicalPoint == null)
            {
                return;
            }

            if (!this.unresolvedGnssInstrumentSetupEntityByName.TryGetValue(pointRecord.Name, out GNSSInstrumentSetupEntity target))
            {
                return;
            }

            technicalPoint.PointRole = PointRole.GnssMeasuredRtkRoverAndBase;
            target.TechnicalPoint = technicalPoint;

            this.unresolvedGnssInstrumentSetupEntityByName.Remove(pointRecord.Name);
        }

        /// <summary>
        /// Fills the road result from grid deltas converted with the US survey foot unit. Derived
        /// distances are computed only while still NaN, so values set earlier win. For example, dE
        /// 3, dN 4 and dH 12 give a horizontal distance of 5 and a slope distance of 13.
        /// </summary>
        private static void ProcessGridDeltas(gridDeltaType gridDeltas, ITechnicalPoint technicalPoint, IRoadStakeoutResult roadStakeoutResult)
        {
            if (gridDeltas == null)
            {
                return;
            }

            if (gridDeltas.DeltaEastSpecified)
            {
                roadStakeoutResult.DeltaEasting = gridDeltas.DeltaEast.ToDistance(LinearUnit.UsSurveyFoot);
            }

            if (gridDeltas.DeltaNorthSpecified)
            {
                roadStakeoutResult.DeltaNorthing = gridDeltas.DeltaNorth.ToDistance(LinearUnit.UsSurveyFoot);
            }

            if (gridDeltas.DeltaElevationSpecified)
            {
                roadStakeoutResult.DeltaHeight = gridDeltas.DeltaElevation.ToDistance(LinearUnit.UsSurveyFoot);

                // Vertical distance follows the delta height only when it has not been set
                // already.
                if (double.IsNaN(roadStakeoutResult.VerticalDistance))
                {
                    roadStakeoutResult.VerticalDistance = roadStakeoutResult.DeltaHeight;
                }
            }

            if (double.IsNaN(roadStakeoutResult.HorizontalDistance))
            {
                // This uses the result's current easting and northing deltas, which may come from
                // an earlier step if this record left them unflagged.
                roadStakeoutResult.HorizontalDistance = System.Math.Sqrt(
                    roadStakeoutResult.DeltaEasting * roadStakeoutResult.DeltaEasting +
                    roadStakeoutResult.DeltaNorthing * roadStakeoutResult.DeltaNorthing);
            }

            if (double.IsNaN(roadStakeoutResult.SlopeDistance))
            {
                roadStakeoutResult.SlopeDistance = System.Math.Sqrt(
                    roadStakeoutResult.DeltaEasting * roadStakeoutResult.DeltaEasting +
                    roadStakeoutResult.DeltaNorthing * roadStakeoutResult.DeltaNorthing +
                    roadStakeoutResult.DeltaHeight * roadStakeoutResult.DeltaHeight);
            }

            // The design position is the measured position shifted by the deltas, with X taking
            // northing and Y taking easting. For example, (1000, 2000, 50) with dN 4, dE 3 and dH
            // -0.5 gives (1004, 2003, 49.5).
            if (roadStakeoutResult.DesignPosition == null && technicalPoint.Position.IsLocalGrid())
            {
                roadStakeoutResult.DesignPosition = new Position(technicalPoint.Position);
                roadStakeoutResult.DesignPosition.X += roadStakeoutResult.DeltaNorthing;
                roadStakeoutResult.DesignPosition.Y += roadStakeoutResult.DeltaEasting;
                roadStakeoutResult.DesignPosition.Z += roadStakeoutResult.DeltaHeight;
            }
        }

        /// <summary>
        /// This overload mirrors the road variant for point stakeout results. C# picks between the
        /// two by the static type of the third argument.
        /// </summary>
        private static void ProcessGridDeltas(gridDeltaType gridDeltas, ITechnicalPoint technicalPoint, IPointStakeoutResult stakeoutResult)
        {
            if (gridDeltas == null)
            {
                return;
            }

            if (gridDeltas.DeltaEastSpecified)
            {
                stakeoutResult.DeltaEasting = gridDeltas.DeltaEast.ToDistance(LinearUnit.UsSurveyFoot);
            }

            if (gridDeltas.DeltaNorthSpecified)
            {
                stakeoutResult.DeltaNorthing = gridDeltas.DeltaNorth.ToDistance(LinearUnit.UsSurveyFoot);
            }

            if (gridDeltas.DeltaElevationSpecified)
            {
                stakeoutResult.DeltaHeight = gridDeltas.DeltaElevation.ToDistance(LinearUnit.UsSurveyFoot);

                if (double.IsNaN(stakeoutResult.VerticalDistance))
                {
                    stakeoutResult.VerticalDistance = stakeoutResult.DeltaHeight;
                }
            }

            if (double.IsNaN(stakeoutResult.HorizontalDistance))
            {
                stakeoutResult.HorizontalDistance = System.Math.Sqrt(
                    stakeoutResult.DeltaEasting * stakeoutResult.DeltaEasting +
                    stakeoutResult.DeltaNorthing * stakeoutResult.DeltaNorthing);
            }

            if (double.IsNaN(stakeoutResult.SlopeDistance))
            {
                stakeoutResult.SlopeDistance = System.Math.Sqrt(
                    stakeoutResult.DeltaEasting * stakeoutResult.DeltaEasting +
                    stakeoutResult.DeltaNorthing * stakeoutResult.DeltaNorthing +
                    stakeoutResult.DeltaHeight * stakeoutResult.DeltaHeight);
            }

            if (stakeoutResult.DesignPosition == null && technicalPoint.Position.IsLocalGrid())
            {
                stakeoutResult.DesignPosition = new Position(technicalPoint.Position);
                stakeoutResult.DesignPosition.X += stakeoutResult.DeltaNorthing;
                stakeoutResult.DesignPosition.Y += stakeoutResult.DeltaEasting;
                stakeoutResult.DesignPosition.Z += stakeoutResult.DeltaHeight;
            }
        }

        /// <summary>
        /// Current chainage is the defined chainage minus the converted station delta, so
        /// DefinedChainage must already be set. For example, defined 1250 with a delta of 2 gives
        /// 1248. The grade is copied without unit conversion.
        /// </summary>
        private static void ProcessLinearDeltas(LinearDeltas linearDeltas, IRoadStakeoutResult roadStakeoutResult)
        {
            if (linearDeltas == null)
            {
                return;
            }

            if (linearDeltas.DeltaStationSpecified)
            {
                roadStakeoutResult.CurrentChainage = roadStakeoutResult.DefinedChainage - linearDeltas.DeltaStation.ToDistance(LinearUnit.UsSurveyFoot);
            }

            if (linearDeltas.DeltaOffsetSpecified)
            {
                roadStakeoutResult.DeltaOffset = linearDeltas.DeltaOffset.ToDistance(LinearUnit.UsSurveyFoot);
            }

            if (linearDeltas.DeltaElevationSpecified)
            {
                roadStakeoutResult.DeltaHeight = linearDeltas.DeltaElevation.ToDistance(LinearUnit.UsSurveyFoot);
            }

            if (linearDeltas.GradeToLineSpecified)
            {
                roadStakeoutResult.CenterlineGrade = linearDeltas.GradeToLine.ToDouble();
            }
        }

        private void ProcessStakeoutApplication(TechnicalPoint technicalPoint, Stakeout stakeout)
        {
            // Items and ItemsElementName are parallel arrays, where the element name at each index
            // tells which type the item is. Empty or mismatched arrays abort the whole stakeout.
            if (stakeout?.Items == null || stakeout.ItemsElementName == null ||
                stakeout.Items.Length == 0 || stakeout.Items.Length != stakeout.ItemsElementName.Length)
            {
                return;
            }

            // Non-design entries such as grid or linear deltas match no case and are skipped here.
            // The alignment handler reads them later through OfType.
            for (int itemIndex = 0; itemIndex < stakeout.ItemsElementName.Length; itemIndex++)
            {
                ItemsChoiceType itemType = stakeout.ItemsElementName[itemIndex];
                object item = stakeout.Items[itemIndex];

                switch (itemType)
                {
                    case ItemsChoiceType.AlignmentDesign:
                        this.ProcessStakeoutApplication(technicalPoint, item as AlignmentDesign, stakeout);
                        // Only the first design item is handled, because each case returns and
                        // later design items are never reached.
                        return;

                    case ItemsChoiceType.ArcDesign:
                        // Arc and line designs share the lineArcDesignType overload.
                        this.ProcessStakeoutApplication(technicalPoint, item as lineArcDesignType, stakeout);
                        return;

                    case ItemsChoiceType.DTMDesign:
                        this.ProcessStakeoutApplication(technicalPoint, item as DTMDesign, stakeout);
                        return;

                    case ItemsChoiceType.ElevationDesign:
                        this.ProcessStakeoutApplication(technicalPoint, item as ElevationDesign, stakeout);
                        return;

                    case ItemsChoiceType.LineDesign:
                        this.ProcessStakeoutApplication(technicalPoint, item as lineArcDesignType, stakeout);
                        return;

                    case ItemsChoiceType.PointDesign:
                        this.ProcessStakeoutApplication(technicalPoint, item as PointDesign, stakeout);
                        return;

                    case ItemsChoiceType.RoadDesign:
                        this.ProcessStakeoutApplication(technicalPoint, item as RoadDesign, stakeout);
                        return;

                    case ItemsChoiceType.SlopeDesign:
                        this.ProcessStakeoutApplication(technicalPoint, item as SlopeDesign, stakeout);
                        return;
                }
            }
        }

        private void ProcessStakeoutApplication(TechnicalPoint technicalPoint, SlopeDesign slopeDesign, Stakeout stakeout)
        {
        }

        private void ProcessStakeoutApplication(TechnicalPoint technicalPoint, RoadDesign roadDesign, Stakeout stakeout)
        {
        }

        private void ProcessStakeoutApplication(TechnicalPoint technicalPoint, ElevationDesign elevationDesign, Stakeout stakeout)
        {
        }

        private void ProcessStakeoutApplication(TechnicalPoint technicalPoint, DTMDesign dtmDesign, Stakeout stakeout)
        {
        }

        private void ProcessStakeoutApplication(TechnicalPoint technicalPoint, lineArcDesignType lineArcDesign, Stakeout stakeout)
        {
        }

        private void ProcessStakeoutApplication(TechnicalPoint technicalPoint, AlignmentDesign alignmentDesign, Stakeout stakeout)
        {
            // The alignment name is the grouping key for applications, so a design without one
            // produces nothing.
            if (technicalPoint == null || alignmentDesign == null || string.IsNullOrEmpty(alignmentDesign.Name) || stakeout == null)
            {
                return;
            }

            // The flag records on the point that it carries a road stakeout result.
            technicalPoint.PointFlags |= TechnicalPointFlags.RoadStakeoutResult;
            var roadStakeoutResult = new RoadStringlineStakeoutResult
            {
                TechnicalPoint = technicalPoint
            };

            if (alignmentDesign.StationSpecified)
            {
                // The station is set before ProcessLinearDeltas runs, because that method derives
                // the current chainage from it.
                roadStakeoutResult.DefinedChainage = alignmentDesign.Station.ToDistance(LinearUnit.UsSurveyFoot);
            }

            if (alignmentDesign.OffsetSpecified)
            {
                roadStakeoutResult.StringlineOffset = alignmentDesign.Offset.ToDistance(LinearUnit.UsSurveyFoot);
            }

            if (alignmentDesign.ElevationSpecified)
            {
                roadStakeoutResult.CenterlineHeight = alignmentDesign.Elevation.ToDistance(LinearUnit.UsSurveyFoot);
            }

            // The cast selects the road overload, and only the first grid-delta and first
            // linear-delta items are used. Linear deltas run second, so their flagged elevation
            // overwrites DeltaHeight after the grid step has already used the grid value for its
            // distances.
            ProcessGridDeltas(stakeout.Items.OfType<gridDeltaType>().FirstOrDefault(), technicalPoint, (IRoadStakeoutResult)roadStakeoutResult);
            ProcessLinearDeltas(stakeout.Items.OfType<LinearDeltas>().FirstOrDefault(), roadStakeoutResult);

            // One application exists per alignment name. Its DateTime comes from the point of the
            // first result seen, and it is kept both in the lookup dictionary and in the
            // stakeoutApplications list.
            if (!this.stakeoutApplicationsByAlignmentDesignId.TryGetValue(alignmentDesign.Name, out StakeoutApplication stakeoutApplication))
            {
                var stakeoutParameter = new StakeoutRoadStringlineParameter
                {
                    StringlineName = alignmentDesign.Name
                };

                stakeoutApplication = new StakeoutApplication
                {
                    DataSource = dataSource,
                    DateTime = technicalPoint.DateTime,
                    Parameter = stakeoutParameter
                };

                this.stakeoutApplicationsByAlignmentDesignId.Add(alignmentDesign.Name, stakeoutApplication);
                this.stakeoutApplications.Add(stakeoutApplication);
            }

            // Every result for this alignment is appended to that same application, in the order
            // the points arrive.
            stakeoutApplication.Results.Add(roadStakeoutResult);
        }
    }
}
