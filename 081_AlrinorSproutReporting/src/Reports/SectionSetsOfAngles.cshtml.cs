#pragma warning disable 1591

namespace Alrinor.Sprout.Reporting.Reports {
    using System;
    
    
    #line hidden
    using RazorEngine.Text;
    using Alrinor.Sprout.Dom.Tps.Applications;
    using Alrinor.Sprout.Localization;
    using Alrinor.Sprout.Data;
    using Alrinor.Sprout.Dom.Tps;
    using Alrinor.Sprout.Geomatics.Tps;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Geomatics.CoordinateSystems;
    using Item = System.ValueTuple<Alrinor.Sprout.Localization.ReportSection, Alrinor.Sprout.Localization.ReportSubSection>;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public partial class ReportSectionSetsOfAngles : ReportTemplateBase<ReportTemplateModel>
    {
#pragma warning disable 0169
#pragma warning restore 0169
        
        private double CalculateHzAngleFaceDiff(ITPSSetsOfAnglesObservation setsOfAnglesObservation, bool useFaceTwo) {
			double result = 0.0;
			result = setsOfAnglesObservation.HorizontalAngleFaceDifference;
			if(double.IsNaN(result)) {
				TPSSetsOfAnglesNumerics.ReduceHorizontalAngle(setsOfAnglesObservation, useFaceTwo, ref result);
			}
			return result;
		}
		
		private double CalculateVerticalAngleFaceDiff(ITPSSetsOfAnglesObservation setsOfAnglesObservation, bool useFaceTwo) {
			double result = 0.0;
			result = setsOfAnglesObservation.VerticalAngleFaceDifference;
			if(double.IsNaN(result)) {
				TPSSetsOfAnglesNumerics.ReduceVerticalAngle(setsOfAnglesObservation, useFaceTwo, ref result);
			}
			return result;
		}
		
		private double CalculateSlopeDistanceFaceDiff(ITPSSetsOfAnglesObservation setsOfAnglesObservation, bool useFaceTwo) {
			double result = 0.0;
			result = setsOfAnglesObservation.SlopeDistanceFaceDifference;
			if(double.IsNaN(result)) {
				TPSSetsOfAnglesNumerics.ReduceSlopeDistance(setsOfAnglesObservation, useFaceTwo, ref result);
			}
			return result;
		}
    }
}
#pragma warning restore 1591
