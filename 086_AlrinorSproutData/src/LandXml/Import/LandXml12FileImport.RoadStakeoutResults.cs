using static Alrinor.Sprout.Math.Units.UnitExtensions;
using Alrinor.Sprout.Dom;
using System;
using System.Collections.Generic;
using Alrinor.Sprout.Dom.Cogo;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geomatics.Contracts;
using Alrinor.Sprout.Geomatics.Math;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Persistence.Contracts;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal partial class LandXml12FileImport : LandXmlFileImport
    {
        protected Alrinor.Sprout.Dom.IPosition CreatePosition(Alrinor.Sprout.Dom.ICoordinateReferenceSystem coordinateReferenceSystem,double easting,bool isEastingSpecified,double northing,bool isNorthingSpecified,double orthometricHeight,bool isOrthometricHeightSpecified,double ellipsoidalHeight,bool isEllipsoidalHeightSpecified)
        {
            double eastingDistance;
            double northingDistance;
            double height;
            IPosition result;
            // The height taken comes from the reference system's height kind, and only when the
            // file supplied that height. An orthometric system with only an ellipsoidal height
            // falls through to NaN height, and so does the reverse.
            if (coordinateReferenceSystem.HeightKind == HeightKind.Orthometric && isOrthometricHeightSpecified)
            {
                if (isEastingSpecified)
                {
                    // Easting and northing are converted with LinearUnit and heights with
                    // HeightUnit, so the two can differ in the file.
                    eastingDistance = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistance(easting, LinearUnit);
                }
                else
                {
                    eastingDistance = double.NaN;
                }
                if (isNorthingSpecified)
                {
                    northingDistance = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistance(northing, LinearUnit);
                }
                else
                {
                    northingDistance = double.NaN;
                }
                height = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistance(orthometricHeight, HeightUnit);
            }
            else
            {
                if (coordinateReferenceSystem.HeightKind == HeightKind.Ellipsoidal && isEllipsoidalHeightSpecified)
                {
                    if (isEastingSpecified)
                    {
                        eastingDistance = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistance(easting, LinearUnit);
                    }
                    else
                    {
                        eastingDistance = double.NaN;
                    }
                    if (isNorthingSpecified)
                    {
                        northingDistance = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistance(northing, LinearUnit);
                    }
                    else
                    {
                        northingDistance = double.NaN;
                    }
                    height = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistance(ellipsoidalHeight, HeightUnit);
                }
                else
                {
                    if (isEastingSpecified)
                    {
                        eastingDistance = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistance(easting, LinearUnit);
                    }
                    else
                    {
                        eastingDistance = double.NaN;
                    }
                    if (isNorthingSpecified)
                    {
                        northingDistance = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistance(northing, LinearUnit);
                    }
                    else
                    {
                        northingDistance = double.NaN;
                    }
                    // No matching height is available, so the position is kept horizontal with a
                    // NaN height while still declared three-dimensional.
                    height = double.NaN;
                }
            }
            // Position takes northing before easting.
            Alrinor.Sprout.Dom.Position position = new Alrinor.Sprout.Dom.Position(coordinateReferenceSystem, northingDistance, eastingDistance, height, DimensionKind.ThreeDimensional);
            // A position that is not defined yields null rather than a partial position, so
            // callers must handle null.
            if (!Alrinor.Sprout.Data.LandXml.Conversion.IsPositionDefined(position))
            {
                result = null;
            }
            else
            {
                result = position;
            }
            return result;
        }

        /// <summary>
        /// Exposes the live dictionary of referenced instrument measurements. Callers share it and
        /// can change it.
        /// </summary>
        protected Dictionary<string, ITPSInstrumentMeasurement> ReferencedMeasurements
        {
            get
            {
                return referencedMeasurements;
            }
        }

        /// <summary>
        /// Codes 0 to 3 map to the four slope-direction kinds. Any other number, non-numeric text,
        /// null or an empty string gives Undefined.
        /// </summary>
        protected static SlopeAndDirectionKind ToSlopeAndDirectionKind(string roadSlopeType)
        {
            SlopeAndDirectionKind result;
            int value;
            if (!string.IsNullOrEmpty(roadSlopeType) && int.TryParse(roadSlopeType, out value))
            {
                switch (value)
                {
                    case 0:
                        {
                            result = SlopeAndDirectionKind.UpLeft;
                            break;
                        }
                    case 1:
                        {
                            result = SlopeAndDirectionKind.UpRight;
                            break;
                        }
                    case 2:
                        {
                            result = SlopeAndDirectionKind.DownLeft;
                            break;
                        }
                    case 3:
                        {
                            result = SlopeAndDirectionKind.DownRight;
                            break;
                        }
                    default:
                        {
                            result = SlopeAndDirectionKind.Undefined;
                            break;
                        }
                }
            }
            else
            {
                result = SlopeAndDirectionKind.Undefined;
            }
            return result;
        }

        protected static void ProcessDesignPosition(IRoadStakeoutResult roadStakeoutResult)
        {
            // A null result is ignored so callers can pass every stakeout result without checking
            // first.
            if (roadStakeoutResult != null)
            {
#if OTHER_DOMAIN_VERSION
                IPosition surveyPosition = roadStakeoutResult.SurveyPoint != null ? roadStakeoutResult.SurveyPoint.Position : null;
#endif
                // An existing defined design position is never overwritten. Only a missing or
                // undefined one is rebuilt from the survey point.
#if OTHER_DOMAIN_VERSION
                if (roadStakeoutResult.DesignPosition == null || !((IShape)roadStakeoutResult.DesignPosition).IsDefined)
                {
                    // A design point is derived when both horizontal deltas are known or the
                    // height delta alone is known. A point with height only can still get NaN
                    // northing and easting here.
                    if ((!double.IsNaN(roadStakeoutResult.DeltaNorthing) && !double.IsNaN(roadStakeoutResult.DeltaEasting)) || !double.IsNaN(roadStakeoutResult.DeltaOrthometricHeight))
                    {
                        if (surveyPosition != null && ((IShape)surveyPosition).IsDefined)
                        {
                            // Design point = survey point minus delta, per axis. Example: survey N
                            // 1000.50, dN 0.20 gives design N 1000.30. A NaN delta or a NaN survey
                            // height carries NaN into that axis, and the result keeps the survey
                            // point's dimension.
                            Alrinor.Sprout.Dom.Position designPosition = new Alrinor.Sprout.Dom.Position(new CoordinateReferenceSystem(surveyPosition.CoordinateReferenceSystem), surveyPosition.Northing - roadStakeoutResult.DeltaNorthing, surveyPosition.Easting - roadStakeoutResult.DeltaEasting, surveyPosition.Z - roadStakeoutResult.DeltaOrthometricHeight, ((IShape)surveyPosition).GetDimension());
                            roadStakeoutResult.DesignPosition = designPosition;
                        }
                    }
                }
#endif
            }
        }

        /// <summary>
        /// Crown delta uses the stringline and vertical offset on the side of the surface grade.
        /// Right uses the right values, and every other grade, Undefined included, uses the left.
        /// </summary>
        protected static void ProcessRoadCrownSurveyResult(IRoadCrownSurveyResult roadCrownSurveyResult)
        {
#if OTHER_DOMAIN_VERSION
            ((IRoadSurveyResult)roadCrownSurveyResult).DeltaOffset = ((IRoadSurveyResult)roadCrownSurveyResult).HorizontalOffsetReferenceFeature - (roadCrownSurveyResult.SurfaceGrade == SurfaceGradeKind.Right ? roadCrownSurveyResult.OffsetRightStringline : roadCrownSurveyResult.OffsetLeftStringline);
#endif
#if OTHER_DOMAIN_VERSION
            ((IRoadSurveyResult)roadCrownSurveyResult).DeltaHeight = roadCrownSurveyResult.SurfaceGrade == SurfaceGradeKind.Right ? (((IRoadSurveyResult)roadCrownSurveyResult).VerticalOffsetReferenceFeature - roadCrownSurveyResult.VerticalOffsetRight) : (((IRoadSurveyResult)roadCrownSurveyResult).VerticalOffsetReferenceFeature - roadCrownSurveyResult.VerticalOffsetLeft);
#endif
        }

        /// <summary>
        /// Order matters: the vertical offset to the reference feature is recomputed from survey
        /// height minus design Z before DeltaHeight reads it. A missing survey point or design
        /// position gives NaN instead of throwing. Example: survey height 12.40, design Z 12.25,
        /// layer delta 0.10 gives a vertical offset of 0.15 and DeltaHeight 0.05.
        /// </summary>
        protected static void ProcessRoadLayerSurveyResult(IRoadLayerSurveyResult roadLayerSurveyResult)
        {
#if OTHER_DOMAIN_VERSION
            ((IRoadSurveyResult)roadLayerSurveyResult).DeltaOffset = ((IRoadSurveyResult)roadLayerSurveyResult).HorizontalOffsetReferenceFeature - roadLayerSurveyResult.HorizontalOffsetLayer;
#endif
#if OTHER_DOMAIN_VERSION
            ((IRoadSurveyResult)roadLayerSurveyResult).VerticalOffsetReferenceFeature = (roadLayerSurveyResult.SurveyPoint?.Height ?? double.NaN) - (roadLayerSurveyResult.DesignPosition?.Z ?? double.NaN);
#endif
#if OTHER_DOMAIN_VERSION
            ((IRoadSurveyResult)roadLayerSurveyResult).DeltaHeight = ((IRoadSurveyResult)roadLayerSurveyResult).VerticalOffsetReferenceFeature - roadLayerSurveyResult.DeltaHeightLayer;
#endif
        }

        /// <summary>
        /// Slope, stringline and cross-slope checks all follow the same rule: each delta is the
        /// reference-feature offset minus the design offset for that element. The stored vertical
        /// offset is used as is, unlike layer results.
        /// </summary>
        protected static void ProcessRoadSlopmiviLorResult(IRoadSlopmiviLorResult roadSlopmiviLorResult)
        {
#if OTHER_DOMAIN_VERSION
            ((IRoadSurveyResult)roadSlopmiviLorResult).DeltaOffset = ((IRoadSurveyResult)roadSlopmiviLorResult).HorizontalOffsetReferenceFeature - roadSlopmiviLorResult.HorizontalOffsetHinge;
#endif
#if OTHER_DOMAIN_VERSION
            ((IRoadSurveyResult)roadSlopmiviLorResult).DeltaHeight = ((IRoadSurveyResult)roadSlopmiviLorResult).VerticalOffsetReferenceFeature - roadSlopmiviLorResult.VerticalOffsetHinge;
#endif
        }

        protected static void ProcessRoadStringlinmiviLorResult(IRoadStringlinmiviLorResult roadStringlinmiviLorResult)
        {
#if OTHER_DOMAIN_VERSION
            ((IRoadSurveyResult)roadStringlinmiviLorResult).DeltaOffset = ((IRoadSurveyResult)roadStringlinmiviLorResult).HorizontalOffsetReferenceFeature - roadStringlinmiviLorResult.HorizontalOffsetStringline;
#endif
#if OTHER_DOMAIN_VERSION
            ((IRoadSurveyResult)roadStringlinmiviLorResult).DeltaHeight = ((IRoadSurveyResult)roadStringlinmiviLorResult).VerticalOffsetReferenceFeature - roadStringlinmiviLorResult.VerticalOffsetStringline;
#endif
        }

        protected static void ProcessRoadXSlopmiviLorResult(IRoadXSlopmiviLorResult roadXSlopmiviLorResult)
        {
#if OTHER_DOMAIN_VERSION
            ((IRoadSurveyResult)roadXSlopmiviLorResult).DeltaOffset = ((IRoadSurveyResult)roadXSlopmiviLorResult).HorizontalOffsetReferenceFeature - roadXSlopmiviLorResult.HorizontalOffsetCrossSlope;
#endif
#if OTHER_DOMAIN_VERSION
            ((IRoadSurveyResult)roadXSlopmiviLorResult).DeltaHeight = ((IRoadSurveyResult)roadXSlopmiviLorResult).VerticalOffsetReferenceFeature - roadXSlopmiviLorResult.VerticalOffsetCrossSlope;
#endif
        }

        /// <summary>
        /// The match is exact and ordinal, so case or whitespace differences give Undefined.
        /// </summary>
        protected static SurfaceGradeKind ToSurfaceGradeKind(string crossSlopeType)
        {
            SurfaceGradeKind result;
            if (!string.IsNullOrEmpty(crossSlopeType))
            {
                if (crossSlopeType.Equals(CrossSlopeTypeLeft))
                {
                    result = SurfaceGradeKind.Left;
                }
                else if (crossSlopeType.Equals(CrossSlopeTypeRight))
                {
                    result = SurfaceGradeKind.Right;
                }
                else
                {
                    result = SurfaceGradeKind.Undefined;
                }
            }
            else
            {
                result = SurfaceGradeKind.Undefined;
            }
            return result;
        }

        /// <summary>
        /// 0 means perpendicular and 1 means horizontal. Anything else, including unparsable text,
        /// gives Undefined.
        /// </summary>
        protected static OffsetDirectionKind ToOffSetDirectionKind(string rrOffsetDirectionMethod)
        {
            if (!string.IsNullOrEmpty(rrOffsetDirectionMethod))
            {
                int value;
                if (int.TryParse(rrOffsetDirectionMethod, out value))
                {
                    if (value == 0)
                    {
                        return OffsetDirectionKind.Perpendicular;
                    }
                    if (value == 1)
                    {
                        return OffsetDirectionKind.Horizontal;
                    }
                    return OffsetDirectionKind.Undefined;
                }
                else
                {
                    return OffsetDirectionKind.Undefined;
                }
            }
            else
            {
                return OffsetDirectionKind.Undefined;
            }
        }

        /// <summary>
        /// Codes 0 to 20 are cast straight to SegmentKind, so the enum's numeric values must stay
        /// aligned with the file codes. Out-of-range or unparsable input gives the enum's zero
        /// value.
        /// </summary>
        protected static SegmentKind ToSegmentKind(string rrCentreLineType)
        {
            SegmentKind result;
            int value;
            if (!string.IsNullOrEmpty(rrCentreLineType) && int.TryParse(rrCentreLineType, out value))
            {
                if (value >= 0 && value <= 20)
                {
                    result = (SegmentKind)value;
                }
                else
                {
                    result = default(SegmentKind);
                }
            }
            else
            {
                result = default(SegmentKind);
            }
            return result;
        }
    }
}
