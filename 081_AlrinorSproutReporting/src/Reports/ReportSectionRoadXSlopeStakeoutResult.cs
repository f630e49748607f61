namespace Alrinor.Sprout.Reporting.Reports
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using Microsoft.CSharp.RuntimeBinder;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Cache;
    using Alrinor.Sprout.Dom.Coding;
    using Alrinor.Sprout.Dom.Extended;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Dom.Stakeout.Applications;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class ReportSectionRoadXSlopeStakeoutResult : ReportTemplateBase<ReportTemplateModel>
    {
        public override void Execute()
        {
            WriteLiteral(Literal(16800));
            IEnumerable<PointSurveyResult> surveyResults = GetDynamicParameter(164164) as IEnumerable<PointSurveyResult>;
            IUnitSettings unitSettings = GetDynamicParameter(14926) as IUnitSettings;
            IStakeoutSettings stakeoutSettings = GetDynamicParameter(15148) as IStakeoutSettings;
            IInfrastructureSettings infrastructureSettings = GetDynamicParameter(15184) as IInfrastructureSettings;
            CoordinateOrder coordinateOrder = Model.OrdinateProvider != null ? Model.OrdinateProvider.CoordinateOrder : CoordinateOrder.EastingNorthing;
            WriteLiteral(Literal(16800));

            Dictionary<string, List<KeyValuePair<StakeoutApplication, PointSurveyResult>>> stakeoutPointTable = new Dictionary<string, List<KeyValuePair<StakeoutApplication, PointSurveyResult>>>();
            foreach (PointSurveyResult surveyResult in surveyResults)
            {
                StakeoutApplication application = ((IQueryCache)Model.Content).TechnicalPointToStakeoutApplication[surveyResult.TechnicalPoint].FirstOrDefault();
                string leftStringline = (application.Parameter as StakeoutRoadXSlopeParameter).LeftStringlineName;
                if (!stakeoutPointTable.ContainsKey(leftStringline))
                {
                    stakeoutPointTable.Add(leftStringline, new List<KeyValuePair<StakeoutApplication, PointSurveyResult>>());
                }
                stakeoutPointTable[leftStringline].Add(new KeyValuePair<StakeoutApplication, PointSurveyResult>(application, surveyResult));
            }

            WriteLiteral(Literal(27608));
            Write(Properties.Resources.RoadStakeoutReport_SectionHeader_Methods);
            WriteLiteral(Literal(30260));
            Write(Format.AsText(Properties.Resources.RoadStakeoutReport_Method_Stakeout_SurfaceGrade));
            WriteLiteral(Literal(21734));

            foreach (var stakeoutPoints in stakeoutPointTable.OrderBy(i => i.Key))
            {
                foreach (var groupUnderStringline in stakeoutPoints.Value.GroupBy(i => ((StakeoutRoadXSlopeParameter)i.Key.Parameter).RightStringlineName))
                {
                    if (!groupUnderStringline.Any())
                    {
                        continue;
                    }

                    WriteLiteral(Literal(81424));
                    Write(Properties.Resources.RoadStakeoutReport_TableHeader_LeftLine);
                    WriteLiteral(Literal(30260));
                    Write(Format.AsText(stakeoutPoints.Key));
                    WriteLiteral(Literal(30260));
                    Write(Properties.Resources.RoadStakeoutReport_TableHeader_RightLine);
                    WriteLiteral(Literal(30260));
                    Write(Format.AsText(groupUnderStringline.Key));
                    WriteLiteral(Literal(19054));
                    WriteLiteral(Literal(173298));

                    foreach (var stakeoutPoint in groupUnderStringline.OrderBy(i => i.Value.TechnicalPoint.PointId()))
                    {
                        RoadXSlopeStakeoutResult result = stakeoutPoint.Value as RoadXSlopeStakeoutResult;
                        ITechnicalPoint point = result.TechnicalPoint;
                        bool hasExtraLine = result != null && result.ExtraLine != null && result.ExtraLine.IsValid;
                        bool hasExtraDtm = result != null && result.ExtraDTM != null && result.ExtraDTM.IsValid;
                        int rowSpan = 3;
                        rowSpan = rowSpan + (hasExtraLine ? 2 : 0);
                        rowSpan = rowSpan + (hasExtraDtm ? 2 : 0);
                        string toleranceClass = string.Empty;
                        string codeName = string.Empty;
                        string annotation = string.Empty;
                        if (point.AbstractPoint != null && Model.CodeLookupTable.TryGet(point.AbstractPoint, out CodeInfo codeInfo))
                        {
                            codeName = codeInfo.Code.Name;
                        }
                        if (point.Info != null)
                        {
                            annotation = point.Info.Annotation1;
                        }
                        ExtendedPosition extendedPosition = new ExtendedPosition(point, Model.OrdinateProvider, Model.TransformationSetProvider);

                        WriteLiteral(Literal(173376));
                        Write(Properties.Resources.StakeoutPointsReport_PointId);
                        WriteLiteral(Literal(173504));
                        Write(Properties.Resources.PointsReport_DateTime);
                        WriteLiteral(Literal(173586));
                        Write(Format.AsDateTime(point.DateTime));
                        WriteLiteral(Literal(173740));
                        if (coordinateOrder == CoordinateOrder.EastingNorthing)
                        {
                            WriteLiteral(Literal(173900));
                            Write(Properties.Resources.StakeoutPointsReport_Easting);
                            WriteLiteral(Literal(31184));
                            Write(Abbreviation.ForDistance);
                            WriteLiteral(Literal(40132));
                            WriteLiteral(Literal(173900));
                            Write(Properties.Resources.StakeoutPointsReport_Northing);
                            WriteLiteral(Literal(31184));
                            Write(Abbreviation.ForDistance);
                            WriteLiteral(Literal(40132));
                        }
                        else
                        {
                            WriteLiteral(Literal(173900));
                            Write(Properties.Resources.StakeoutPointsReport_Northing);
                            WriteLiteral(Literal(31184));
                            Write(Abbreviation.ForDistance);
                            WriteLiteral(Literal(40132));
                            WriteLiteral(Literal(173900));
                            Write(Properties.Resources.StakeoutPointsReport_Easting);
                            WriteLiteral(Literal(31184));
                            Write(Abbreviation.ForDistance);
                            WriteLiteral(Literal(40132));
                        }
                        WriteLiteral(Literal(173976));
                        Write(Properties.Resources.RoadStakeoutReport_Height);
                        WriteLiteral(Literal(31184));
                        Write(Abbreviation.ForDistance);
                        WriteLiteral(Literal(137584));
                        if (infrastructureSettings.StationLabelKind == InfrastructureStationLabelKind.Chainage)
                        {
                            WriteLiteral(Literal(173900));
                            Write(Properties.Resources.RoadStakeoutReport_Chainage);
                            WriteLiteral(Literal(31184));
                            Write(Abbreviation.ForDistance);
                            WriteLiteral(Literal(40132));
                        }
                        else
                        {
                            WriteLiteral(Literal(173900));
                            Write(Properties.Resources.RoadStakeoutReport_Station);
                            WriteLiteral(Literal(31184));
                            Write(Abbreviation.ForDistance);
                            WriteLiteral(Literal(40132));
                        }
                        WriteLiteral(Literal(173976));
                        Write(Properties.Resources.RoadStakeoutReport_RefOffset);
                        WriteLiteral(Literal(31184));
                        Write(Abbreviation.ForDistance);
                        WriteLiteral(Literal(174048));
                        Write(Properties.Resources.RoadStakeoutReport_CLOffset);
                        WriteLiteral(Literal(31184));
                        Write(Abbreviation.ForDistance);
                        WriteLiteral(Literal(174132));
                        WriteLiteral(Literal(164810));
                        Write(Format.AsDistance(result.CenterlineOffset, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
                        WriteLiteral(Literal(174284));
                        Write(Properties.Resources.RoadStakeoutReport_Delta);
                        Write(Properties.Resources.RoadStakeoutReport_2D);
                        WriteLiteral(Literal(31184));
                        Write(Abbreviation.ForDistance);
                        WriteLiteral(Literal(174426));
                        WriteLiteral(Literal(174512));
                        Write(rowSpan);
                        WriteLiteral(Literal(174658));
                        Write(point.PointId());
                        WriteLiteral(Literal(174284));
                        Write(Properties.Resources.RoadStakeoutReport_PointRole);
                        WriteLiteral(Literal(174734));
                        Write(Format.AsEnum(point.PointRole));
                        WriteLiteral(Literal(174816));
                        Write(Properties.Resources.RoadStakeoutReport_Design);
                        WriteLiteral(Literal(171418));

                        if (result.DesignPosition != null)
                        {
                            if (result.DesignPosition.HasXY())
                            {
                                if (coordinateOrder == CoordinateOrder.EastingNorthing)
                                {
                                    WriteLiteral(Literal(159166));
                                    Write(Format.AsDistance(result.DesignPosition.Y, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
                                    WriteLiteral(Literal(20898));
                                    WriteLiteral(Literal(159166));
                                    Write(Format.AsDistance(result.DesignPosition.X, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
                                    WriteLiteral(Literal(20898));
                                }
                                else
                                {
                                    WriteLiteral(Literal(159166));
                                    Write(Format.AsDistance(result.DesignPosition.X, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
                                    WriteLiteral(Literal(20898));
                                    WriteLiteral(Literal(159166));
                                    Write(Format.AsDistance(result.DesignPosition.Y, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
                                    WriteLiteral(Literal(20898));
                                }
                            }
                            else
                            {
                                WriteLiteral(Literal(20814));
                                Write(Literal(33124));
                                WriteLiteral(Literal(20898));
                                WriteLiteral(Literal(20814));
                                Write(Literal(33124));
                                WriteLiteral(Literal(20898));
                            }
                            if (result.DesignPosition.HasZ())
                            {
                                WriteLiteral(Literal(20814));
                                Write(Format.AsDistance(result.DesignPosition.Z, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
                                WriteLiteral(Literal(20898));
                            }
                            else
                            {
                                WriteLiteral(Literal(20814));
                                Write(Literal(33124));
                                WriteLiteral(Literal(20898));
                            }
                        }
                        else
                        {
                            WriteLiteral(Literal(40752));
                            Write(Literal(33124));
                            WriteLiteral(Literal(20898));
                            WriteLiteral(Literal(40752));
                            Write(Literal(33124));
                            WriteLiteral(Literal(20898));
                            WriteLiteral(Literal(40752));
                            Write(Literal(33124));
                            WriteLiteral(Literal(20898));
                        }

                        WriteLiteral(Literal(174902));
                        Write(Format.AsChainage(result.DefinedChainage, unitSettings.DistanceUnit, infrastructureSettings.StationLabelPrecision, infrastructureSettings.StationLabelFormat, infrastructureSettings.StationLabelCharacter, false));
                        WriteLiteral(Literal(174974));
                        WriteLiteral(Literal(164810));
                        Write(Format.AsDistance(result.HorizontalOffsetReferenceFeature, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
                        WriteLiteral(Literal(175128));
                        Write(Properties.Resources.RoadStakeoutReport_SurfGrdHgtDiff);
                        WriteLiteral(Literal(31184));
                        Write(Abbreviation.ForDistance);
                        WriteLiteral(Literal(174132));
                        Write(Format.AsDistance(result.DeltaHeightSurfaceGrade, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
                        WriteLiteral(Literal(175274));
                        toleranceClass = System.Math.Abs(result.HorizontalDistance) > System.Math.Abs(stakeoutSettings.HorizontalDistanceTolerance) ? Literal(61358) : string.Empty;
                        WriteLiteral(Literal(56458));
                        Write(toleranceClass);
                        WriteLiteral(Literal(33118));
                        Write(Format.AsDistance(result.HorizontalDistance, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
                        WriteLiteral(Literal(175356));
                        WriteLiteral(Literal(173376));
                        Write(Properties.Resources.StakeoutPointsReport_Code);
                        WriteLiteral(Literal(174734));
                        Write(Format.AsText(codeName));
                        WriteLiteral(Literal(174816));
                        Write(Properties.Resources.RoadStakeoutReport_Staked);
                        WriteLiteral(Literal(171418));

                        if (extendedPosition.LocalGridPosition != null)
                        {
                            if (coordinateOrder == CoordinateOrder.EastingNorthing)
                            {
                                WriteLiteral(Literal(20814));
                                Write(Format.AsDistance(extendedPosition.Easting, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
                                WriteLiteral(Literal(20898));
                                WriteLiteral(Literal(20814));
                                Write(Format.AsDistance(extendedPosition.Northing, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
                                WriteLiteral(Literal(20898));
                            }
                            else
                            {
                                WriteLiteral(Literal(20814));
                                Write(Format.AsDistance(extendedPosition.Northing, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
                                WriteLiteral(Literal(20898));
                                WriteLiteral(Literal(20814));
                                Write(Format.AsDistance(extendedPosition.Easting, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
                                WriteLiteral(Literal(20898));
                            }
                            WriteLiteral(Literal(40752));
                            Write(Format.AsDistance(extendedPosition.OrthometricHeight, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
                            WriteLiteral(Literal(20898));
                        }
                        else
                        {
                            WriteLiteral(Literal(40752));
                            Write(Literal(33124));
                            WriteLiteral(Literal(20898));
                            WriteLiteral(Literal(40752));
                            Write(Literal(33124));
                            WriteLiteral(Literal(20898));
                            WriteLiteral(Literal(40752));
                            Write(Literal(33124));
                            WriteLiteral(Literal(20898));
                        }

                        WriteLiteral(Literal(175440));
                        WriteLiteral(Literal(164810));
                        Write(Format.AsChainage(result.CurrentChainage, unitSettings.DistanceUnit, infrastructureSettings.StationLabelPrecision, infrastructureSettings.StationLabelFormat, infrastructureSettings.StationLabelCharacter, false));
                        WriteLiteral(Literal(175580));
                        Write(Format.AsDistance(result.OffsetReferenceStringline, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
                        WriteLiteral(Literal(175790));
                        Write(Properties.Resources.RoadStakeoutReport_HgtDiff);
                        WriteLiteral(Literal(31184));
                        Write(Abbreviation.ForDistance);
                        WriteLiteral(Literal(40132));
                        toleranceClass = result.HeightDifference > stakeoutSettings.UpperHeightLimit || result.HeightDifference < stakeoutSettings.LowerHeightLimit ? Literal(61358) : string.Empty;
                        WriteLiteral(Literal(175940));
                        Write(toleranceClass);
                        WriteLiteral(Literal(176012));
                        WriteLiteral(Literal(164810));
                        Write(Format.AsDistance(result.HeightDifference, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
                        WriteLiteral(Literal(174284));
                        Write(Properties.Resources.RoadStakeoutReport_Delta);
                        Write(Properties.Resources.RoadStakeoutReport_3D);
                        WriteLiteral(Literal(31184));
                        Write(Abbreviation.ForDistance);
                        WriteLiteral(Literal(176086));
                        string extraRowClass = hasExtraLine | hasExtraDtm ? Literal(166180) : string.Empty;
                        WriteLiteral(Literal(176176));
                        Write(extraRowClass);
                        WriteLiteral(Literal(176236));
                        Write(Properties.Resources.StakeoutPointsReport_Annotations);
                        WriteLiteral(Literal(176316));
                        Write(Format.AsText(annotation));
                        WriteLiteral(Literal(174816));
                        Write(Properties.Resources.RoadStakeoutReport_Delta);
                        WriteLiteral(Literal(171418));

                        if (coordinateOrder == CoordinateOrder.EastingNorthing)
                        {
                            toleranceClass = System.Math.Abs(result.DeltaEasting) > System.Math.Abs(stakeoutSettings.EastingTolerance) ? Literal(61358) : string.Empty;
                            WriteLiteral(Literal(125418));
                            Write(toleranceClass);
                            WriteLiteral(Literal(33118));
                            Write(Format.AsDistance(result.DeltaEasting, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
                            WriteLiteral(Literal(20898));
                            toleranceClass = System.Math.Abs(result.DeltaNorthing) > System.Math.Abs(stakeoutSettings.NorthingTolerance) ? Literal(61358) : string.Empty;
                            WriteLiteral(Literal(125418));
                            Write(toleranceClass);
                            WriteLiteral(Literal(33118));
                            Write(Format.AsDistance(result.DeltaNorthing, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
                            WriteLiteral(Literal(20898));
                        }
                        else
                        {
                            toleranceClass = System.Math.Abs(result.DeltaNorthing) > System.Math.Abs(stakeoutSettings.NorthingTolerance) ? Literal(61358) : string.Empty;
                            WriteLiteral(Literal(125418));
                            Write(toleranceClass);
                            WriteLiteral(Literal(33118));
                            Write(Format.AsDistance(result.DeltaNorthing, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
                            WriteLiteral(Literal(20898));
                            toleranceClass = System.Math.Abs(result.DeltaEasting) > System.Math.Abs(stakeoutSettings.EastingTolerance) ? Literal(61358) : string.Empty;
                            WriteLiteral(Literal(125418));
                            Write(toleranceClass);
                            WriteLiteral(Literal(33118));
                            Write(Format.AsDistance(result.DeltaEasting, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
                            WriteLiteral(Literal(20898));
                        }

                        WriteLiteral(Literal(16800));
                        toleranceClass = result.DeltaHeight > stakeoutSettings.UpperHeightLimit || result.DeltaHeight < stakeoutSettings.LowerHeightLimit ? Literal(61358) : string.Empty;
                        WriteLiteral(Literal(175940));
                        Write(toleranceClass);
                        WriteLiteral(Literal(33118));
                        Write(Format.AsDistance(result.DeltaHeight, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
                        WriteLiteral(Literal(121410));
                        toleranceClass = System.Math.Abs(result.DefinedChainage - result.CurrentChainage) > System.Math.Abs(stakeoutSettings.ChainageTolerance) ? Literal(61358) : string.Empty;
                        WriteLiteral(Literal(56458));
                        Write(toleranceClass);
                        WriteLiteral(Literal(176012));
                        Write(Format.AsDistance(result.DefinedChainage - result.CurrentChainage, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
                        WriteLiteral(Literal(176402));
                        toleranceClass = System.Math.Abs(result.DeltaOffset) > System.Math.Abs(stakeoutSettings.OffsetTolerance) ? Literal(61358) : string.Empty;
                        WriteLiteral(Literal(56458));
                        Write(toleranceClass);
                        WriteLiteral(Literal(176012));
                        Write(Format.AsDistance(result.DeltaOffset, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
                        WriteLiteral(Literal(176488));
                        Write(Properties.Resources.RoadStakeoutReport_CutFill);
                        WriteLiteral(Literal(176710));
                        Write(Format.AsText(double.IsNaN(result.HeightDifference) ? Literal(33124) : result.HeightDifference < 0 ? Properties.Resources.RoadStakeoutReport_CutFill_Cut : Properties.Resources.RoadStakeoutReport_CutFill_Fill));
                        WriteLiteral(Literal(56526));
                        toleranceClass = System.Math.Abs(result.SlopeDistance) > System.Math.Abs(stakeoutSettings.SlopeDistanceTolerance) ? Literal(61358) : string.Empty;
                        WriteLiteral(Literal(56458));
                        Write(toleranceClass);
                        WriteLiteral(Literal(176012));
                        Write(Format.AsDistance(result.SlopeDistance, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
                        WriteLiteral(Literal(176860));
                        Write(Include(Literal(172514), Model.WithParameters(new { Result = result })));
                    }

                    WriteLiteral(Literal(95542));
                }
            }
        }

        private object GetDynamicParameter(int nameId)
        {
            CallSiteBinder binder = Binder.GetMember(CSharpBinderFlags.None, Literal(nameId), typeof(ReportSectionRoadXSlopeStakeoutResult), new[] { CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null) });
            CallSite<Func<CallSite, object, object>> callSite = CallSite<Func<CallSite, object, object>>.Create(binder);
            return callSite.Target(callSite, (object)Model.DynamicParameters);
        }

        private static string Literal(int id)
        {
            return l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(id);
        }
    }
}
