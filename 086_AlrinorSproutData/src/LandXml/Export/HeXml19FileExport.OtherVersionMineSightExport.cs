/*
 * Builds an in-memory version-19 LandXML document from a project and turns project data into the
 * document's element objects: groups, GNSS setup positions with RTK, satellite and tilt data,
 * total-station and robotic instrument setups, and camera images. GetLandXmlFile resets the
 * per-export state, evaluates the project view, fills the header and units, collects epochs from
 * every operation and then calls CreatmiviLorTPS. The two epoch lists are shared state.
 * CreateGPSPositionForId reads them by id to find tilt data, so they must be filled before any GPS
 * position is built. The protected overrides hook into the base exporter, and the private helpers
 * each build one element from one domain object.
 */
namespace Alrinor.Sprout.Data.LandXml.Export
{
    #region Using Directives

    using System;
    using System.Linq;

    using Alrinor.Sprout.Data.LandXml.HeXml.V19;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Dom.Imaging;
    using Alrinor.Sprout.Math;

    #endregion // Using Directives.

    #region HeXml19FileExport

    /// <summary>
    /// HeXml19FileExport
    /// <para>SW Version: MineSight 3D v2.2 to v6.0</para>
    /// </summary>
    internal sealed partial class HeXml19FileExport : LandXml12FileExport
    {
        /// <summary>
        /// Epochs keyed by setup or measurement id. CreateGPSPositionForId searches this list first
        /// for attitude (tilt) data. It is recreated on every GetLandXmlFile call.
        /// </summary>
        private IndexedList<IEpoch> _baselineEpochs;

        /// <summary>
        /// Fallback epoch list, searched by CreateGPSPositionForId only when the baseline list
        /// yields no attitude info for an id.
        /// </summary>
        private IndexedList<IEpoch> _positionEpochs;

        /// <summary>
        /// Document under construction. It is replaced at the start of each GetLandXmlFile call and
        /// returned at its end.
        /// </summary>
        private HexagonLandXML _xmlFile;

        /// <summary>
        /// Export projects to Xml file.
        /// </summary>
        /// <param name="proj">The project instance.</param>
        internal HexagonLandXML GetLandXmlFile(IProject proj)
        {
            // All three members are reset on each call. Without the reset, id lookups in the epoch
            // lists could match epochs left over from an earlier export.
            _baselineEpochs = new IndexedList<IEpoch>();
            _positionEpochs = new IndexedList<IEpoch>();
            _xmlFile = new HexagonLandXML();
            _xmlFile.version = HexagonLandXMLVersion.Item19;
            // The direct cast throws InvalidCastException if proj is not an IProjectView.
            // Everything after this line reads the evaluated project, not the argument.
            IProject project = ((IProjectView)proj).EvaluateView();

            // Create the main file header
            _xmlFile.FileHeader = CreateHeXmlFileHeader(
                project.Name,
                project.Creator,
                project.CreateTime,
                project.LastModifyTime,
                project.CoordinateSystem);

            // Privacy, software version and origin application are fixed constants, whatever the
            // project contains.
            _xmlFile.FileHeader.dataStatus = HexagonLandXMLPrivacy.@public;
            _xmlFile.FileHeader.softwareVersion = XmlFileExportUtilities.MineSightSoftwareVersion;
            _xmlFile.FileHeader.OriginApp = HexagonLandXMLOriginApp.MineSight;

            // Units come from the inherited _unitOfDistance field, not from the project.
            _xmlFile.Units = CreateUnit(_unitOfDistance);

            // Epochs must be collected from every operation before CreatmiviLorTPS runs, because
            // the GPS position builders look tilt info up by id in the epoch lists.
            foreach (IOperation operation in project.Operations)
            {
                CollectEpochs(operation);
            }

            CreatmiviLorTPS();

            return _xmlFile;
        }

        protected override HexagonLandXMLSourceSourceInfo CreateSourceInfoFromIMeasurement(IMeasurement measurement)
        {
            // Add the instrument setup information (for tilt info)
            IGNSSInstrumentSetup gpsSetup;
            // The lookup may return null. In that case no GPS position is built, but source info
            // is still returned.
            ISetup source = measurement.SourceGNSSInstrumentSetup();
            if (source != null)
            {
                // The cast yields null when the source setup is not a GNSS setup;
                // CreateGPSPositionForId then writes only the tilt data found under the setup id.
                gpsSetup = source as IGNSSInstrumentSetup;
                CreateGPSPositionForId(source.Id, gpsSetup);
            }

            // Source info is always built from the measurement id, whether or not a GNSS setup was
            // found above.
            return CreateSourceInfoFromZeroLengthBaseline(measurement.Id);
        }

