using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.HeXml.V18;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Dom.Stakeout;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Utility.Collections;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    internal sealed partial class HeXml18FileExport : LandXml12FileExport
    {
        /// <summary>
        /// Returns null for a null setup, which the caller skips. Every optional numeric field is
        /// written only when its value is not NaN, and each sets its matching Specified flag so the
        /// serializer emits it.
        /// </summary>
        private HexagonLandXMLSurveyLevelSetupsLevelSetup CreateHexagonLevelSetup(
            string instrumentDetailsId,
            ILevelSetup levelSetup,
            ILevelStaffCorrection levelLineApplicationLevelStaffCorrection,
            IDictionary<ILevelStaffCorrection, HexagonLandXMLSurveyLevelCorrection> hexagonLevelCorrections,
            ref HexagonLandXMLSurveyLevelCorrection levelLineApplicationHexagonLevelCorrection)
        {
            if (levelSetup == null)
            {
                return null;
            }

            var result = new HexagonLandXMLSurveyLevelSetupsLevelSetup
            {
                uniqueID = GetUniqueId(),
            };

            // DateTime.MinValue means no time was recorded. In that case timeStampSpecified stays
            // false and the attribute is left out.
            if (levelSetup.DateTime != DateTime.MinValue)
            {
                result.timeStampSpecified = true;
                result.timeStamp = levelSetup.DateTime;
            }

            var levelSetupResult = levelSetup.Result;
            if (levelSetupResult != null)
            {
                if (!double.IsNaN(levelSetupResult.InstrumentHorizon))
                {
                    result.instrumentHorizonSpecified = true;
                    // Instrument horizon and the B1B2, F1F2, station and height checks are
                    // heights, so they convert with HeightUnit. Balances and distances convert
                    // with LinearUnit.
                    result.instrumentHorizon = levelSetupResult.InstrumentHorizon.ToDistanceInUnit(HeightUnit);
                }

                if (!double.IsNaN(levelSetupResult.TotalDistanceBalance))
                {
                    result.distanceBalanceSpecified = true;
                    result.distanceBalance = levelSetupResult.TotalDistanceBalance.ToDistanceInUnit(LinearUnit);
                }

                if (!double.IsNaN(levelSetupResult.StationDistance))
                {
                    result.distanceStationSpecified = true;
                    result.distanceStation = levelSetupResult.StationDistance.ToDistanceInUnit(LinearUnit);
                }

                if (!double.IsNaN(levelSetupResult.TotalDistance))
                {
                    result.distanceTotalSpecified = true;
                    result.distanceTotal = levelSetupResult.TotalDistance.ToDistanceInUnit(LinearUnit);
                }

                if (!double.IsNaN(levelSetupResult.StationDistanceBalance))
                {
                    result.distanceBalanceStnSpecified = true;
                    result.distanceBalanceStn = levelSetupResult.StationDistanceBalance.ToDistanceInUnit(LinearUnit);
                }

                if (!double.IsNaN(levelSetupResult.StationBacksigthsDifference))
                {
                    result.checkB1B2Specified = true;
                    result.checkB1B2 = levelSetupResult.StationBacksigthsDifference.ToDistanceInUnit(HeightUnit);
                }

                if (!double.IsNaN(levelSetupResult.StationForesigthsDifference))
                {
                    result.checkF1F2Specified = true;
                    result.checkF1F2 = levelSetupResult.StationForesigthsDifference.ToDistanceInUnit(HeightUnit);
                }

                if (!double.IsNaN(levelSetupResult.StationDifference))
                {
                    result.checkStationSpecified = true;
                    result.checkStation = levelSetupResult.StationDifference.ToDistanceInUnit(HeightUnit);
                }

                if (!double.IsNaN(levelSetupResult.TotalStationDifference))
                {
                    result.checkAllStationsSpecified = true;
                    result.checkAllStations = levelSetupResult.TotalStationDifference.ToDistanceInUnit(HeightUnit);
                }

                if (!double.IsNaN(levelSetupResult.HeightDifference))
                {
                    result.deltaHeightSpecified = true;
                    result.deltaHeight = levelSetupResult.HeightDifference.ToDistanceInUnit(HeightUnit);
                }
            }

            if (levelSetup.TechnicalPoint != null)
            {
                result.InstrumentPoint = CreatePointType(levelSetup.TechnicalPoint);
            }

            var hexagonLevelRawObservations = new List<HexagonLandXMLSurveyLevelSetupsLevelSetupLevelRawObservation>();

            if (levelSetup.Measurements != null)
            {
                // Raw readings are sorted by time only when every measurement has one; if any time
                // is null the source order is kept, because ordering with a mix of null and set
                // times would put the unset ones first and scramble the sequence.
#if OTHER_DOMAIN_VERSION
                var measurements = levelSetup.Measurements.All(m => m.Time != null)
                    ? levelSetup.Measurements.OrderBy(m => m.Time).ToList()
                    : levelSetup.Measurements;
#endif

#if OTHER_DOMAIN_VERSION
                foreach (var levelMeasurement in measurements)
                {
                    hexagonLevelRawObservations.AddIfNotNull(
                        CreateHexagonLevelRawObservation(
                            instrumentDetailsId,
                            levelMeasurement,
                            levelLineApplicationLevelStaffCorrection,
                            hexagonLevelCorrections,
                            ref levelLineApplicationHexagonLevelCorrection));
                }
#endif
            }

            // Left null when there are no readings, so an empty element list is not serialized.
            if (hexagonLevelRawObservations.Count > 0)
            {
                result.LevelRawObservation = hexagonLevelRawObservations.ToArray();
            }

            return result;
        }

        /// <summary>
        /// Returns null for a null line. hexagonLevelCorrections is shared across calls and grows
        /// as a side effect.
        /// </summary>
        private HexagonLandXMLSurveyLevelSetups CreateHexagonLevelSetups(
            string instrumentDetailsId,
            LevelLineApplication levelLineApplication,
            IDictionary<ILevelStaffCorrection, HexagonLandXMLSurveyLevelCorrection> hexagonLevelCorrections)
        {
            if (levelLineApplication == null)
            {
                return null;
            }

            var result = new HexagonLandXMLSurveyLevelSetups
            {
                uniqueID = GetUniqueId(),
                name = levelLineApplication.LineId,
                levelMethod = ToLevelMethod(levelLineApplication.Method),
                staff1 = levelLineApplication.StaffOneId,
                staff2 = levelLineApplication.StaffTwoId,
            };

            if (levelLineApplication.DateTime != DateTime.MinValue)
            {
                result.timeStampSpecified = true;
                result.timeStamp = levelLineApplication.DateTime;
            }

            if (!double.IsNaN(levelLineApplication.Distance))
            {
                result.distanceTotalSpecified = true;
                result.distanceTotal = levelLineApplication.Distance.ToDistanceInUnit(LinearUnit);
            }

            if (!double.IsNaN(levelLineApplication.HeightDifference))
            {
                result.dHeightTotalSpecified = true;
                result.dHeightTotal = levelLineApplication.HeightDifference.ToDistanceInUnit(HeightUnit);
            }

            if (levelLineApplication.Result != null
                && !double.IsNaN(levelLineApplication.Result.DistanceBalance))
            {
                result.distanceBalanceSpecified = true;
                result.distanceBalance = levelLineApplication.Result.DistanceBalance.ToDistanceInUnit(LinearUnit);
            }

            // Stays null when the line has no staff correction or none could be created. The
            // setups below may still fill it in through the ref parameter.
            HexagonLandXMLSurveyLevelCorrection levelLineApplicationHexagonLevelCorrection = null;
            if (levelLineApplication.Parameter?.LevelStaffCorrection != null)
            {
                levelLineApplicationHexagonLevelCorrection = CreateHexagonLevelCorrection(
                    instrumentDetailsId,
                    levelLineApplication.Parameter.LevelStaffCorrection);

                if (levelLineApplicationHexagonLevelCorrection != null)
                {
                    // TryAdd leaves an existing entry in place, so when several lines share one
                    // staff correction object, the first line's exported correction is kept and
                    // later ones are not registered again.
                    hexagonLevelCorrections.TryAdd(levelLineApplication.Parameter?.LevelStaffCorrection, levelLineApplicationHexagonLevelCorrection);
                }
            }

            // Items and itemsChoiceTypes are parallel arrays for an XML choice element. Each entry
            // in items needs a matching entry at the same index, so both lists must always be
            // added to together.
            var items = new List<object>();
            var itemsChoiceTypes = new List<ItemsChoiceType>();

            // The order of the items is start point, then setups, then end point. This order is
            // written to the file as it stands.
            if (levelLineApplication.StartPoint != null)
            {
                var startPoint = CreatePointType(levelLineApplication.StartPoint);

                if (startPoint != null)
                {
                    items.Add(startPoint);
                    itemsChoiceTypes.Add(ItemsChoiceType.Start);

                    // A point is added to the shared point list only when no point with the same
                    // pntRef is already there. A point used as the end of one line and the start
                    // of the next is therefore written once.
                    if (!hexagonXmlPoints.Any(
                        hxp => hxp.pntRef == startPoint.pntRef)) 
                    {
                        hexagonXmlPoints.Add(
                            CreateHexagonLandXMLPoint(
                                levelLineApplication.StartPoint, 
                                startPoint.pntRef));
                    }
                }
            }

            foreach (var levelSetup in levelLineApplication.LevelSetups)
            {
                // The same ref correction is passed to every setup, so a correction that one
                // setup's readings create or replace is seen by the setups after it. Setup order
                // therefore changes which correction later readings refer to.
                var item = CreateHexagonLevelSetup(
                    instrumentDetailsId,
                    levelSetup,
                    levelLineApplication.Parameter?.LevelStaffCorrection,
                    hexagonLevelCorrections,
                    ref levelLineApplicationHexagonLevelCorrection);

                if (item != null)
                {
                    items.Add(item);
                    itemsChoiceTypes.Add(ItemsChoiceType.LevelSetup);
                }
            }

            if (levelLineApplication.EndPoint != null)
            {
                var endPoint = CreatePointType(levelLineApplication.EndPoint);

                if (endPoint != null)
                {
                    items.Add(endPoint);
                    itemsChoiceTypes.Add(ItemsChoiceType.End);

                    if (!hexagonXmlPoints.Any(
                        hxp => hxp.pntRef == endPoint.pntRef))
                    {
                        hexagonXmlPoints.Add(
                            CreateHexagonLandXMLPoint(
                                levelLineApplication.EndPoint, 
                                endPoint.pntRef));
                    }
                }
            }

            // When there is nothing to export, Items and ItemsElementName are left null instead of
            // being set to empty arrays, so no empty choice content is written.
            if (items.Count > 0)
            {
                result.Items = items.ToArray();
                result.ItemsElementName = itemsChoiceTypes.ToArray();
            }

            return result;
        }

        /// <summary>
        /// An alignment counts as processable only while it is absent from
        /// processedHexagonAlignments. Reference equality or the type's own equality decides this.
        /// </summary>
        private bool CanProcessAlignment(IAlignment alignment)
        {
            return !processedHexagonAlignments.Contains(alignment);
        }

        /// <summary>
        /// Yields one free code per code instance. The query is lazy, so it runs each time the
        /// result is enumerated, and ci.Point must not be null.
        /// </summary>
        private IEnumerable<HexagonLandXMLFreeCode> CreateHexagonLandXMLFreeCodes(
            FreeCode fc) =>
            fc.CodeInstances.Select(ci =>
            {
                var result = new HexagonLandXMLFreeCode
                {
#if OTHER_DOMAIN_VERSION
                    pntRef = ci.Point.Id,
#endif
                };
#if OTHER_DOMAIN_VERSION
                if (ci.Point.DateTime != DateTime.MinValue)
                {
                    result.timeStamp = ci.Point.DateTime;
                    result.timeStampSpecified = true;
                }
#endif

#if OTHER_DOMAIN_VERSION
                var items = ci
                    .Descriptions
                    .Select(d => new HexagonLandXMLFreeCodeDescription
                    {
                        code = d.Code,
                        name = d.Name
                    })
                    .Cast<object>()
                    .ToList();
#endif

                // Descriptions come before attributes in Items. For the value, an IProperty's
                // inner Value is used when it is non-null; otherwise the raw value's ToString is
                // used, and a null value becomes an empty string.
#if OTHER_DOMAIN_VERSION
                items
                    .AddRange(ci
                    .Properties
                    .Select(p => new HexagonLandXMLFreeCodeAttribute
                    {
                        name = p.Key,
                        Text = new string[] 
                        { 
                            (p.Value as IProperty)?.Value is { } pv 
                                ? pv.ToString() 
                                : p.Value?.ToString() ?? string.Empty
                        }
                    }));
#endif

#if OTHER_DOMAIN_VERSION
                result.Items = items.ToArray();
#endif

                return result;
            });

        /// <summary>
        /// A correction is treated as already exported when its generated id is in TPSCorrections.
        /// Two corrections that map to the same id therefore count as the same one.
        /// </summary>
        private bool CanProcessTpsCorrection(ITPSCorrection tpsCorrection)
        {
            return !TPSCorrections.ContainsKey(GetTPSCorrectionXml17Id(tpsCorrection));
        }
    }
}
