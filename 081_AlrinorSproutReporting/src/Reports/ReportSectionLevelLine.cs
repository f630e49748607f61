namespace Alrinor.Sprout.Reporting.Reports {
    using System;
    using System.Linq;
    using RazorEngine.Templating;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Level;
    using Alrinor.Sprout.Dom.Level.Applications;
    using Alrinor.Sprout.Reporting.LevelLineHelper;
    using Alrinor.Sprout.Data.Template;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Reporting.Properties;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Math.Units;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class ReportSectionLevelLine : ReportTemplateBase<ReportTemplateModel> {

        /// <summary>
        /// Executes the compiled template.
        /// </summary>
        public override void Execute() {
WriteLiteral("\r\n");

            ILevelLineApplication app = Model.DynamicParameters.LevelLineApplication as ILevelLineApplication;

            string title = string.Concat(Resources.LevelReport_LevelLineId, ": ", app.LineId);

            string staffCorrections = (app.Parameter != null && app.Parameter.UseLevelStaffCorrection)
                ? Resources.LevelReport_StaffCorrectionsApplied
                : Resources.LevelReport_StaffCorrectionsNotApplied;

            int observationCount = 0;
            if (app.LevelSetups.Count > 0) observationCount = app.LevelSetups.SelectMany(ls => ls.Measurements).Count(m => m.IsSightMeasurement());

            string balanceMethod = "-";
            string staffOneId = string.IsNullOrEmpty(app.StaffOneId) ? "-" : app.StaffOneId;
            string staffTwoId = string.IsNullOrEmpty(app.StaffTwoId) ? "-" : app.StaffTwoId;

            IUnitSettings unitSettings = ((ProjectSettings)Model.ProjectSettings).UnitSettings;

            if (app.Parameter != null) {
                LevelLineBalanceMethod method = app.Parameter.BalanceMethod;
                balanceMethod = (string)ResourceProvider.GetResourceStringByType(method.ToString(), app.Parameter.BalanceMethod.GetType());
            }

            bool isAdjusted = app.IsAdjusted();

            double levelLineError = double.NaN;
            if (app.Result != null) levelLineError = app.Result.LevelLineError;

            double heightError = double.NaN;
            if (app.Result != null) heightError = app.Result.HeightError;

            Action<bool, bool> check = WriteToleranceAttribute;

WriteLiteral("<h1 class=\"section\">");

            Write(title);

WriteLiteral("</h1>\r\n");

            Write(Include("~/Reports/ReportSectionLevelLine.cshtml", Model.WithParameters((object)new dq<ILevelLineApplication>(app))));

WriteLiteral("\r\n<h2 class=\"section\">");

            Write(Resources.ReportSection_ProjectInformation_General);

WriteLiteral("</h2>\r\n<table class=\"report-table data-collection\" cellspacing=\"0\" cellpadding=\"0\" width=\"550px\">\r\n<tr>\r\n<td class=\"header\" width=\"40%\">");

            Write(Resources.ReportSection_DateTime);

WriteLiteral("</td>\r\n<td>");

            Write((object)app.DateTime);

WriteLiteral("</td>\r\n</tr>\r\n<tr>\r\n<td class=\"header\" width=\"40%\">");

            Write(Resources.ReportLevel_StaffOneId);

WriteLiteral("</td>\r\n<td>");

            Write((object)staffOneId);

WriteLiteral("</td>\r\n</tr>\r\n<tr>\r\n<td class=\"header\" width=\"40%\">");

            Write(Resources.ReportLevel_StaffTwoId);

WriteLiteral("</td>\r\n<td>");

            Write((object)staffTwoId);

WriteLiteral("</td>\r\n</tr>\r\n<tr>\r\n<td class=\"header\" width=\"40%\">");

            Write((object)Resources.ReportLevel_StartPoint);

WriteLiteral("</td>\r\n<td>");

            Write(app.StartPoint.PointId());

WriteLiteral("</td>\r\n</tr>\r\n<tr>\r\n<td class=\"header\" width=\"40%\">");

            Write(Resources.ReportLevel_EndPoint);

WriteLiteral("</td>\r\n<td>");

            Write(app.EndPoint.PointId());

WriteLiteral("</td>\r\n</tr>\r\n<tr>\r\n<td class=\"header\" width=\"40%\">");

            Write(Resources.InstrumentType);

WriteLiteral("</td>\r\n<td>");

            Write((object)app.GetLevelInstrumentInfoDisplayName());

WriteLiteral("</td>\r\n</tr>\r\n<tr>\r\n<td class=\"header\" width=\"40%\">");

            Write(Resources.ReportLevel_Method);

WriteLiteral("</td>\r\n<td>");

            Write((object)app.Method);

WriteLiteral("</td>\r\n</tr>\r\n<tr>\r\n<td class=\"header\" width=\"40%\">");

            Write(Resources.ReportLevel_Stations);

WriteLiteral("</td>\r\n<td>");

            Write((object)app.LevelSetups.Count);

WriteLiteral("</td>\r\n</tr>\r\n<tr>\r\n<td class=\"header\" width=\"40%\">");

            Write(Resources.ReportLevel_Observations);

WriteLiteral("</td>\r\n<td>");

            Write((object)observationCount);

WriteLiteral("</td>\r\n</tr>\r\n</table>\r\n<br/>\r\n<h2 class=\"section\">");

            Write(Resources.LevelReport_Section_Results);

WriteLiteral("</h2>\r\n");

            string misclosureStyle = (app.IsMisclosureInTolerance() || !app.IsAdjusted()) ? string.Empty : " class=\"text-warning\"";
            string heightErrorStyle = (app.IsHeightErrorInTolerance() || !app.IsAdjusted()) ? string.Empty : " class=\"text-warning\"";
            string distanceBalanceStyle = (app.IsTotalDistanceBalanceInTolerance() || !app.IsAdjusted()) ? string.Empty : " class=\"text-warning\"";
            string stationDifferenceStyle = (app.IsTotalStationDifferenceInTolerance() || !app.IsAdjusted()) ? string.Empty : " class=\"text-warning\"";

WriteLiteral("<table class=\"report-table data-collection\" cellspacing=\"0\" cellpadding=\"0\" width=\"550px\">\r\n<tr>\r\n<td class=\"header\" width=\"40%\">");

            Write(Resources.LevelReport_HeightDiff);

WriteLiteral("</td>\r\n<td>");

            Write(Format.AsDistance(app.HeightDifference, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, include_units: true));

WriteLiteral("</td>\r\n</tr>\r\n<tr>\r\n<td class=\"header\" width=\"40%\">");

            Write(Resources.LevelReport_Length);

WriteLiteral("</td>\r\n<td>");

            Write(Format.AsDistance(app.Distance, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, include_units: true));

WriteLiteral("</td>\r\n</tr>\r\n<tr>\r\n<td class=\"header\" width=\"40%\">");

            Write(Resources.LevelReport_Misclosure);

WriteLiteral("</td>\r\n<td");

            Write(misclosureStyle);

WriteLiteral(">");

            Write(Format.AsDistance(levelLineError, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, include_units: true));

WriteLiteral("</td>\r\n</tr>\r\n<tr>\r\n<td class=\"header\" width=\"40%\">");

            Write(Resources.LevelReport_HeightError);

WriteLiteral("</td>\r\n<td");

            Write(heightErrorStyle);

WriteLiteral(">");

            Write(Format.AsDistance(heightError, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, include_units: true));

WriteLiteral("</td>\r\n</tr>\r\n<tr>\r\n<td class=\"header\" width=\"40%\">");

            Write(Resources.LevelReport_DistanceBalance);

WriteLiteral("</td>\r\n");

            if (app.Result != null) {
WriteLiteral("<td");

                Write(distanceBalanceStyle);

WriteLiteral(">");

                Write(Format.AsDistance(app.Result.DistanceBalance, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, include_units: true));

WriteLiteral("</td>\r\n");
            }
            else {
WriteLiteral("<td>");

                Write("-");

WriteLiteral("</td>\r\n");
            }

WriteLiteral("</tr>\r\n<tr>\r\n<td class=\"header\" width=\"40%\">");

            Write(Resources.LevelReport_TotalStationDifference);

WriteLiteral("</td>\r\n");

            if (app.Result != null) {
WriteLiteral("<td");

                Write(stationDifferenceStyle);

WriteLiteral(">");

                Write(Format.AsDistance(app.Result.StationDifference, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, include_units: true));

WriteLiteral("</td>\r\n");
            }
            else {
WriteLiteral("<td>");

                Write("-");

WriteLiteral("</td>\r\n");
            }

WriteLiteral("</tr>\r\n</table>\r\n<br/>\r\n<h2 class=\"section\">");

            Write(Resources.LevelReport_Section_ProcessingParams);

WriteLiteral("</h2>\r\n<table class=\"report-table data-collection\" cellspacing=\"0\" cellpadding=\"0\" width=\"550px\">\r\n<tr>\r\n<td class=\"header\" width=\"40%\">");

            Write(Resources.LevelReport_AdjustmentMethod);

WriteLiteral("</td>\r\n<td>");

            Write(balanceMethod);

WriteLiteral("</td>\r\n</tr>\r\n<tr>\r\n<td class=\"header\" width=\"40%\">");

            Write(Resources.LevelReport_StaffCorrections);

WriteLiteral("</td>\r\n<td>");

            Write(staffCorrections);

WriteLiteral("</td>\r\n</tr>\r\n</table>\r\n<br/>\r\n<h2 class=\"section\">");

            Write(Resources.LevelReport_Section_Points);

WriteLiteral("</h2>\r\n<table class=\"report-table data-collection\" cellspacing=\"0\" cellpadding=\"0\" width=\"400px\">\r\n<tr>\r\n<td>");

            Write(Resources.LevelReport_Header_PointId);

WriteLiteral("</td>\r\n<td>");

            Write(Resources.LevelReport_Header_DateTime);

WriteLiteral("</td>\r\n<td>");

            Write(Resources.LevelReport_Header_Height);

WriteLiteral(" [");

            Write(Abbreviation.ForDistance);

WriteLiteral("]</td>\r\n<td>");

            Write(Resources.LevelReport_Header_HeightDifference);

WriteLiteral(" [");

            Write(Abbreviation.ForDistance);

WriteLiteral("]</td>\r\n<td>");

            Write(Resources.LevelReport_Header_SD);

WriteLiteral(" [");

            Write(Abbreviation.ForDistance);

WriteLiteral("]</td>\r\n</tr>\r\n");

            foreach (PointTableEntry pt in app.GetPointTableEntries(null)) {
WriteLiteral("<tr>\r\n<td>");

                Write((object)pt.PointId);

WriteLiteral("</td>\r\n<td>");

                Write((object)pt.DateTime);

WriteLiteral("</td>\r\n<td>");

                Write(Format.AsDistance(pt.Height, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, include_units: false));

WriteLiteral("</td>\r\n<td>");

                Write(Format.AsDistance(pt.HeightDifference, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, include_units: false));

WriteLiteral("</td>\r\n<td>");

                Write((object)Format.AsDistance(pt.StandartDeviation, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, include_units: false));

WriteLiteral("</td>\r\n</tr>\r\n");
            }

WriteLiteral("</table>\r\n<br/>\r\n");

            if (app.Parameter != null && app.Parameter.UseLevelStaffCorrection) {
                ILevelLineParameter param = (ILevelLineParameter)app.Parameter;

WriteLiteral("<h2 class=\"section\">");

                Write((object)Resources.LevelReport_Section_StaffCorrections);

WriteLiteral("</h2>\r\n<table class=\"report-table data-collection\" cellspacing=\"0\" cellpadding=\"0\" width=\"500px\">\r\n<tr>\r\n<td>");

                Write(Resources.LevelReport_ExpansionCoefficient);

WriteLiteral("</td>\r\n<td>");

                Write(Format.AsNumber(param.LevelStaffCorrection.ExpansionCoefficient, unitSettings.TemperatureUnitPrecision));

WriteLiteral("</td>\r\n<td>");

                Write(Resources.LevelReport_ExpansionCoefficient_Unit);

WriteLiteral("</td>\r\n</tr>\r\n<tr>\r\n<td>");

                Write(Resources.LevelReport_CalibrationTemperature);

WriteLiteral("</td>\r\n<td>");

                Write(Format.AsTemperature(param.LevelStaffCorrection.CalibrationTemperature));

WriteLiteral("</td>\r\n</tr>\r\n<tr>\r\n<td>");

                Write(Resources.LevelReport_Temperature);

WriteLiteral("</td>\r\n<td>");

                Write(Format.AsTemperature(param.LevelStaffCorrection.Temperature));

WriteLiteral("</td>\r\n</tr>\r\n</table>\r\n");

WriteLiteral("<br/>\r\n");
            }

WriteLiteral("\r\n");

            if (app.Parameter != null && app.Parameter.UseLevelLineTolerance && isAdjusted) {
WriteLiteral("\r\n");

WriteLiteral("<h2 class=\"section\">");

                Write((object)Resources.LevelReport_LineTolerances);

WriteLiteral("</h2>\r\n<table class=\"report-table data-collection\" cellspacing=\"0\" cellpadding=\"0\" width=\"500px\">\r\n<tr>\r\n<td>");

                Write(Resources.LevelReport_AllowableMisclosure);

WriteLiteral("</td>\r\n<td>");

                Write(Format.AsDistance(app.AllowableMisclosure(), unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, include_units: true));

WriteLiteral("</td>\r\n</tr>\r\n<tr>\r\n<td>");

                Write(Resources.LevelReport_AllowableMisclosure_ParameterA);

WriteLiteral("</td>\r\n<td>");

                Write(Format.AsDistance(app.Parameter.MaxLevelLineToleranceParameterA, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, include_units: true));

WriteLiteral("</td>\r\n</tr>\r\n<tr>\r\n<td>");

                Write(Resources.LevelReport_AllowableMisclosure_ParameterB);

WriteLiteral("</td>\r\n<td>");

                Write(Format.AsRelationalDistance(app.Parameter.MaxLevelLineToleranceParameterB, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, include_units: true));

WriteLiteral("</td>\r\n</tr>\r\n<tr>\r\n<td>");

                Write(Resources.LevelReport_AllowableMisclosure_ParameterL);

WriteLiteral("</td>\r\n<td>");

                Write(Resources.LevelReport_Levelline_Length);

WriteLiteral(": ");

                Write(Format.AsDistance(app.Distance, unitSettings.DistanceUnit.ToBaseMultipleUnit(), unitSettings.DistanceUnitPrecision, include_units: true));

WriteLiteral("</td>\r\n</tr>\r\n<tr>\r\n<td>");

                Write(Resources.LevelReport_HeightError);

WriteLiteral("</td>\r\n<td>");

                Write(Format.AsDistance(app.Parameter.MaxHeightError, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, include_units: true));

WriteLiteral("</td>\r\n</tr>\r\n<tr>\r\n<td>");

                Write((object)Resources.LevelReport_DistanceBalance);

WriteLiteral("</td>\r\n<td>");

                Write(Format.AsDistance(app.Parameter.MaxDistanceBalance, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, include_units: true));

WriteLiteral("</td>\r\n</tr>\r\n</table>\r\n<br/>\r\n<h2 class=\"section\">");

                Write(Resources.LevelReport_Observations);

WriteLiteral("</h2>\r\n<table class=\"report-table data-collection\" cellspacing=\"0\" cellpadding=\"0\" width=\"500px\">\r\n<tr>\r\n<td>");

                Write(Resources.LevelReport_DoubleObservationCheck);

WriteLiteral("</td>\r\n<td>");

                Write(Format.AsDistance(app.Parameter.MaxDoubleObservationDifference, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, include_units: true));

WriteLiteral("</td>\r\n</tr>\r\n<tr>\r\n<td>");

                Write(Resources.LevelReport_StationDifference);

WriteLiteral("</td>\r\n<td>");

                Write(Format.AsDistance(app.Parameter.MaxStationDifference, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, include_units: true));

WriteLiteral("</td>\r\n</tr>\r\n<tr>\r\n<td>");

                Write(Resources.LevelReport_MaxSightDifference);

WriteLiteral("</td>\r\n<td>");

                Write(Format.AsDistance(app.Parameter.MaxSightDistance, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, include_units: true));

WriteLiteral("</td>\r\n</tr>\r\n<tr>\r\n<td>");

                Write(Resources.LevelReport_MinGroundClearance);

WriteLiteral("</td>\r\n<td>");

                Write(Format.AsDistance(app.Parameter.MinGroundClearance, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, include_units: true));

WriteLiteral("</td>\r\n</tr>\r\n</table>\r\n<br/>\r\n<h2 class=\"section\">");

                Write(Resources.LevelReport_PointHeights);

WriteLiteral("</h2>\r\n<table class=\"report-table data-collection\" cellspacing=\"0\" cellpadding=\"0\" width=\"500px\">\r\n<tr>\r\n<td>");

                Write(Resources.LevelReport_HeightSpread);

WriteLiteral("</td>\r\n<td>");

                Write(Format.AsDistance(app.Parameter.MaxHeightSpread, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, include_units: true));

WriteLiteral("</td>\r\n</tr>\r\n<tr>\r\n<td>");

                Write(Resources.LevelReport_MaxFromHeight);

WriteLiteral("</td>\r\n<td>");

                Write(Format.AsDistance(app.Parameter.MaxFixedHeightDifference, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, include_units: true));

WriteLiteral("</td>\r\n</tr>\r\n</table>\r\n<br/>\r\n");
            }

WriteLiteral("<h2 class=\"section\">");

            Write((object)Resources.LevelReport_Section_BookingSheet);

WriteLiteral("</h2>\r\n<table class=\"report-table data-collection\" cellspacing=\"0\" cellpadding=\"0\" width=\"500px\">\r\n<tr>\r\n<td>");

            Write(Resources.LevelReport_Header_PointId);

WriteLiteral("</td>\r\n<td>");

            Write(Resources.LevelReport_Header_Type);

WriteLiteral("</td>\r\n<td>");

            Write(Resources.LevelReport_Header_Backsight);

WriteLiteral(" [");

            Write(Abbreviation.ForDistance);

WriteLiteral("]</td>\r\n<td>");

            Write(Resources.LevelReport_Header_Intermediate);

WriteLiteral(" [");

            Write(Abbreviation.ForDistance);

WriteLiteral("]</td>\r\n<td>");

            Write(Resources.LevelReport_Header_Foresight);

WriteLiteral(" [");

            Write(Abbreviation.ForDistance);

WriteLiteral("]</td>\r\n<td>");

            Write(Resources.LevelReport_Header_Rise);

WriteLiteral(" [");

            Write(Abbreviation.ForDistance);

WriteLiteral("]</td>\r\n<td>");

            Write(Resources.LevelReport_Header_Fall);

WriteLiteral(" [");

            Write(Abbreviation.ForDistance);

WriteLiteral("]</td>\r\n<td>");

            Write(Resources.LevelReport_Header_Distance);

WriteLiteral(" [");

            Write(Abbreviation.ForDistance);

WriteLiteral("]</td>\r\n<td>");

            Write((object)Resources.LevelReport_Header_HeightDifference);

WriteLiteral(" [");

            Write(Abbreviation.ForDistance);

WriteLiteral("]</td>\r\n<td>");

            Write(Resources.LevelReport_Header_HeightDifferenceCorr);

WriteLiteral(" [");

            Write(Abbreviation.ForDistance);

WriteLiteral("]</td>\r\n<td>");

            Write(Resources.LevelReport_Header_Height);

WriteLiteral(" [");

            Write(Abbreviation.ForDistance);

WriteLiteral("]</td>\r\n<td>");

            Write(Resources.LevelReport_Header_Remark);

WriteLiteral("</td>\r\n</tr>\r\n");

            foreach (BookingSheetEntry entry in app.GetBookingSheetEntries(Model)) {
                string rowStyle = entry.IsHighlighted ? " class=\"highlight\"" : string.Empty;

WriteLiteral("<tr");

                Write(rowStyle);

WriteLiteral(">\r\n<td>");

                Write(entry.PointId);

WriteLiteral("</td>\r\n<td>");

                Write(entry.Kind);

WriteLiteral("</td>\r\n<td");

                check(isAdjusted, entry.BacksightInTolerance);

WriteLiteral(">");

                Write(Format.AsDistance(entry.Backsight, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, include_units: false));

WriteLiteral("</td>\r\n<td");

                check(isAdjusted, entry.IntermediateInTolerance);

WriteLiteral(">");

                Write((object)Format.AsDistance(entry.Intermediate, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, include_units: false));

WriteLiteral("</td>\r\n<td");

                check(isAdjusted, entry.ForesightInTolerance);

WriteLiteral(">");

                Write(Format.AsDistance(entry.Foresight, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, include_units: false));

WriteLiteral("</td>\r\n<td>");

                Write((object)Format.AsDistance(entry.Rise, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, include_units: false));

WriteLiteral("</td>\r\n<td>");

                Write(Format.AsDistance(entry.Fall, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, include_units: false));

WriteLiteral("</td>\r\n<td>");

                Write(Format.AsDistance(entry.Distance, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, include_units: false));

WriteLiteral("</td>\r\n<td>");

                Write(Format.AsDistance(entry.HeightDifference, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, include_units: false));

WriteLiteral("</td>\r\n<td");

                check(isAdjusted, entry.HeightDifferenceInTolerance);

WriteLiteral(">");

                Write(Format.AsDistance(entry.HeightDifferenceCorrection, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, include_units: false));

WriteLiteral("</td>\r\n<td>");

                Write(Format.AsDistance(entry.Height, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, include_units: false));

WriteLiteral("</td>\r\n<td>");

                Write(entry.Description);

WriteLiteral("</td>\r\n</tr>\r\n");
            }

WriteLiteral("</table>\r\n<br/>\r\n");
        }

        private void WriteToleranceAttribute(bool use, bool inTolerance) {
            if (!use || inTolerance) {
WriteLiteral(" class=\"text-ok\"");
            }
            else {
WriteLiteral(" class=\"text-warning\"");
            }
        }
    }
}