        /// <summary>
        /// Creates the xml group from MeasurementGroup.
        /// </summary>
        /// <param name="point"></param>
        /// <returns>the LandXmlPointGroup value</returns>
        private HexagonLandXMLPlanFeaturesPlanFeatureCoordGeomCgPointsCgPntFeaturePointGroup CreateXmlGroupFromMeasurementGroup(
            ITechnicalPointType point)
        {
            // Only Pnt technical points get a group. Every other type returns null, and the caller
            // skips it.
            if (point.TechnicalPointTypeIdentifier != TechnicalPointTypeIdentifier.Pnt)
            {
                return null;
            }

            // First try the workspace group cache
            HexagonLandXMLPlanFeaturesPlanFeatureCoordGeomCgPointsCgPntFeaturePointGroup xmlGroup =
                _workspaceGroups[point.Id] as HexagonLandXMLPlanFeaturesPlanFeatureCoordGeomCgPointsCgPntFeaturePointGroup;

            if (xmlGroup != null)
            {
                return xmlGroup;
            }

            // The id is the point id cast to ulong. Code is fixed at 0, with its Specified flag
            // set so the value is written.
            xmlGroup = new HexagonLandXMLPlanFeaturesPlanFeatureCoordGeomCgPointsCgPntFeaturePointGroup();
            xmlGroup.id = (ulong)point.Id;
            xmlGroup.codeSpecified = true;
            xmlGroup.code = 0;

            xmlGroup.name = point.Name;

            xmlGroup.Raw =
                HexagonLandXMLPlanFeaturesPlanFeatureCoordGeomCgPointsCgPntFeaturePointGroupRaw.measurements;

            // Three-way mapping of the nullable flag: true gives yes, false gives no, null gives
            // undefined. Exactly one branch runs.
            if (point.BasePointCalcFlag == true)
            {
                xmlGroup.Calc = HexagonLandXMLPlanFeaturesPlanFeatureCoordGeomCgPointsCgPntFeaturePointGroupCalc.yes;
            }
            else if (point.BasePointCalcFlag == false)
            {
                xmlGroup.Calc = HexagonLandXMLPlanFeaturesPlanFeatureCoordGeomCgPointsCgPntFeaturePointGroupCalc.no;
            }
            else if (point.BasePointCalcFlag == null)
            {
                xmlGroup.Calc =
                    HexagonLandXMLPlanFeaturesPlanFeatureCoordGeomCgPointsCgPntFeaturePointGroupCalc.undefined;
            }

            // Try to match this group with the active workspace's groups.  That allows group info
            // to be exported when exporting groups.
            IWorkspaceGroup wsgrp = _workspaceGroups[((IMeasurementGroup)point).Id];
            if (wsgrp != null)
            {
                xmlGroup.gnssPointInfo = CreateGNSSPointInfo(wsgrp);
            }

            // Only newly built groups reach this line. Cache hits return earlier without adding
            // anything.
            _xmlGroups.Add(xmlGroup);

            return xmlGroup;
        }

        protected override void CreateXmlGroups()
        {
            // First pass over point groups. The direct cast to ITXPointType throws if a group does
            // not implement it. Nullable flags compare with "== true", so null maps to "no".
            CreateXmlGroups((group) =>
            {
                HexagonLandXMLPlanFeaturesPlanFeatureCoordGeomCgPointsCgPntFeaturePointGroup xmlGroup =
                    CreateXmlGroupFromPointGroup(group as IPointGroup);

                if (xmlGroup != null)
                {
                    // Now add the TPS-specific attributes to the group.
                    ITXPointType tx = (ITXPointType)group;

                    xmlGroup.trueHeight = tx.Zeroprism == true ? GeometricTruth.yes : GeometricTruth.no;
                    xmlGroup.isEccentric = tx.Eccentric == true ? GeometricTruth.yes : GeometricTruth.no;
                }
            });

            // Second pass over measurement groups. Non-Pnt items yield null, and no group is
            // created for them.
            CreateXmlGroups((point) =>
            {
                HexagonLandXMLPlanFeaturesPlanFeatureCoordGeomCgPointsCgPntFeaturePointGroup xmlGroup =
                    CreateXmlGroupFromMeasurementGroup(point);
            });
        }

