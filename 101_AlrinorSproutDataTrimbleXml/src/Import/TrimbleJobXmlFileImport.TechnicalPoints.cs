using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Serialization;

using Alrinor.Sprout.Data.TrimbleXml.Base;
using Alrinor.Sprout.Data.TrimbleXml.JobXml;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;
using Attribute = Alrinor.Sprout.Data.TrimbleXml.JobXml.Attribute;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Model.Extensions;

#if STANDALONE_IMPORT
#endif

namespace Alrinor.Sprout.Data.TrimbleXml.Import
{
    partial class TrimbleJobXmlFileImport : TrimbleXmlFile
    {
        #region Methods

        private static PointRole ToPointRole(pointCreationType pointCreationType, surveyMethodType surveyMethodType, classificationType classificationType)
        {
            // classification already leading
            PointRole pointRole = PointRole.Unknown;
            switch (classificationType)
            {
                case classificationType.Adjusted:
                case classificationType.NetworkAdjusted:
                    pointRole = PointRole.NetworkAdjustment;
                    break;
                case classificationType.Averaged:
                    pointRole = PointRole.Calculated;
                    break;
                case classificationType.Control:
                    pointRole = PointRole.GnssControl;
                    break;
            }
            if (pointRole == PointRole.Unknown)
            {
                switch (pointCreationType)
                {
                    case pointCreationType.Coordinates:
                        pointRole = PointRole.Design;
                        break;

                    case pointCreationType.FourPointIntersection:
                    case pointCreationType.BearingAndDistanceFromAPoint:
                    case pointCreationType.BearingDistancePointIntersection:
                    case pointCreationType.BearingVerticalPlaneIntersection:
                    case pointCreationType.BearingDistanceIntersection:
                    case pointCreationType.BearingBearingIntersection:
                    case pointCreationType.DistanceDistanceIntersection:
                    case pointCreationType.ProjectPointToArc:
                    case pointCreationType.CogoCalculated:
                    case pointCreationType.AlignmentOffsetCalculated:
                    case pointCreationType.RemoteObject:
                    case pointCreationType.RemoteObjectBasePoint:
                    case pointCreationType.MatchedPair:
                    case pointCreationType.MatchedPairHidden:
                    case pointCreationType.MeanTurnedAngleHidden:
                    case pointCreationType.LaserOffset:
                    case pointCreationType.CopiedPoint:
                    case pointCreationType.ProjectPointToLine:
                    case pointCreationType.ProjectPointToLineDefinedByAzimuth:
                    case pointCreationType.PhotogrammetryIntersection:
                    case pointCreationType.PointOnPlane:
                        pointRole = PointRole.Calculated;
                        break;

                    case pointCreationType.FromABaseline:
                    case pointCreationType.GpsStaticObservation:
                    case pointCreationType.GpsFastStaticObservation:
                    case pointCreationType.GpsRTKControlPoint:
                    case pointCreationType.GpsRTKQuickMark:
                    case pointCreationType.Gps2PointOffset:
                    case pointCreationType.Gps4PointIntersection:
                    case pointCreationType.GpsCheckShot:
                    case pointCreationType.GpsLoggingInitialisation:
                    case pointCreationType.GpsStakeOutObservation:
                    case pointCreationType.GpsCalibrationPoint:
                    case pointCreationType.GpsSingleAutonomousPoint:
                    case pointCreationType.GpsAverageAutonomousPoint:
                    case pointCreationType.GpsContinuousDistancePoint:
                    case pointCreationType.GpsContinuousTimePoint:
                    case pointCreationType.GpsContinuousDistanceAndTimePoint:
                    case pointCreationType.GpsContinuousDistanceOrTimePoint:
                    case pointCreationType.GpsContinuousStopAndGoPt:
                    case pointCreationType.GpsContinuousOffsetPointOne:
                    case pointCreationType.GpsContinuousOffsetPointTwo:
                    case pointCreationType.GpsContinuousOffsetLeftPoint:
                    case pointCreationType.GpsContinuousOffsetRightPoint:
                    case pointCreationType.FromABaselineWithErrorDistribution:
                    case pointCreationType.GpsTiltCompensatedPoint:
                        pointRole = PointRole.GNSSBaseStation;
                        break;

                    case pointCreationType.AzimuthOnly:
                    case pointCreationType.AngleOnly:
                    case pointCreationType.AnglesOnly:
                    case pointCreationType.HorizontalAngleOnly:
                    case pointCreationType.DirectReading:
                    case pointCreationType.AverageMeasurements:
                    case pointCreationType.AngleOffset:
                    case pointCreationType.HorizontalAngleOffset:
                    case pointCreationType.VerticalAngleOffset:
                    case pointCreationType.DistanceOffset:
                    case pointCreationType.DualPrismOffset:
                    case pointCreationType.CircularObject:
                    case pointCreationType.MeanTurnedAngle:
                    case pointCreationType.TraverseAdjusted:
                    case pointCreationType.TurnedAngleAndDistance:
                        pointRole = PointRole.TpsReferenceOrigin;
                        break;

                    case pointCreationType.FromBase:
                        pointRole = PointRole.GnssControl;
                        break;

                    case pointCreationType.LevelObservation:
                        return PointRole.LevelMeasured;
                    case pointCreationType.ReducedLevelObservation:
                        return PointRole.LevelRelative;

                }
            }

            switch (surveyMethodType)
            {
                case surveyMethodType.KeyedIn:
                    return pointRole != PointRole.Unknown ? pointRole : PointRole.Design;

                case surveyMethodType.Autonomous:
                    return pointRole != PointRole.Unknown ? pointRole : PointRole.SPP;

                case surveyMethodType.Float:
                    switch (pointRole)
                    {
                        case PointRole.Unknown:
                        case PointRole.GNSSBaseStation:
                            return PointRole.GNSSFloatMeasuredRTK;
                        default:
                            return pointRole;
                    }

                case surveyMethodType.Fix:
                    switch (pointRole)
                    {
                        case PointRole.Unknown:
                        case PointRole.GNSSBaseStation:
                            return PointRole.GNSSPhaseMeasuredRTK;
                        default:
                            return pointRole;
                    }

                case surveyMethodType.Code:
                case surveyMethodType.WAAS:
                case surveyMethodType.Inertial:
                case surveyMethodType.NetworkFloat:
                case surveyMethodType.NetworkFix:
                case surveyMethodType.OmniSTARHP:
                case surveyMethodType.OmniSTARVBS:
                case surveyMethodType.xFillFloat:
                case surveyMethodType.xFillFix:
                    return pointRole != PointRole.Unknown ? pointRole : PointRole.GNSSBaseStation;

                case surveyMethodType.SingleWireLeveling:
                case surveyMethodType.ThreeWireLeveling:
                case surveyMethodType.ElectronicLevel:
                case surveyMethodType.TrigLeveling:
                case surveyMethodType.Leveling:
                    return PointRole.LevelMeasured;

                case surveyMethodType.RTK:
                case surveyMethodType.NetworkRTK:
                case surveyMethodType.RTKxFill:
                    return PointRole.GnssUncertaint;

                default:
                    return pointRole;
            }
        }

