namespace Alrinor.Sprout.Reporting.Reports
{
    using Data.Template;
    using Dom;
    using Dom.Adjustment;
    using Dom.Persistence.Settings;
    using Geometry.Contracts;
    using System.Collections.Generic;
    using Alrinor.Sprout.Reporting.Properties;
    using System.CodeDom.Compiler;

    [GeneratedCode("RazorGenerator", "2.0.0.0")]
    public class LoopsAdjustmentReport : ReportTemplateBase<ReportTemplateModel>
    {
        #line hidden
        #pragma warning disable 1591

        public override void Execute()
        {
            this.WriteLiteral(" ");

            this.WriteLiteral("");

            dynamic sprout = Model.DynamicParameters;
            IAdjustmentResult result = (IAdjustmentResult)sprout.AdjustmentResult;

            IAdjustmentKernelResult adjustmentKernelResult = sprout.AdjustmentKernelResult;

            List<ILoopResult> loopResults = adjustmentKernelResult.LoopResults;

            if (loopResults.Count == 0)
            {
                return;
            }

            List<ILoopResult> gnssLoops = new List<ILoopResult>();

            List<ILoopResult> directionAndDistanceLoops = new List<ILoopResult>();

            List<ILoopResult> zenithAngleAndDistanceLoops = new List<ILoopResult>();

            List<ILoopResult> heightDifferenceLoops = new List<ILoopResult>();

            foreach (ILoopResult loop in loopResults)
            {
                if (loop.LoopKind == LoopKind.GnssObservation)
                {
                    gnssLoops.Add(loop);
                }
                else if (loop.LoopKind == LoopKind.DirectionAndDistanceObservation
                    || loop.LoopKind == LoopKind.DirectionAndDistanceObservationHz
                    || loop.LoopKind == LoopKind.DirectionObservation)
                {
                    directionAndDistanceLoops.Add(loop);
                }
                else if (loop.LoopKind == LoopKind.HeightDifferenceObservation
                    || loop.LoopKind == LoopKind.LevelingObservation)
                {
                    heightDifferenceLoops.Add(loop);
                }
                else if (loop.LoopKind == LoopKind.ZenithAngleAndDistanceObservation)
                {
                    zenithAngleAndDistanceLoops.Add(loop);
                }
            }

            ICoordinateReferenceSystem coordinateReferenceSystem = result.Parameter.CoordinateSystemParameter.CRS;
            DimensionKind dimensionKind = result.Parameter.DimensionKind;

            IUnitSettings unitSettings = (IUnitSettings)Model.ProjectSettings.UnitSettings;
            ICoordinateSystemSettings coordinateSystemSettings
                = (ICoordinateSystemSettings)Model.ProjectSettings.CoordinateSystemSettings;

            this.WriteLiteral("");
            Write(Resources.LoopsAdjustmentReport_Title);
            this.WriteLiteral("");

            Write(Include("Declaration"));
            this.WriteLiteral("");

            Write(Include("ReportSection", Model.WithParameters(new {
                           Name = Resources.LoopsAdjustmentReport_Title
                       })));
            this.WriteLiteral("");

            Write(Include("DocumentationListReportPage"));
            this.WriteLiteral("\r\n");

            Write(Resources.DataSourceReport_Name);
            this.WriteLiteral("");
            Write(result.Name);
            this.WriteLiteral("");
            Write(Resources.ReportSection_DateTime);
            this.WriteLiteral("");
            Write(Format.AsDateTime(result.Created));
            this.WriteLiteral("");

            Write(Resources.AdjustmentReport_ProcessingKernel);
            this.WriteLiteral("");
            Write(Resources.AdjustmentReport_ProcessingKernel_Name);
            this.WriteLiteral("");
            Write(Resources.AdjustmentReport_ProcessingKernel_Copyright);
            this.WriteLiteral("");
            Write(Resources.AdjustmentReport_ProcessingKernel_LicensedTo);
            this.WriteLiteral("");

            Write(Resources.LoopsReport_Settings);
            this.WriteLiteral("");
            Write(Resources.AdjustmentReport_General);
            this.WriteLiteral("");
            Write(Resources.AdjustmentReport_Dimension);
            this.WriteLiteral("");

            string dimension = Format.AsEnum(dimensionKind);
            if (dimensionKind == DimensionKind.XY
                && result.Statistics.NumberOfGNSSCoordinateDifferencesObservations > 0)
            {
                dimension = dimension + "";
                dimension = dimension + Resources.AdjustmentReport_3D_For_GNSS_Part;
                dimension = dimension + "";
            }

            this.WriteLiteral("");
            Write(dimension);
            this.WriteLiteral("");

            this.WriteLiteral("");
            Write(Resources.AdjustmentReport_CoordinateSystem);
            this.WriteLiteral("");

            GeodeticDatumKind geodeticDatum = coordinateReferenceSystem.GeodeticDatum;
            if (geodeticDatum == GeodeticDatumKind.LocalHorizontalCoordinates)
            {
                this.WriteLiteral("");
                Write(Format.AsEnum(coordinateReferenceSystem.GeodeticDatum));
                this.WriteLiteral("");
            }
            else if (geodeticDatum == GeodeticDatumKind.GlobalCoordinates)
            {
                this.WriteLiteral("");
                Write(Format.AsEnum(coordinateReferenceSystem.GeodeticDatum));
                this.WriteLiteral("");
                Write(Format.AsEnum(coordinateReferenceSystem.CoordinateSystem));
                this.WriteLiteral("");
            }
            else
            {
                this.WriteLiteral("");
                Write("");
                this.WriteLiteral("");
            }

            this.WriteLiteral("");
            Write(Resources.AdjustmentReport_HeightMode);
            this.WriteLiteral("");
            Write(Format.AsEnum(coordinateReferenceSystem.HeightKind));
            this.WriteLiteral("");

            Write(Resources.AdjustmentReport_TestingCriteria);
            this.WriteLiteral("");
            Write(Resources.AdjustmentReport_LevelOfSignificance_Alpha0);
            this.WriteLiteral("");
            Write(Format.AsEnum(result.Parameter.LevelOfSignificance));
            this.WriteLiteral("");
            Write(Resources.AdjustmentReport_PowerOfTest_Beta);
            this.WriteLiteral("");
            Write(Format.AsEnum(result.Parameter.PowerOfTest));
            this.WriteLiteral("");
            Write(Resources.AdjustmentReport_Sigma_Apriori);
            this.WriteLiteral("");
            this.WriteLiteral("");
            Write(Format.AsNumberWith1DecimalPlace(1.0));
            this.WriteLiteral("");
            Write(Resources.AdjustmentReport_Sigma_Apriori_GNSS);
            this.WriteLiteral("");
            Write(Format.AsNumberWith1DecimalPlace(result.Parameter.AprioriGNSS));
            this.WriteLiteral("");
            Write(Resources.AdjustmentReport_CriticalValue_WTest);
            this.WriteLiteral("");
            Write(Format.AsNumberWith2DecimalPlaces(result.Statistics.WTestLimit));
            this.WriteLiteral("");

            if (gnssLoops.Count > 0)
            {
                this.WriteLiteral("");
                Write(Resources.LoopsReport_GNSSLoops);
                this.WriteLiteral("");

                int ii = 0;
                foreach (ILoopResult loop in gnssLoops)
                {
                    ii++;
                    this.WriteLiteral("");
                    Write(Resources.LoopsReport_Loop);
                    this.WriteLiteral("");
                    Write(ii);
                    this.WriteLiteral("");
                    Write(Include("GNSSLoopsSettingsAndResults", Model.WithParameters(new {
                            Loop = loop,
                            UnitSettings = unitSettings,
                            CoordinateSystemSettings = coordinateSystemSettings
                        })));
                    this.WriteLiteral("");
                }
            }

            this.WriteLiteral("");

            if (directionAndDistanceLoops.Count > 0)
            {
                this.WriteLiteral("");
                Write(Resources.LoopsReport_DirectionAndDistanceLoops);
                this.WriteLiteral("");

                int ii = 0;
                foreach (ILoopResult loop in directionAndDistanceLoops)
                {
                    ii++;
                    this.WriteLiteral("");
                    Write(Resources.LoopsReport_Loop);
                    this.WriteLiteral("");
                    Write(ii);
                    this.WriteLiteral("");
                    Write(Include("DirectionAndDistanceLoopsObservationSettingsAndResults", Model.WithParameters(new {
                               Loop = loop,
                               UnitSettings = unitSettings,
                               CoordinateSystemSettings = coordinateSystemSettings
                           })));
                    this.WriteLiteral("");
                }
            }

            this.WriteLiteral("");

            if (zenithAngleAndDistanceLoops.Count > 0)
            {
                this.WriteLiteral("");
                Write(Resources.LoopsReport_ZenithAngleAndDistanceLoops);
                this.WriteLiteral("");

                int ii = 0;
                foreach (ILoopResult loop in zenithAngleAndDistanceLoops)
                {
                    ii++;
                    this.WriteLiteral("");
                    Write(Resources.LoopsReport_Loop);
                    this.WriteLiteral("");
                    Write(ii);
                    this.WriteLiteral("");
                    Write(Include("ZenithAngleAndDistanceObservationObservationSettingsAndResults", Model.WithParameters(new {
                                   Loop = loop,
                                   UnitSettings = unitSettings,
                                   CoordinateSystemSettings = coordinateSystemSettings
                               })));
                    this.WriteLiteral("");
                }
            }

            this.WriteLiteral("");

            if (heightDifferenceLoops.Count > 0)
            {
                this.WriteLiteral("");
                Write(Resources.LoopsReport_HeightDifferenceLoops);
                this.WriteLiteral("");

                int ii = 0;
                foreach (ILoopResult loop in heightDifferenceLoops)
                {
                    ii++;
                    this.WriteLiteral("");
                    Write(Resources.LoopsReport_Loop);
                    this.WriteLiteral("");
                    Write(ii);
                    this.WriteLiteral("");
                    Write(Include("HeightDifferenceObservationSettingsAndResults", Model.WithParameters(new {
                            Loop = loop,
                            UnitSettings = unitSettings,
                            CoordinateSystemSettings = coordinateSystemSettings
                        })));
                    this.WriteLiteral("");
                }
            }

            this.WriteLiteral("");
        }

        #line default
        #line hidden
        #pragma warning restore 1591
    }
}