        #region HeXmlRtkRoverInfo

        /// <summary>
        /// Creates the RtkRoverInfo object.
        /// </summary>
        /// <param name="rtkRoverInfo">The IGpsObservation representing a vehicle.</param>
        /// <returns>Returns the HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo</returns>
        private HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo CreateRtkRoverInfo(IGNSSRtkRoverInfo rtkRoverInfo)
        {
            HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo hexagonRtkInfo =
                new HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo();

            // The reference is the rover info's name, not an id.
            hexagonRtkInfo.referenceRef = rtkRoverInfo.Name;

            int refStationUsed = 0;
            // The station count is written only when positions exist. Example: PositionCount 0
            // with ReferenceStationCount 3 leaves numRefStationUsed unspecified.
            bool hasStationInfo = rtkRoverInfo.PositionCount > 0;
            if (hasStationInfo == true)
            {
                refStationUsed = rtkRoverInfo.ReferenceStationCount;
                hexagonRtkInfo.numRefStationUsedSpecified = true;
                hexagonRtkInfo.numRefStationUsed = refStationUsed;
            }

            // An Unknown message format is left out of the element instead of being mapped.
            if (rtkRoverInfo.MessageFormat != CorrectionMessageFormat.Unknown)
            {
                hexagonRtkInfo.dataFormat = ToGNSSRTKFormat(rtkRoverInfo.MessageFormat);
            }

            // NetworkConnection is used without a null check, so the rover info must carry one.
            IGNSSNetworkConnection gnssNetworkConnection = rtkRoverInfo.NetworkConnection;

            if (gnssNetworkConnection.IPAddress != null)
            {
                hexagonRtkInfo.ipAddress = gnssNetworkConnection.IPAddress;
            }

            if (gnssNetworkConnection.MountPoint != null)
            {
                hexagonRtkInfo.mountpoint = gnssNetworkConnection.MountPoint;
            }

            // A port of 0 or below counts as "not set" and is omitted.
            if (gnssNetworkConnection.Port > 0)
            {
                hexagonRtkInfo.portSpecified = true;
                hexagonRtkInfo.port = gnssNetworkConnection.Port;
            }

            if (gnssNetworkConnection.NetworkCorrection != NetworkCorrectionKind.None)
            {
                hexagonRtkInfo.networkTypeSpecified = true;
                hexagonRtkInfo.networkType = ToGNSSNetworkType(gnssNetworkConnection.NetworkCorrection);
            }

            // The measurement entity is three parents up. The direct cast throws if that ancestor
            // is another type.
            GNSSMeasurementEntity measurementEntities = (GNSSMeasurementEntity)rtkRoverInfo.Parent.Parent.Parent;

            // With no baseline flags, neither network attribute is written. Otherwise
            // networkSolution is true only when the VirtualReferenceStation bit is set. For
            // example, flags of VirtualReferenceStation plus any other bit still give true.
            if (measurementEntities.BaselineFlags != GNSSBaselineFlags.None)
            {
                hexagonRtkInfo.networkSolutionSpecified = true;
                hexagonRtkInfo.networkSolution =
                    (measurementEntities.BaselineFlags & GNSSBaselineFlags.VirtualReferenceStation) ==
                    GNSSBaselineFlags.VirtualReferenceStation;

                hexagonRtkInfo.insideRTKNetworkSpecified = true;
                hexagonRtkInfo.insideRTKNetwork = measurementEntities.IsInsideRtkNetwork();
            }

            return hexagonRtkInfo;
        }

        #endregion // HeXmlRtkRoverInfo.

