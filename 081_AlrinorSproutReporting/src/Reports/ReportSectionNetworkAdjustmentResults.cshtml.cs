namespace Alrinor.Sprout.Reporting.Reports
{
    using System.CodeDom.Compiler;
    using NLog;

    [GeneratedCode("RazorGenerator", "2.0.0.0")]
    public partial class ReportSectionNetworkAdjustmentResults : ReportTemplateBase<ReportTemplateModel>
    {
        private static string GetExternalReliabilityReason(Sprout.Dom.Adjustment.ExternalReliabilityReason reason, object crs)
        {
            switch (reason)
            {
                case global::Alrinor.Sprout.Dom.Adjustment.ExternalReliabilityReason.None:
                case global::Alrinor.Sprout.Dom.Adjustment.ExternalReliabilityReason.ExternalReliabilityReason_PointO1InSourceDataFile:
                case global::Alrinor.Sprout.Dom.Adjustment.ExternalReliabilityReason.ExternalReliabilityReason_PointO2InSourceDataFile:
                case global::Alrinor.Sprout.Dom.Adjustment.ExternalReliabilityReason.ExternalReliabilityReason_PointO3InSourceDataFile:
                case global::Alrinor.Sprout.Dom.Adjustment.ExternalReliabilityReason.ExternalReliabilityReason_EastingsOfO1AndO2AreEqual:
                case global::Alrinor.Sprout.Dom.Adjustment.ExternalReliabilityReason.ExternalReliabilityReason_NorthingsOfO1AndO2AreEqual:
                case global::Alrinor.Sprout.Dom.Adjustment.ExternalReliabilityReason.ExternalReliabilityReason_EastingsOfO1AndO3AreEqual:
                case global::Alrinor.Sprout.Dom.Adjustment.ExternalReliabilityReason.ExternalReliabilityReason_NorthingsOfO1AndO3AreEqual:
                case global::Alrinor.Sprout.Dom.Adjustment.ExternalReliabilityReason.ExternalReliabilityReason_EastingsOfO2AndO3AreEqual:
                case global::Alrinor.Sprout.Dom.Adjustment.ExternalReliabilityReason.ExternalReliabilityReason_NorthingsOfO2AndO3AreEqual:
                case global::Alrinor.Sprout.Dom.Adjustment.ExternalReliabilityReason.ExternalReliabilityReason_SecondObservationMissing:
                case global::Alrinor.Sprout.Dom.Adjustment.ExternalReliabilityReason.ExternalReliabilityReason_ThirdObservationMissing:
                case global::Alrinor.Sprout.Dom.Adjustment.ExternalReliabilityReason.ExternalReliabilityReason_SidesWithLocations_O1O2_O1O3:
                case global::Alrinor.Sprout.Dom.Adjustment.ExternalReliabilityReason.ExternalReliabilityReason_SidesWithLocations_O2O1_O2O3:
                case global::Alrinor.Sprout.Dom.Adjustment.ExternalReliabilityReason.ExternalReliabilityReason_ObservationValueD_D_avgscale:
                case global::Alrinor.Sprout.Dom.Adjustment.ExternalReliabilityReason.ExternalReliabilityReason_DegreesOfFreedom_lt_zero:
                case global::Alrinor.Sprout.Dom.Adjustment.ExternalReliabilityReason.ExternalReliabilityReason_ObservationValueD_approx_4e5:
                    return Sprout.Utility.EnumTranslationProvider.GetTranslation(reason);
                case global::Alrinor.Sprout.Dom.Adjustment.ExternalReliabilityReason.ExternalReliabilityReason_EastingWithDDDedm:

                    if ((Sprout.Dom.GeodeticDatumKind)crs == Sprout.Dom.GeodeticDatumKind.GaussBoaga && (Sprout.Dom.CoordinateSystemKind)crs == Sprout.Dom.CoordinateSystemKind.Cartesian)
                    {
                        return Sprout.Reporting.Properties.Resources.AdjustmentReport_Northing;
                    }
                    return Sprout.Reporting.Properties.Resources.AdjustmentReport_Easting;

                case global::Alrinor.Sprout.Dom.Adjustment.ExternalReliabilityReason.ExternalReliabilityReason_NorthingWithDDDedmu:

                    if ((Sprout.Dom.GeodeticDatumKind)crs == Sprout.Dom.GeodeticDatumKind.GaussBoaga && (Sprout.Dom.CoordinateSystemKind)crs == Sprout.Dom.CoordinateSystemKind.Cartesian)
                    {
                        return Sprout.Reporting.Properties.Resources.AdjustmentReport_Easting;
                    }
                    return Sprout.Reporting.Properties.Resources.AdjustmentReport_Northing;

                default:
                    return Sprout.Utility.EnumTranslationProvider.GetTranslation(reason);
            }
        }
    }
}