        private TechnicalPoint CreateTechnicalPoint(PointRecord pointRecord)
        {
            var pointId = pointRecord?.ID;
            if (string.IsNullOrEmpty(pointId) || string.IsNullOrEmpty(pointRecord.Name))
            {
                return null;
            }
            var technicalPoint = CreateTechnicalPoint(pointRecord.Name, CreatePosition(pointRecord), ToPointRole(pointRecord.Method, pointRecord.SurveyMethod, pointRecord.Classification), pointRecord.TimeStamp, ToPointInfo(pointRecord.Description1, pointRecord.Description2, pointRecord.Notes));
            if (pointRecord.DeletedSpecified && pointRecord.Deleted == booleanType.@false)
            {
                technicalPoint.PointFlags |= TechnicalPointFlags.IsActive;
            }
            if (pointRecord.ClassificationSpecified && pointRecord.Classification == classificationType.Stakeout)
            {
                technicalPoint.PointFlags |= TechnicalPointFlags.IsStakeoutPosition;
            }
            if (!string.IsNullOrEmpty(pointRecord.Code))
            {
                ProcessCode(pointRecord.Code, pointRecord.Features, technicalPoint);
            }

            technicalPointsByUniqueId.AddOrUpdate(pointId, technicalPoint);
            technicalPointsByName.AddOrUpdate(pointRecord.Name, technicalPoint);
            technicalPointsNameToUniqueId.AddOrUpdate(pointRecord.Name, pointId);

            if (pointRecord.Method == pointCreationType.FromBase)
            {
                gnssReferenceTechnicalPointsByName.AddOrUpdate(pointRecord.Name, technicalPoint);
            }

            return technicalPoint;
        }