        /// <summary>
        /// Creates the satellite info.
        /// </summary>
        /// <param name="svInfo">The svInfo parameter.</param>
        /// <returns>Returns the HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo</returns>
        private HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo CreateSatelliteInfo(IGNSSSvInfo svInfo)
        {
            HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo hexagonSatelliteInfo =
                new HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo();

            // GPS counts are copied only when positive, and are cast to uint.
            if (svInfo.SvAvailableCount > 0)
            {
                hexagonSatelliteInfo.GPSSatTracked = (uint)svInfo.SvAvailableCount;
            }

            if (svInfo.SvUsedCount > 0)
            {
                hexagonSatelliteInfo.GPSSatUsed = (uint)svInfo.SvUsedCount;
            }

            // The baseline is two parents up from the sv info, and the direct cast throws
            // otherwise. Each constellation block below runs only when that baseline carries info
            // for it.
            GNSSBaseline baseline = (GNSSBaseline)svInfo.Parent.Parent;
            IGNSSSvInfo glonassSvInfo = baseline.GlonassSvInfo;
            if (glonassSvInfo != null)
            {
                hexagonSatelliteInfo.GLONASSSatTracked = (uint)glonassSvInfo.SvAvailableCount;
                hexagonSatelliteInfo.GLONASSSatUsed = (uint)glonassSvInfo.SvUsedCount;
                hexagonSatelliteInfo.GLONASSSatTrackedSpecified = true;
                hexagonSatelliteInfo.GLONASSSatUsedSpecified = true;
            }

            IGNSSSvInfo beidouSvInfo = (IGNSSSvInfo)baseline.BeidouSvInfo;
            if (beidouSvInfo != null)
            {
                hexagonSatelliteInfo.BEIDOUSatTracked = (uint)beidouSvInfo.SvAvailableCount;
                hexagonSatelliteInfo.BEIDOUSatUsed = (uint)beidouSvInfo.SvUsedCount;
                hexagonSatelliteInfo.BEIDOUSatUsedSpecified = true;
            }

            IGNSSSvInfo galileoSvInfo = baseline.GalileoSvInfo;
            if (galileoSvInfo != null)
            {
                hexagonSatelliteInfo.GALILEOSatTracked = (uint)galileoSvInfo.SvAvailableCount;
                hexagonSatelliteInfo.GALILEOSatUsed = (uint)galileoSvInfo.SvUsedCount;
                hexagonSatelliteInfo.GALILEOSatTrackedSpecified = true;
            }

            return hexagonSatelliteInfo;
        }

        /// <summary>
        /// Creates GNSS position info.
        /// </summary>
        /// <param name="measurement">The measurement parameter.</param>
        /// <returns></returns>
        protected override HexagonLandXMLPlanFeaturesPlanFeatureCoordGeomCgPointsCgPntFeaturePointGroupGNSSPointInfo CreateGNSSPointInfoFromIMeasurement(
            IMeasurement measurement)
        {
            // An empty point info is returned unless the measurement is an ITrigonometricLeveling.
            HexagonLandXMLPlanFeaturesPlanFeatureCoordGeomCgPointsCgPntFeaturePointGroupGNSSPointInfo
                hexagonGNSSPointInfo =
                new HexagonLandXMLPlanFeaturesPlanFeatureCoordGeomCgPointsCgPntFeaturePointGroupGNSSPointInfo();

            // Create the TPS-specific sections.
            if (measurement is ITrigonometricLeveling)
            {
                // A null setup means only tilt data found under the measurement id in the epoch
                // lists goes into the position.
                hexagonGNSSPointInfo.GPSPositionVelocity = CreateGPSPositionForId(measurement.Id, null);
            }

            return hexagonGNSSPointInfo;
        }

