namespace Alrinor.Sprout.Reporting.Reports {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class ReportSectionComparisonMapScanGroup : ReportTemplateBase<ReportTemplateModel> {
#line hidden
        public override void Execute() {
WriteLiteral("\r\n");

Alrinor.Sprout.Dom.Features.IComparisonMap comparisonMap = 
				this.Model.DynamicParameters.Map as Alrinor.Sprout.Dom.Features.IComparisonMap;
			Alrinor.Sprout.Dom.Scanning.IScanGroup scanGroup = null;
			if (this.Model.Parameters.ContainsKey("ScanGroup"))
			{
				scanGroup = this.Model.DynamicParameters.ScanGroup;
			}
			if (scanGroup == null)
			{
				return;
			}
			if (scanGroup.Scans.Count == 0)
			{
				return;
			}

			bool isReferencePointCloudGroup = false;
			bool isToPointCloudGroup = false;
			if (this.Model.Parameters.ContainsKey("IsReferencePointCloudGroup"))
			{
				isReferencePointCloudGroup = this.Model.DynamicParameters.IsReferencePointCloudGroup;
			}
			if (this.Model.Parameters.ContainsKey("IsToPointCloudGroup"))
			{
				isToPointCloudGroup = this.Model.DynamicParameters.IsToPointCloudGroup;
			}

			string headingFormat;
			if (isReferencePointCloudGroup)
			{
				headingFormat = Alrinor.Sprout.Reporting.Properties.Resources.ComparisonMapReport_ReferencePointCloudGroup;
			}
			else if (isToPointCloudGroup)
			{
				headingFormat = Alrinor.Sprout.Reporting.Properties.Resources.ComparisonMapReport_ToPointCloudGroup;
			}
			else
			{
				headingFormat = Alrinor.Sprout.Reporting.Properties.Resources.ComparisonMapReport_PointCloudGroup;
			}
			var heading = string.Format(headingFormat, this.Format.AsText(scanGroup.Name));
			
WriteLiteral("\r\n");

Write(heading);


WriteLiteral("<br />\r\n");

            foreach (var scan in scanGroup.Scans)
            {
                
Write(this.Include("Cloud.ReportScanGroupPieces", this.Model.WithParameters(new
{
    Map = comparisonMap,
    Scan = scan,
    ShowPointCloudGroup = true,
    ShowReferencePointCloudGroup = false,
    ShowToPointCloudGroup = false
})));


WriteLiteral("\r\n");

                
            }
        }
    }
}