        private TechnicalPoint CreateTechnicalPoint(Point point)
        {
            var pointId = point?.ID;
            if (string.IsNullOrEmpty(pointId) || string.IsNullOrEmpty(point.Name))
            {
                return null;
            }

            var technicalPoint = CreateTechnicalPoint(point.Name, CreatePosition(point), ToPointRole(pointCreationType.Unknown, point.SurveyMethod, point.Classification), DateTime.MinValue, ToPointInfo(point.Description1, point.Description2, null));
            if (point.ClassificationSpecified && point.Classification == classificationType.Stakeout)
            {
                technicalPoint.PointFlags |= TechnicalPointFlags.IsStakeoutPosition;
            }
            if (!string.IsNullOrEmpty(point.Code))
            {
                ProcessCode(point.Code, point.Features, technicalPoint);
            }

            technicalPointsByUniqueId.AddOrUpdate(pointId, technicalPoint);
            technicalPointsByName.AddOrUpdate(point.Name, technicalPoint);
            technicalPointsNameToUniqueId.AddOrUpdate(point.Name, pointId);

            return technicalPoint;
        }

        private TechnicalPoint CreateTechnicalPoint(string pointId, IPosition position, PointRole pointRole, DateTime dateTime, string note)
        {
            var technicalPoint = new TechnicalPoint()
            {
                AbstractPoint = GetOrCreateAbstractPoint(pointId),
                Position = position ?? UndefinedPosition,
                PointRole = pointRole,
                DateTime = dateTime,
                DataSource = dataSource,
                Info = !string.IsNullOrEmpty(note) ? new PointInfo { Note = note } : null
            };
            return technicalPoint;
        }

        private AbstractPoint GetOrCreateAbstractPoint(string pointId)
        {
            AbstractPoint abstractPoint = null;
            if (!string.IsNullOrEmpty(pointId) && !abstractPoints.TryGetValue(pointId, out abstractPoint))
            {
                abstractPoint = new AbstractPoint(pointId);
                abstractPoints.AddChecked(abstractPoint.PointId, abstractPoint);
            }
            return abstractPoint;
        }

        private void ProcessCode(string code, Feature[] features, TechnicalPoint technicalPoint)
        {
            if (string.IsNullOrEmpty(code))
            {
                return;
            }
            if (codesByName.TryGetValue(code, out Code cleanCode))
            {
                code = cleanCode.Name;
            }
            var codeInstance = new CodeInstance(code) { DataSource = dataSource };
            if (features != null)
            {
                foreach (Feature feature in features.Where(f => string.Equals(f.Name, code, StringComparison.InvariantCultureIgnoreCase) && f.Items != null))
                {
                    foreach (Attribute attribute in feature.Items.Where(a => a.Name != null && a.Value != null))
                    {
                        if (codeInstance.Attributes == null)
                        {
                            codeInstance.Attributes = new Dictionary<string, object>();
                        }
                        object value = attribute.Value;
                        switch (attribute.Type)
                        {
                            case attributeType.Numeric:
                                if (double.TryParse(attribute.Value, NumberStyles.Any, CultureInfo.InvariantCulture, out double doubleValue))
                                {
                                    value = doubleValue;
                                }
                                break;
                            case attributeType.Integer:
                                if (int.TryParse(attribute.Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out int intValue))
                                {
                                    value = intValue;
                                }
                                break;
                        }
                        codeInstance.Attributes.AddOrUpdate(attribute.Name, value);
                    }
                }
            }
            technicalPoint.AbstractPoint.CodeInstances = new List<ICodeInstance>() { codeInstance };
            ProcessImage(codeInstance, technicalPoint);
        }

        private void PutTechnicalPoints(ICatalogOperationUnit unit)
        {
            foreach (TechnicalPoint technicalPoint in technicalPointsByUniqueId.Values)
            {
                if (technicalPoint.Position?.HasXYOrZ() == true)
                {
                    unit.Put(dataSource, technicalPoint, false);
                }
            }
        }

        #endregion
    }
}