        /// <summary>
        /// Creates the GPS position for id.
        /// </summary>
        /// <param name="id">The id of the setup or measurement</param>
        /// <param name="gpsSetup">The IGPSPositionInfo parameter or null.</param>
        /// <returns></returns>
        private HexagonLandXMLSurveyGPSSetupGPSPosition CreateGPSPositionForId(
            ulong id,
            IGNSSInstrumentSetup gpsSetup)
        {
            HexagonLandXMLSurveyGPSSetupGPSPosition hexagonGPSPosition =
                new HexagonLandXMLSurveyGPSSetupGPSPosition();

            // This block and the next apply only when a setup is given. With a null setup the
            // position holds only tilt info, or nothing.
            if (gpsSetup != null)
            {
                ITechnicalPointType technicalPoint = gpsSetup.TechnicalPoint;

                hexagonGPSPosition.targetPntRef = technicalPoint.Name;
                // The quality indicator is mapped to the XML enum by its numeric value.
                hexagonGPSPosition.GPSQuality =
                    (HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality)gpsSetup.QualityIndicator;

                // Add satellite information.
                if (gpsSetup.SvAvailableCount > 0 || gpsSetup.SvUsedCount > 0)
                {
                    hexagonGPSPosition.SatelliteInfo = CreateSatelliteInfo((IGNSSSvInfo)gpsSetup);
                }
            }

            // Instrument setup can only be real-time.
            // Now add the instrument setup information (for RTK info)
            if (gpsSetup != null)
            {
                IGNSSRtkRoverInfo roverInfo = gpsSetup.RtkRoverInfo;
                if (roverInfo != null)
                {
                    hexagonGPSPosition.RTKInfo = CreateRtkRoverInfo(roverInfo);
                }

                // The tilt flag and antenna height offset are always marked specified for a setup,
                // even when they are zero or false.
                hexagonGPSPosition.tiltCompensatedSpecified = true;
                hexagonGPSPosition.tiltCompensated = gpsSetup.IsTiltCompensated;
                hexagonGPSPosition.verticalOffset = gpsSetup.AntennaHeightOffset;
                hexagonGPSPosition.verticalOffsetSpecified = true;
            }

            // Baseline epochs take priority. The position epoch list is consulted only when the
            // first lookup gives no attitude info.
            IGNSSAttitudeInfo tiltInfo = _baselineEpochs[id] as IGNSSAttitudeInfo;
            if (tiltInfo == null)
            {
                tiltInfo = _positionEpochs[id] as IGNSSAttitudeInfo;
            }

            if (tiltInfo != null)
            {
                hexagonGPSPosition.TiltInfo = new HexagonLandXMLSurveyGPSSetupGPSPositionTiltInfo();
                HexagonLandXMLSurveyGPSSetupGPSPositionTiltInfo hexagonGPSPositionVelocity = hexagonGPSPosition.TiltInfo;

                // Real angles are written only for a non-null, non-zero quaternion. Pitch goes to
                // tilt, yaw to tiltDirection and roll to antennaHeading, each converted from
                // radians. Each quality falls back to 0.0 when AttitudeQuality is null.
                if (tiltInfo.Attitude != null && tiltInfo.Attitude != Quaternion4D.Zero)
                {
                    hexagonGPSPositionVelocity.tilt = AngleUtilities.RadianToGon(tiltInfo.Attitude.Pitch);
                    hexagonGPSPositionVelocity.tiltQualitySpecified = true;
                    hexagonGPSPositionVelocity.tiltQuality = tiltInfo.AttitudeQuality != null
                        ? tiltInfo.AttitudeQuality.PitchQuality
                        : 0.0;

                    hexagonGPSPositionVelocity.tiltDirection = AngleUtilities.RadianToGon(tiltInfo.Attitude.Yaw);
                    hexagonGPSPositionVelocity.tiltDirectionQualitySpecified = true;
                    hexagonGPSPositionVelocity.tiltDirectionQuality = tiltInfo.AttitudeQuality != null
                        ? tiltInfo.AttitudeQuality.YawQuality
                        : 0.0;

                    hexagonGPSPositionVelocity.antennaHeading = AngleUtilities.RadianToGon(tiltInfo.Attitude.Roll);
                    hexagonGPSPositionVelocity.antennaHeadingQualitySpecified = true;
                    hexagonGPSPositionVelocity.antennaHeadingQuality = tiltInfo.AttitudeQuality != null
                        ? tiltInfo.AttitudeQuality.RollQuality
                        : 0.0;
                }
                else
                {
                    // No attitude available: NaN indicates that the angles are not known.
                    hexagonGPSPositionVelocity.tilt = Double.NaN;
                    hexagonGPSPositionVelocity.tiltDirection = Double.NaN;
                    hexagonGPSPositionVelocity.antennaHeading = Double.NaN;
                }

                // A zero quaternion passes this test. The angular velocity, lever arm, max tilt
                // and raw quaternion are therefore still written even when the angles above were
                // set to NaN.
                if (tiltInfo.Attitude != null)
                {
                    Quaternion4D q = tiltInfo.Attitude;
                    HexagonLandXMLSurveyGPSSetupGPSPositionTiltInfoAngularVelocity angularVelocity =
                        new HexagonLandXMLSurveyGPSSetupGPSPositionTiltInfoAngularVelocity();
                    angularVelocity.northing = tiltInfo.AngularVelocityNorthing;
                    angularVelocity.easting = tiltInfo.AngularVelocityEasting;
                    angularVelocity.up = tiltInfo.AngularVelocityUp;
                    // The velocity quality element is created only when quality data exists.
                    // Otherwise AngularVelocity carries only the three components.
                    if (tiltInfo.AngularVelocityQuality != null)
                    {
                        angularVelocity.Quality = new HexagonLandXMLSurveyGPSSetupGPSPositionTiltInfoAngularVelocityQuality();
                        angularVelocity.Quality.northingQuality = tiltInfo.AngularVelocityQuality.NorthingQuality;
                        angularVelocity.Quality.eastingQuality = tiltInfo.AngularVelocityQuality.EastingQuality;
                        angularVelocity.Quality.upQuality = tiltInfo.AngularVelocityQuality.UpQuality;
                    }

                    hexagonGPSPositionVelocity.AngularVelocity = angularVelocity;

                    HexagonLandXMLSurveyGPSSetupGPSPositionTiltInfoLeverArm leverArm =
                        new HexagonLandXMLSurveyGPSSetupGPSPositionTiltInfoLeverArm();
                    leverArm.northing = tiltInfo.LeverArmNorthing;
                    leverArm.easting = tiltInfo.LeverArmEasting;
                    leverArm.up = tiltInfo.LeverArmUp;
                    hexagonGPSPositionVelocity.LeverArm = leverArm;

                    hexagonGPSPositionVelocity.maxTilt = tiltInfo.MaximumTilt;
                    hexagonGPSPositionVelocity.maxTiltQuality = tiltInfo.MaximumTiltQuality;
                    hexagonGPSPositionVelocity.maxTiltQualitySpecified = true;
                    hexagonGPSPositionVelocity.AttitudeQuaternion = new QuaternionType();
                    // Components map N to n, X to i, Y to j and Z to k.
                    hexagonGPSPositionVelocity.AttitudeQuaternion.n = q.N;
                    hexagonGPSPositionVelocity.AttitudeQuaternion.i = q.X;
                    hexagonGPSPositionVelocity.AttitudeQuaternion.j = q.Y;
                    hexagonGPSPositionVelocity.AttitudeQuaternion.k = q.Z;
                }
            }

            return hexagonGPSPosition;
        }

