using static Alrinor.Sprout.Math.Units.UnitExtensions;
using Alrinor.Sprout.Data.LandXml.HeXml.V16;
using Alrinor.Sprout.Dom.Features;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml16FileImport : LandXml12FileImport
    {
    #region Stakeout Parameters

        private Dom.Stakeout.Applications.IStakeoutParameter CreateStakeoutArcParameter(RefLineCommon refLineCommon)
        {
            Dom.Stakeout.Applications.StakeoutArcParameter arc = null;
            Dom.ICoordinateReferenceSystem crs = null;

            // Only a missing or empty RefLineType stops the arc. An empty name is accepted and
            // copied as it stands.
            if (string.IsNullOrEmpty(refLineCommon?.RefLineType))
            {
                return null;
            }

            arc = new Dom.Stakeout.Applications.StakeoutArcParameter();
#if OTHER_DOMAIN_VERSION
            arc.Name = refLineCommon.RefLineName;
#endif
            // One coordinate reference system is built per arc and shared by the start, center and
            // end positions, so all three are read in the same datum and grid.
            crs = CreateCoordinateReferenceSystem(refLineCommon.RefLineAreaUnit, refLineCommon.RefLineJobName, 
                refLineCommon.RefLineDatumKind, refLineCommon.RefLineDatumKindSpecified, refLineCommon.RefLineLocalGridKind, 
                refLineCommon.RefLineLocalGridKindSpecified);
            arc.StartPosition = CreatePosition(crs, refLineCommon.RefLineArcStartPointEasting, refLineCommon.RefLineArcStartPointEastingSpecified, 
                refLineCommon.RefLineArcStartPointNorthing, refLineCommon.RefLineArcStartPointNorthingSpecified, 
                refLineCommon.RefLineArcStartPointOrthoHt, refLineCommon.RefLineArcStartPointOrthoHtSpecified);
            // The coordinate type is set on the returned position object, so CreatePosition must
            // never return null here. The center position keeps whatever type CreatePosition gives
            // it.
#if OTHER_DOMAIN_VERSION
            arc.StartPosition.CoordinateType = refLineCommon.RefLineArcStartPointCoordType;
#endif
#if OTHER_DOMAIN_VERSION
            arc.CenterPosition = CreatePosition(crs, refLineCommon.RefLineArcCenterPointEasting, refLineCommon.RefLineArcCenterPointEastingSpecified,
                refLineCommon.RefLineArcCenterPointNorthing, refLineCommon.RefLineArcCenterPointNorthingSpecified,
                refLineCommon.RefLineArcCenterPointOrthoHt, refLineCommon.RefLineArcCenterPointOrthoHtSpecified);
#endif

            // Length and radius are set only when the file flags them as present; otherwise the
            // parameter keeps its own defaults rather than reading as zero.
            if (refLineCommon.RefLineArcLengthSpecified)
            {
                // The stored number is read in the import's LinearUnit, so the same value means a
                // different distance under another unit.
                arc.Length = refLineCommon.RefLineArcLength.ToDistance(LinearUnit);
            }
            if (refLineCommon.RefLineArcRadiusSpecified)
            {
                arc.Radius = refLineCommon.RefLineArcRadius.ToDistance(LinearUnit);
            }
#if OTHER_DOMAIN_VERSION
            arc.Direction = refLineCommon.RefLineArcRotationDirection;
#endif
            arc.EndPosition = CreatePosition(crs, refLineCommon.RefLineArcEndPointEasting, refLineCommon.RefLineArcEndPointEastingSpecified,
                refLineCommon.RefLineArcEndPointNorthing, refLineCommon.RefLineArcEndPointNorthingSpecified,
                refLineCommon.RefLineArcEndPointOrthoHt, refLineCommon.RefLineArcEndPointOrthoHtSpecified);
#if OTHER_DOMAIN_VERSION
            arc.EndPosition.CoordinateType = refLineCommon.RefLineArcEndPointCoordType;
#endif

            // Settings shared by all stakeout kinds are applied last, after the arc-specific
            // values are in place.
            ProcessStakeoutParameter(refLineCommon, arc);
            return arc;
        }

        private Dom.Stakeout.Applications.IStakeoutParameter CreateStakeoutLineSegmentParameter(RefLineCommon refLineCommon)
        {
            Dom.Stakeout.Applications.StakeoutLineSegmentParameter line = null;
            Dom.ICoordinateReferenceSystem crs = null;

            // Unlike the arc, a line segment also needs a name; without one no parameter is built.
            if (string.IsNullOrEmpty(refLineCommon?.RefLineType) || string.IsNullOrEmpty(refLineCommon.RefLineName))
            {
                return null;
            }

            line = new Dom.Stakeout.Applications.StakeoutLineSegmentParameter();
#if OTHER_DOMAIN_VERSION
            line.Name = refLineCommon.RefLineName;
#endif
            crs = CreateCoordinateReferenceSystem(refLineCommon.RefLineAreaUnit, refLineCommon.RefLineJobName, 
                refLineCommon.RefLineDatumKind, refLineCommon.RefLineDatumKindSpecified, refLineCommon.RefLineLocalGridKind, 
                refLineCommon.RefLineLocalGridKindSpecified);

            line.StartPosition = CreatePosition(crs, refLineCommon.RefLineStartPointEast, refLineCommon.RefLineStartPointEastSpecified, 
                refLineCommon.RefLineStartPointNorth, refLineCommon.RefLineStartPointNorthSpecified, 
                refLineCommon.RefLineStartPointOrthoHt, refLineCommon.RefLineStartPointOrthoHtSpecified);
#if OTHER_DOMAIN_VERSION
            line.StartPosition.CoordinateType = refLineCommon.RefLineStartPointCoordType;
#endif

            line.EndPosition = CreatePosition(crs, refLineCommon.RefLineEndPointEast, refLineCommon.RefLineEndPointEastSpecified,
                refLineCommon.RefLineEndPointNorth, refLineCommon.RefLineEndPointNorthSpecified,
                refLineCommon.RefLineEndPointOrthoHt, refLineCommon.RefLineEndPointOrthoHtSpecified);
#if OTHER_DOMAIN_VERSION
            line.EndPosition.CoordinateType = refLineCommon.RefLineEndPointCoordType;
#endif

            // Each optional value is copied only when its Specified flag is set, so an absent
            // length, azimuth or grade is never stored as zero.
            if (refLineCommon.RefLineLengthSpecified)
            {
                line.Length = refLineCommon.RefLineLength.ToDistance(LinearUnit);
            }
            if (refLineCommon.RefLineAzimuthSpecified)
            {
                // The azimuth is read in the import's AngularUnit.
                line.Azimuth = refLineCommon.RefLineAzimuth.ToAngle(AngularUnit);
            }
            if (refLineCommon.RefLineGradeSpecified)
            {
                // The grade is copied without unit conversion.
                line.Grade = refLineCommon.RefLineGrade;
            }

            ProcessStakeoutParameter(refLineCommon, line);
            return line;
        }

        /// <summary>
        /// Builds the parameter for a reference-line record, or null when its type is empty or its
        /// main class is not handled.
        /// </summary>
        private Dom.Stakeout.Applications.IStakeoutParameter CreateStakeoutParameters(RefLineCommon refLineCommon)
        {
            if (string.IsNullOrEmpty(refLineCommon?.RefLineType))
            {
                return null;
            }
            // The dispatch uses the main class, not RefLineType. RefLineType only has to be
            // non-empty, and a main class outside the three handled values yields null.
            var rlType = (string) refLineCommon.RiRefLineMainClass;
            if ("ReferenceLine" == rlType)
            {
                return CreateStakeoutReferenceFeatureParameter(refLineCommon);
            }
            else if("RoadRunnerDtmName" == rlType)
            {
                return CreateStakeoutLineSegmentParameter(refLineCommon);
            }
            else if("StringlineType" == rlType)
            {
                return CreateStakeoutArcParameter(refLineCommon);
            }
            return null;
        }

        /// <summary>
        /// Entry point for one application record. Only reference-line and road records give a
        /// parameter; any other record type gives null.
        /// </summary>
        private Dom.Stakeout.Applications.IStakeoutParameter CreateStakeoutParameters(ApplicationType applicationType)
        {
            if (applicationType is RefLineCommon refLineCommon)
            {
                return CreateStakeoutParameters(refLineCommon);
            }
            else if (applicationType is HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)
            {
                return CreateStakeoutParameters(hexagonLandXMLApplicationResultsApplicationRoadRunnerRoad);                
            }

            return null;
        }

        /// <summary>
        /// Road tasks are told apart by exact, case-sensitive task names. An empty name or an
        /// unknown task gives null.
        /// </summary>
        private Dom.Stakeout.Applications.IStakeoutParameter CreateStakeoutParameters(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad)
        {
            // These strings must match the task names stored in the file exactly.
            const string CrossSection = "CrossSection";
            const string Layer = "Layer";
            const string Slope = "Slope";
            const string XSlope = "XSlope";
            const string Surface = "Surface";
            const string Stringline = "Stringline";

            var taskName = applicationRoadRunnerRoad?.RoadTaskType;
            if (string.IsNullOrEmpty(taskName))
            {
                return null;
            }
            switch (taskName)
            {
                case CrossSection:
                    return CreateStakeoutRoadCrownParameter(applicationRoadRunnerRoad);
                case Layer:
                    return CreateStakeoutRoadLayerParameter(applicationRoadRunnerRoad);
                case Slope:
                    return CreateStakeoutRoadSlopeParameter(applicationRoadRunnerRoad);
                case Stringline:
                    return CreateStakeoutRoadStringlineParameter(applicationRoadRunnerRoad);
                case XSlope:
                    return CreateStakeoutRoadXSlopeParameter(applicationRoadRunnerRoad);
                case Surface:
                    return CreateStakeoutRoadDtmParameter(applicationRoadRunnerRoad);
            }
            return null;
        }

        /// <summary>
        /// Returns null when the type or name is missing. Otherwise it returns a parameter that
        /// points at a line or area imported earlier, so lines and areas must be loaded before this
        /// runs.
        /// </summary>
        private Dom.Stakeout.Applications.IStakeoutParameter CreateStakeoutReferenceFeatureParameter(RefLineCommon refLineCommon)
        {
            Dom.Stakeout.Applications.StakeoutReferenceFeatureParameter reference = null;

            if (!string.IsNullOrEmpty(refLineCommon?.RefLineType) && !string.IsNullOrEmpty(refLineCommon.RefLineName))
            {
                reference = new Dom.Stakeout.Applications.StakeoutReferenceFeatureParameter();

                // A name found among lines is used first; areas are searched only when no line has
                // that name, so a line wins over an area sharing the name. If neither has it, the
                // parameter is still returned, with no reference feature.
                if (Lines.TryGetValue(refLineCommon.RefLineName, out Line line))
                {
                    reference.ReferenceFeature = line;
                }
                if (reference.ReferenceFeature == null && Areas.TryGetValue(refLineCommon.RefLineName, out Area area))
                {
                    reference.ReferenceFeature = area;
                }

                ProcessStakeoutParameter(refLineCommon, reference);
            }

            return reference;
        }

        /// <summary>
        /// Only the right stringline name and the two crown descriptions are taken from the record.
        /// </summary>
        private Dom.Stakeout.Applications.IStakeoutParameter CreateStakeoutRoadCrownParameter(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad)
        {
            var crown = new Dom.Stakeout.Applications.StakeoutRoadCrownParameter();
#if OTHER_DOMAIN_VERSION
            crown.RightCrownDescription = applicationRoadRunnerRoad.RoadRightCrownDescription;
#endif
            crown.RightStringlineName = applicationRoadRunnerRoad.RoadRightStringlineName;
#if OTHER_DOMAIN_VERSION
            crown.LeftCrownDescription = applicationRoadRunnerRoad.RoadLeftCrownDescription;
#endif
            ProcessStakeoutParameter(applicationRoadRunnerRoad, crown);
            return crown;
        }

        /// <summary>
        /// The surface task refers to its terrain model only by job name; no model is loaded here.
        /// </summary>
        private Dom.Stakeout.Applications.IStakeoutParameter CreateStakeoutRoadDtmParameter(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad)
        {
            var dtm = new Dom.Stakeout.Applications.StakeoutRoadDTMParameter();
#if OTHER_DOMAIN_VERSION
            dtm.JobName = applicationRoadRunnerRoad.RRDTMJobName;
#endif
            ProcessStakeoutParameter(applicationRoadRunnerRoad, dtm);
            return dtm;
        }

        /// <summary>
        /// Only the right-hand layer description and stringline name are copied from the record.
        /// </summary>
        private Dom.Stakeout.Applications.IStakeoutParameter CreateStakeoutRoadLayerParameter(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad)
        {
            var layer = new Dom.Stakeout.Applications.StakeoutRoadLayerParameter();
#if OTHER_DOMAIN_VERSION
            layer.RightLayerDescription = applicationRoadRunnerRoad.RoadRightLayerDescription;
#endif
            layer.RightStringlineName = applicationRoadRunnerRoad.RoadRightStringlineName;
            ProcessStakeoutParameter(applicationRoadRunnerRoad, layer);
            return layer;
        }
        #endregion Stakeout Parameters
    }
}
