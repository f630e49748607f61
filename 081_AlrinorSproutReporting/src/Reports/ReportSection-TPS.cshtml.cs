#pragma warning disable 1591

namespace Alrinor.Sprout.Reporting.Reports
{
    #line hidden

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using RazorEngine.Templating;
    using Alrinor.Sprout.Data.Template;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Persistence;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Dom.Tps;
    using Alrinor.Sprout.Reporting.Properties;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class ReportSectionTPSMeasurements : ReportTemplateBase<ReportTemplateModel>
    {
public override void Execute()
{
    WriteLiteral("\r\n");

    var tpsMeasurements = (IEnumerable<ITPSMeasurement>)(this.Model.Parameters.ContainsKey(ReportResources.ReportSection_TPSMeasurements_TPSMeasurements) ? this.Model.Parameters[ReportResources.ReportSection_TPSMeasurements_TPSMeasurements] : this.Model.Content.TPSMeasurements);

    var unitSettings = this.Model.ProjectSettings.UnitSettings;
    var firstNumber = this.Model.Parameters.ContainsKey(ReportResources.ReportSection_TPSMeasurements_FirstNumber) ? (int)this.Model.Parameters[ReportResources.ReportSection_TPSMeasurements_FirstNumber] : 1;

    if (tpsMeasurements == null)
    {
        return;
    }

    var sortedMeasurements = tpsMeasurements.OrderBy(m => m.DateTime).ToList();

    WriteLiteral("");
    Write(Resources.ReportSection_TPSObservations_To);
    WriteLiteral("");
    Write(Resources.ReportSection_TPSObservations_TargetHeight);
    WriteLiteral("");
    Write(Abbreviation.ForDistance);
    WriteLiteral("");
    Write(Resources.ReportSection_TPSObservations_TargetType);
    WriteLiteral("");
    Write(Resources.ReportSection_TPSObservations_Face);
    WriteLiteral("");
    Write(Resources.ReportSection_TPSObservations_HorizontalAngle_Raw_Abbreviated);
    WriteLiteral("");
    Write(Abbreviation.ForAngle);
    WriteLiteral("");
    Write(Resources.ReportSection_TPSObservations_VerticalAngle_Abbreviated);
    WriteLiteral("");
    Write(Abbreviation.ForAngle);
    WriteLiteral("");
    Write(Resources.ReportSection_TPSObservations_SlopeDistance_Abbreviated);
    WriteLiteral("");
    Write(Abbreviation.ForDistance);
    WriteLiteral("");
    Write(Resources.ReportSection_TPSObservations_EDMMode);
    WriteLiteral("");
    Write(Resources.ReportSection_TPSObservations_ATRMode);
    WriteLiteral("");
    Write(Resources.ReportSection_DateTime);
    WriteLiteral("");

    for (int i = 0; i < sortedMeasurements.Count(); i++)
    {
        var m = sortedMeasurements[i];
        var reflector = (ITPSReflector)m.Reflector();

        FaceKind faceKind = default(FaceKind);
        EDMMode edmMode = default(EDMMode);
        ATRMode atrMode = default(ATRMode);

        var tpsMeasurement = m as TPSInstrumentMeasurement;

        if (tpsMeasurement != null)
        {
            faceKind = tpsMeasurement.FaceKind;
            edmMode = tpsMeasurement.EDMMode;
            atrMode = tpsMeasurement.ATRMode;
        }

        WriteLiteral("");
        Write(i + firstNumber);
        WriteLiteral("");
        Write(m.Target.TechnicalPoint.AbstractPoint.PointId);
        WriteLiteral("");
        Write(Format.AsDistance(m.ReflectorHeight(), unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision));
        WriteLiteral("");

        if (reflector != null)
        {
            WriteLiteral("");
            Write(reflector.Name);
            WriteLiteral("");
        }
        else
        {
            WriteLiteral("");
            Write("");
            WriteLiteral("");
        }

        if (faceKind == default(FaceKind))
        {
            WriteLiteral("");
            Write("");
            WriteLiteral("");
        }
        else
        {
            WriteLiteral("");
            Write(Format.AsEnum(faceKind));
            WriteLiteral("");
        }

        WriteLiteral("");
        Write(Format.AsAngle(m.HorizontalAngle, unitSettings.AngularUnit, unitSettings.AngularUnitPrecision));
        WriteLiteral("");
        Write(Format.AsAngle(m.VerticalAngle, unitSettings.AngularUnit, unitSettings.AngularUnitPrecision));
        WriteLiteral("");
        Write(Format.AsDistance(m.SlopeDistance, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision));
        WriteLiteral("");

        if (edmMode != default(EDMMode))
        {
            WriteLiteral("");
            Write(Format.AsEnum(edmMode));
            WriteLiteral("");
        }
        else
        {
            WriteLiteral("");
            Write("");
            WriteLiteral("");
        }

        if (atrMode != default(ATRMode))
        {
            WriteLiteral("");
            Write(Format.AsEnum(atrMode));
            WriteLiteral("");
        }
        else
        {
            WriteLiteral("");
            Write("");
            WriteLiteral("");
        }

        WriteLiteral("");
        Write(Format.AsDateTime(m.DateTime));
        WriteLiteral("");
    }

    WriteLiteral("");
}
    }
}
#pragma warning restore 1591