        #region TPS Methods

        /// <summary>
        /// Creates the surveys total station instrument.
        /// </summary>
        /// <param name="originSetup"></param>
        /// <param name="tx"></param>
        /// <returns></returns>
        protected override HexagonLandXMLSurveyTPSInstrumentSetup CreatmiviLorTPSInstrumentSetup(
            HexagonLandXMLSurveySourceSource originSetup,
            ITXPointType tx)
        {
            HexagonLandXMLSurveyTPSInstrumentSetup instrumentSetup = new HexagonLandXMLSurveyTPSInstrumentSetup();

            // Id is the point id as text. Both desc and description receive the same Description.
            instrumentSetup.id = tx.Id.ToString();
            instrumentSetup.name = tx.Name;
            instrumentSetup.desc = tx.Description;
            instrumentSetup.description = tx.Description;

            instrumentSetup.devicePntRef = originSetup.pntRef;

            // All five correction flags are always written as true.
            instrumentSetup.slopeCorrected = true;
            instrumentSetup.temperatureCorrected = true;
            instrumentSetup.pressureCorrected = true;
            instrumentSetup.humidityCorrected = true;
            instrumentSetup.curvatureRefractionCorrected = true;

            // Defaults come from the origin source and the shared device precisions. The
            // TotalStationData block below may override them.
            instrumentSetup.targetHeightSpecified = true;
            instrumentSetup.targetHeight = originSetup.targetHeight;
            instrumentSetup.trueHeightSpecified = true;
            instrumentSetup.trueHeight = true;
            instrumentSetup.totalStationMaxInputOption = true;
            instrumentSetup.hzAngleStandError = _devicePrecisions.HzAngleStandardError;


            // For a TotalStationData, trueHeight becomes Zeroprism == true, so null gives false.
            // Its own horizontal error replaces the device default. A prism offset with a value
            // replaces the target height. Example: Zeroprism null and PrismOffset 0.1 give
            // trueHeight false and targetHeight 0.1.
            TotalStationData tsd = tx as TotalStationData;
            if (tsd != null)
            {
                instrumentSetup.trueHeight = tsd.Zeroprism == true;
                instrumentSetup.hzAngleStandError = tsd.HzAngleStandardError;

                if (tsd.PrismOffset != null)
                {
                    instrumentSetup.targetHeight = tsd.PrismOffset.Value;
                }
            }

            return instrumentSetup;
        }

