#pragma warning disable 1591

namespace Alrinor.Sprout.Reporting.Reports
{
    using System.Collections.Generic;
    using System.Linq;
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Reporting.Properties;
    using Alrinor.Sprout.Dom.Features;
    
    [GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class VolumesReport : ReportTemplateBase<ReportTemplateModel>
    {
        public override void Execute()
        {
WriteLiteral("\n");

	var surfaces = ((IEnumerable<ISurface>)Model.DynamicParameters.IncludedElements).ToList();
	
	bool multipleSurfaces = surfaces.Count > 1;
	
	var unitSettings = Model.ProjectSettings.UnitSettings as IUnitSettings;
	
	//Checks for additional parameters
	var showTargetPoint = ((IDictionary<string, object>)Model.Parameters).ContainsKey("TargetPoint");
	var showDesignHeight = ((IDictionary<string, object>)Model.Parameters).ContainsKey("DesignHeight");
	var showVolumeAbove = ((IDictionary<string, object>)Model.Parameters).ContainsKey("VolumeAbove");
	var showVolumeBelow = ((IDictionary<string, object>)Model.Parameters).ContainsKey("VolumeBelow");
	var showTotalVolume = ((IDictionary<string, object>)Model.Parameters).ContainsKey("TotalVolume");

WriteLiteral("\n<div class=\"hidden report-title\">");

Write(Resources.VolumesReport_Title);

WriteLiteral("</div>\n");

Write(Include("Reports/StandardReport/TopContent.cshtml"));

WriteLiteral("\n<div class=\"box box-primary\">\n");

		   Write(Include("Reports/StandardReport/CenterHeader.cshtml", Model.WithParameters(new
		   {
			  Text = Resources.VolumesReport_Title
		   })));

WriteLiteral("\n");

Write(Include("Reports/StandardReport/HeaderSelection.cshtml"));

WriteLiteral("\n    <h4>");

Write(Resources.VolumeReport_Volume);

WriteLiteral("</h4>\n");

	string calculationMethod = Model.DynamicParameters.Calculation;
	double totalVolume = showTotalVolume ? Model.DynamicParameters.TotalVolume : Model.DynamicParameters.VolumeDifference;
	
	ITechnicalPoint targetPoint = null;
	if (showTargetPoint)
	{
		targetPoint = Model.DynamicParameters.TargetPoint;
	}
	string targetPointId = showTargetPoint ? targetPoint.PointId() : string.Empty;
	
	double designHeight = showDesignHeight ? Model.DynamicParameters.DesignHeight : double.NaN;
	double volumeAbove = showVolumeAbove ? Model.DynamicParameters.VolumeAbove : double.NaN;
	double volumeBelow = showVolumeBelow ? Model.DynamicParameters.VolumeBelow : double.NaN;

WriteLiteral("    <div class=\"col-sm-6\">\n        <ul>\n            <li>\n                <label>");

Write(Resources.VolumeReport_CalculationMethod);

WriteLiteral("</label>\n                <label>");

Write(calculationMethod);

WriteLiteral("</label>\n            </li>\n");

		   if (showTargetPoint)
		   {
WriteLiteral("            <li>\n                <label>");

Write(Resources.VolumeReport_ReferencePoint);

WriteLiteral("</label>\n                <label>");

Write(targetPointId);

WriteLiteral("</label>\n            </li>\n");
		   }
		   
		   if (showDesignHeight)
		   {
WriteLiteral("            <li>\n                <label>");

Write(Resources.VolumeReport_ReferenceHeight);

WriteLiteral("</label>\n                <label>");

Write(Format.AsDistance(designHeight, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision));

WriteLiteral("</label>\n            </li>\n");
		   }
		   
		   if (showVolumeAbove)
		   {
WriteLiteral("            <li>\n                <label>");

Write(Resources.VolumeReport_VolumeAbove);

WriteLiteral("</label>\n                <label>");

Write(Format.AsVolume(volumeAbove, unitSettings.VolumeUnit, unitSettings.VolumeUnitPrecision));

WriteLiteral("</label>\n            </li>\n");
		   }
		   
		   if (showVolumeBelow)
		   {
WriteLiteral("            <li>\n                <label>");

Write(Resources.VolumeReport_VolumeBelow);

WriteLiteral("</label>\n                <label>");

Write(Format.AsVolume(volumeBelow, unitSettings.VolumeUnit, unitSettings.VolumeUnitPrecision));

WriteLiteral("</label>\n            </li>\n");
		   }
		   
		   if (showTotalVolume)
		   {
WriteLiteral("            <li>\n                <label>");

Write(Resources.VolumeReport_TotalVolume);

WriteLiteral("</label>\n                <label>");

Write(Format.AsVolume(totalVolume, unitSettings.VolumeUnit, unitSettings.VolumeUnitPrecision));

WriteLiteral("</label>\n            </li>\n");
		   }
		   else
		   {
WriteLiteral("            <li>\n                <label>");

Write(Resources.VolumeReport_Difference);

WriteLiteral("</label>\n                <label>");

Write(Format.AsVolume(totalVolume, unitSettings.VolumeUnit, unitSettings.VolumeUnitPrecision));

WriteLiteral("</label>\n            </li>\n");
		   }

WriteLiteral("        </ul>\n    </div>\n    <ul>\n");

	for (int i = 0; i < surfaces.Count; i++)
	{
		bool includedAbove = multipleSurfaces && i == 0;
		bool includedBelow = multipleSurfaces && i > 0;
		
		Write(Include("Reports/StandardReport/VolumeSurface.cshtml", Model.WithParameters(new
		{
			Surface = surfaces[i],
			IncludedAbove = includedAbove,
			IncludedBelow = includedBelow
		})));
	}

WriteLiteral("    </ul>\n</div>\n");

        }
    }
}
#pragma warning restore 1591