        /// <summary>
        /// Creates the surveys robotic tps instrument.
        /// </summary>
        /// <param name="instrumentSetup"></param>
        /// <param name="robotData"></param>
        protected override void CreatmiviLorRoboticTPSInstrument(
            HexagonLandXMLSurveyTPSInstrumentSetup instrumentSetup,
            ITXPointType robotData)
        {
            // The setup passed in is changed in place, and the method ends by attaching the auto
            // element as its Item.
            instrumentSetup.totalStationMaxInputOption = true;

            RobotData rd = robotData as RobotData;
            // These two overwrite earlier values for every robot type. Only the block below needs
            // the concrete RobotData.
            instrumentSetup.trueHeight = robotData.Zeroprism == true;
            instrumentSetup.hzAngleStandError = robotData.HzAngleStandardError;

            HexagonLandXMLSurveyTPSInstrumentSetupTotalStationAuto auto =
                new HexagonLandXMLSurveyTPSInstrumentSetupTotalStationAuto();

            auto.hzAngleStandError = robotData.HzAngleStandardError;

            if (rd != null)
            {
                auto.vAngleStandError = rd.VAngleStandardError;

                if (rd.PrismOffset != null)
                {
                    instrumentSetup.targetHeight = rd.PrismOffset.Value;
                }

                if (rd.SearchHeight != null)
                {
                    auto.searchHeight = rd.SearchHeight.Value;
                    auto.searchHeightSpecified = true;
                }

                // Only the four listed range modes are mapped. Any other value leaves rangeMode at
                // its default.
                if (rd.RangeMode != null)
                {
                    switch (rd.RangeMode.Value)
                    {
                        case RangeMode.Track:
                            auto.rangeMode = robotRangeMode.track;
                            break;
                        case RangeMode.Tracking:
                            auto.rangeMode = robotRangeMode.tracking;
                            break;
                        case RangeMode.Standard:
                            auto.rangeMode = robotRangeMode.standard;
                            break;
                        case RangeMode.Tolerance:
                            auto.rangeMode = robotRangeMode.tolerance;
                            break;
                    }
                }

                // Set whenever the data is a RobotData, so rangeMode is written even when
                // RangeMode is null.
                auto.rangeModeSpecified = true;
            }

            instrumentSetup.Item = auto;
        }

        /// <summary>
        /// Creates the TPS camera information needed to add to the instrument setup.
        /// </summary>
        /// <param name="imageInfo">The imageInfo parameter.</param>
        /// <returns>Returns the HexagonLandXMLSurveyTPSCalibrationCameraInfo</returns>
        private HexagonLandXMLSurveyTPSCalibrationCameraInfo CreateCameraCalibrationFromCameraData(
            ICameraCalibration imageInfo)
        {
            HexagonLandXMLSurveyTPSCalibrationCameraInfo cameraInfo = new HexagonLandXMLSurveyTPSCalibrationCameraInfo();

            // Identifiers in this element are strings. Ids and sizes are turned to text with
            // ToString.
            cameraInfo.uniqueID = imageInfo.Id.ToString();

            cameraInfo.Pixel_x = imageInfo.XPixelScale;
            cameraInfo.Pixel_y = imageInfo.YPixelScale;
            cameraInfo.PixelSize = imageInfo.XPixelSize;

            // for every camera calibration there is a chip window
            HexagonLandXMLSurveyTPSCalibrationChipWindow chipWindow =
                new HexagonLandXMLSurveyTPSCalibrationChipWindow();

            // Chip height and width are written as integer text.
            int height = imageInfo.Height;
            cameraInfo.ChipDimensionHeight = height.ToString();
            int width = imageInfo.Width;
            cameraInfo.ChipDimensionWidth = width.ToString();

            cameraInfo.DistortionK1 = imageInfo.K2;

            IChipWindow chipWindowData = imageInfo.ChipWindow;
            chipWindow.uniqueID = chipWindowData.Id.ToString();
            // Doubles use ToString with the current culture, so the decimal separator follows the
            // running system's settings.
            chipWindow.Xposition = chipWindowData.Position.x.ToString();
            chipWindow.Yposition = chipWindowData.Position.y.ToString();
            chipWindow.ChipWindowWidth = chipWindowData.Width.ToString();

            // The camera info refers to the chip window only by its uniqueID string.
            cameraInfo.ChipWindow = chipWindow.uniqueID;

            // The projection center is taken from the exterior orientation's principal point.
            double projCenterX = imageInfo.ExteriorOrientation.PrincipalPoint.x;
            double projCenterY = imageInfo.ExteriorOrientation.PrincipalPoint.y;
            double projCenterZ = imageInfo.ExteriorOrientation.PrincipalPoint.z;
            double phi = imageInfo.ExteriorOrientation.Phi;
            double theta = imageInfo.ExteriorOrientation.Theta;
            double kappa = imageInfo.ExteriorOrientation.Kappa;

            cameraInfo.ProjectionCenterX = projCenterX;
            cameraInfo.ProjectionCenterY = projCenterY;
            cameraInfo.ProjectionCenterZ = projCenterZ;
            cameraInfo.Theta = theta;
            cameraInfo.Kappa = kappa;

            return cameraInfo;
        }

        /// <summary>
        /// Creates the surveys tps image.
        /// </summary>
        /// <param name="origMeasurement">The measurement parameter.</param>
        /// <param name="imageInfo">The imageInfo parameter.</param>
        /// <returns>Returns the TPSImage</returns>
        private TPSImage CreatmiviLorTPSImage(
            IMeasurement origMeasurement,
            IImage imageInfo)
        {
            TPSImage tpsImage = new TPSImage();

            // lookup the measured point on the measurement (observation). 
            ITechnicalPointType targetPoint = origMeasurement.TargetTechnicalPoint();
            // pntRef is set only when the measurement has a target point. Otherwise it stays
            // unset.
            if (targetPoint != null)
            {
                tpsImage.pntRef = targetPoint.Name;
            }

            HexagonLandXMLSurveyTPSTotalMeasLink measurementLink = new HexagonLandXMLSurveyTPSTotalMeasLink();
            // The image links to its measurement by the measurement's name.
            measurementLink.measDirRef = origMeasurement.Name;

            tpsImage.TotalMeasLink = measurementLink;

            tpsImage.uniqueID = imageInfo.Id.ToString();

            // The interior orientation, camera calibration and chip window (below) are all
            // referenced by id text.
            tpsImage.InteriorOrient = imageInfo.InteriorOrientation.uniqueID.ToString();

            tpsImage.CameraType = ToCameraType(imageInfo.CameraKind);
            tpsImage.CameraCalib = imageInfo.CameraCalibration.Id.ToString();

            tpsImage.Position = new PointXYZ();

            // The position is copied component by component from the image's position.
            tpsImage.Position.x = imageInfo.Position.GetX();
            tpsImage.Position.y = imageInfo.Position.GetY();
            tpsImage.Position.z = imageInfo.Position.GetZ();

            tpsImage.horizAngle = imageInfo.HorizontalAngle;
            tpsImage.vertAngle = imageInfo.VerticalAngle;

            // The exterior orientation comes from the image's camera calibration, not from the
            // image itself.
            tpsImage.ExteriorOrientation = CreateExteriorOrientationFromImageData(imageInfo);

            tpsImage.ChipWindow = imageInfo.ChipWindow.uniqueID.ToString();

            // Inclination for every camera calibration
            IInclination inclination = imageInfo.Inclination;

            // Inclination is used without a null check, so every image must carry one.
            tpsImage.InclinationLength = inclination.Length;
            tpsImage.InclinationCross = inclination.Cross;

            return tpsImage;
        }

        /// <summary>
        /// Creates the exterior orientation from image data.
        /// </summary>
        /// <param name="imageInfo">The imageInfo parameter.</param>
        /// <returns></returns>
        private TPSImageExteriorOrientation CreateExteriorOrientationFromImageData(
            IImage imageInfo)
        {
            TPSImageExteriorOrientation exteriorOrientation =
                new TPSImageExteriorOrientation();

            // These are the same principal point and angles that
            // CreateCameraCalibrationFromCameraData reads. The image and its calibration therefore
            // carry the same projection center.
            double projCenterX = imageInfo.CameraCalibration.ExteriorOrientation.PrincipalPoint.x;
            double projCenterY = imageInfo.CameraCalibration.ExteriorOrientation.PrincipalPoint.y;
            double projCenterZ = imageInfo.CameraCalibration.ExteriorOrientation.PrincipalPoint.z;
            double phi = imageInfo.CameraCalibration.ExteriorOrientation.Phi;
            double theta = imageInfo.CameraCalibration.ExteriorOrientation.Theta;
            double kappa = imageInfo.CameraCalibration.ExteriorOrientation.Kappa;

            exteriorOrientation.ProjectionCenterX = projCenterX;
            exteriorOrientation.ProjectionCenterY = projCenterY;
            exteriorOrientation.ProjectionCenterZ = projCenterZ;
            // Unlike the camera info, this element writes all three angles: Phi, Theta and Kappa.
            exteriorOrientation.Phi = phi;
            exteriorOrientation.Theta = theta;
            exteriorOrientation.Kappa = kappa;

            return exteriorOrientation;
        }

        #endregion // TPS Methods.
    }

    #endregion // HeXml19FileExport.
}
