using System;
using System.Linq;
using Microsoft.CSharp.RuntimeBinder;
using Alrinor.Sprout.Data.Template;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Reporting.Properties;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Reporting.Reports
{
[System.CodeDom.Compiler.GeneratedCode("RazorGenerator", "2.0.0.0")]
public partial class ReportSectionTransformationTwoStep : Alrinor.Sprout.Data.Template.ReportTemplateBase<Alrinor.Sprout.Data.Template.ReportTemplateModel>
{
    public ReportSectionTransformationTwoStep()
    {
    }
    #pragma warning disable 1998
    public override async System.Threading.Tasks.Task ExecuteAsync()
    {
        
        WriteLiteral("<h2>");
        
  
	Write(Resources.TransformationReport_Section_SystemA);

        
        WriteLiteral("</h2>\n");
        
  
	var transformation = Model.Transformation;
	var settings = Model.ProjectSettings;
	var commonPoints = transformation.ControlPoints.Where(cpp => cpp.DestinationPoint != null && cpp.DestinationPoint.Position != null).ToList();


        
        WriteLiteral("\n");
        
  
	var twostep = transformation.TransformationParam as ITwostep;


        
        WriteLiteral("\n");
        
  
	var isEllipsoidalHeight = twostep.HeightKind == HeightKind.EllipsoidHeight;
	var heightKind = isEllipsoidalHeight ? Resources.TransformationReport_EllipsoidHeight : Resources.TransformationReport_OrthoHeight;
	var westingSouthing = settings.CoordinateSystemSettings.CoordinateOrder == CoordinateOrder.EastingNorthing;

        
        WriteLiteral("\n");
        
  
	var useAbbreviations = Model.DynamicParameters.UseParameterAbbreviations;
	var sourcePrefix = Model.DynamicParameters.SourceIdentifier ?? "";
	var destinationPrefix = Model.DynamicParameters.DestinationIdentifier ?? "";

        
        WriteLiteral("\n");
        
  
	var helmert3 = twostep.PositionTransformation as IHelmert3D;


        
        WriteLiteral("\n");
        
  
	var approx1 = twostep.PositionTransformation as IApprox1D;


        
        WriteLiteral("\n");
        
  
	var helmert2 = twostep.DatumTransformation as IHelmert2D;


        
        WriteLiteral("\n");
        
  
	var approx2 = twostep.DatumTransformation as IApprox1D;


        
        WriteLiteral("\n");
        
  
	var datedComputer = Model.PluginFactory.GetPlugins<IDatedTransformationComputer>().FirstOrDefault() as IDatedTransformationComputer;


        
        WriteLiteral("\n");
        
  
	var firstPair = commonPoints.FirstOrDefault();
	var withDate = firstPair != null && firstPair.SourcePoint.DateTime != null && !firstPair.SourcePoint.DateTime.IsUndefined();


        
        WriteLiteral("\n");




        
        WriteLiteral("<table>\n    <colgroup>\n        <col width=\"30%\"/>\n        <col width=\"40%\"/>\n    </colgroup>\n");
        
  
	    if (helmert3 != null)
	    {

        
        WriteLiteral("        <tr>\n            <td colspan=\"2\">");
        
   Write(Resources.TransformationReport_Section_Datum_Parameters); 
        WriteLiteral("</td>\n        </tr>\n        <tr>\n            <td>");
        
      Write(Resources.TransformationReport_HeightMode); 
        WriteLiteral("</td>\n            <td>");
        
              Write(ResourceProvider.GetResourceStringByType(Enum.GetName(typeof(HeightKind), helmert3.HeightKind), typeof(HeightKind)));

        
        WriteLiteral("</td>\n        </tr>\n        <tr>\n            <td>");
        
      Write(Resources.TransformationReport_ModelKind); 
        WriteLiteral("</td>\n            <td>");
        
              Write(ResourceProvider.GetResourceStringByType(Enum.GetName(typeof(TransformationModelKind), helmert3.ModelKind), typeof(TransformationModelKind)));

        
        WriteLiteral("</td>\n        </tr>\n        <tr>\n            <td>");
        
      Write(Resources.TransformationReport_dX); 
        WriteLiteral("</td>\n            <td>");
        
      Write(FormatHelper.AsNumber(helmert3.Shift.X)); 
        WriteLiteral(" (");
        
                  Write(FormatHelper.AsNumber(helmert3.StandardDeviationShift.X)); 
        WriteLiteral(")</td>\n        </tr>\n        <tr>\n            <td>");
        
      Write(Resources.TransformationReport_dY); 
        WriteLiteral("</td>\n            <td>");
        
      Write(FormatHelper.AsNumber(helmert3.Shift.Y)); 
        WriteLiteral(" (");
        
                  Write(FormatHelper.AsNumber(helmert3.StandardDeviationShift.Y)); 
        WriteLiteral(")</td>\n        </tr>\n        <tr>\n            <td>");
        
      Write(Resources.TransformationReport_dZ); 
        WriteLiteral("</td>\n            <td>");
        
      Write(FormatHelper.AsNumber(helmert3.Shift.Z)); 
        WriteLiteral(" (");
        
                  Write(FormatHelper.AsNumber(helmert3.StandardDeviationShift.Z)); 
        WriteLiteral(")</td>\n        </tr>\n        <tr>\n            <td>");
        
      Write(Resources.TransformationReport_Rx); 
        WriteLiteral("</td>\n            <td>");
        
      Write(FormatHelper.AsAngleSecondsOnly(helmert3.Rotation.X)); 
        WriteLiteral(" (");
        
                  Write(FormatHelper.AsAngleSecondsOnly(helmert3.StandardDeviationRotation.X)); 
        WriteLiteral(")</td>\n        </tr>\n        <tr>\n            <td>");
        
      Write(Resources.TransformationReport_Ry); 
        WriteLiteral("</td>\n            <td>");
        
      Write(FormatHelper.AsAngleSecondsOnly(helmert3.Rotation.Y)); 
        WriteLiteral(" (");
        
                  Write(FormatHelper.AsAngleSecondsOnly(helmert3.StandardDeviationRotation.Y)); 
        WriteLiteral(")</td>\n        </tr>\n        <tr>\n            <td>");
        
      Write(Resources.TransformationReport_Rz); 
        WriteLiteral("</td>\n            <td>");
        
      Write(FormatHelper.AsAngleSecondsOnly(helmert3.Rotation.Z)); 
        WriteLiteral(" (");
        
                  Write(FormatHelper.AsAngleSecondsOnly(helmert3.StandardDeviationRotation.Z)); 
        WriteLiteral(")</td>\n        </tr>\n        <tr>\n            <td>");
        
      Write(Resources.TransformationReport_RotationOriginX); 
        WriteLiteral("</td>\n            <td>");
        
      Write(FormatHelper.AsNumber(helmert3.RotationOrigin.X)); 
        WriteLiteral("</td>\n        </tr>\n        <tr>\n            <td>");
        
      Write(Resources.TransformationReport_RotationOriginY); 
        WriteLiteral("</td>\n            <td>");
        
      Write(FormatHelper.AsNumber(helmert3.RotationOrigin.Y)); 
        WriteLiteral("</td>\n        </tr>\n        <tr>\n            <td>");
        
      Write(Resources.TransformationReport_RotationOriginZ); 
        WriteLiteral("</td>\n            <td>");
        
      Write(FormatHelper.AsNumber(helmert3.RotationOrigin.Z)); 
        WriteLiteral("</td>\n        </tr>\n");
        
	    }
	    else if (approx1 != null)
	    {

        
        WriteLiteral("        <tr>\n            <td colspan=\"2\">");
        
   Write(Resources.TransformationReport_Section_Datum_Parameters); 
        WriteLiteral("</td>\n        </tr>\n        <tr>\n            <td>");
        
      Write(Resources.TransformationReport_A); 
        WriteLiteral("</td>\n            <td>");
        
      Write(FormatHelper.AsNumber(approx1.A)); 
        WriteLiteral(" (");
        
                  Write(FormatHelper.AsNumber(approx1.StandardDeviationA)); 
        WriteLiteral(")</td>\n        </tr>\n        <tr>\n            <td>");
        
      Write(Resources.TransformationReport_B); 
        WriteLiteral("</td>\n            <td>");
        
      Write(FormatHelper.AsNumber(approx1.B)); 
        WriteLiteral(" (");
        
                  Write(FormatHelper.AsNumber(approx1.StandardDeviationB)); 
        WriteLiteral(")</td>\n        </tr>\n        <tr>\n            <td>");
        
      Write(Resources.TransformationReport_C); 
        WriteLiteral("</td>\n            <td>");
        
      Write(FormatHelper.AsNumber(approx1.C)); 
        WriteLiteral(" (");
        
                  Write(FormatHelper.AsNumber(approx1.StandardDeviationC)); 
        WriteLiteral(")</td>\n        </tr>\n");
        
	    }

	    if (helmert2 != null)
	    {

        
        WriteLiteral("        <tr>\n            <td colspan=\"2\">");
        
   Write(Resources.TransformationReport_Section_Projection_Parameters); 
        WriteLiteral("</td>\n        </tr>\n        <tr>\n            <td>");
        
      Write(Resources.TransformationReport_HeightMode); 
        WriteLiteral("</td>\n            <td>");
        
              Write(ResourceProvider.GetResourceStringByType(Enum.GetName(typeof(HeightKind), twostep.HeightKind), typeof(HeightKind)));

        
        WriteLiteral("</td>\n        </tr>\n        <tr>\n            <td>");
        
      Write(Resources.TransformationReport_dX); 
        WriteLiteral("</td>\n            <td>");
        
      Write(FormatHelper.AsNumber(helmert2.Shift.X)); 
        WriteLiteral(" (");
        
                  Write(FormatHelper.AsNumber(helmert2.StandardDeviationShift.X)); 
        WriteLiteral(")</td>\n        </tr>\n        <tr>\n            <td>");
        
      Write(Resources.TransformationReport_dY); 
        WriteLiteral("</td>\n            <td>");
        
      Write(FormatHelper.AsNumber(helmert2.Shift.Y)); 
        WriteLiteral(" (");
        
                  Write(FormatHelper.AsNumber(helmert2.StandardDeviationShift.Y)); 
        WriteLiteral(")</td>\n        </tr>\n        <tr>\n            <td>");
        
      Write(Resources.TransformationReport_Rotation); 
        WriteLiteral("</td>\n            <td>");
        
      Write(FormatHelper.AsAngleSecondsOnly(helmert2.Rotation)); 
        WriteLiteral(" (");
        
                  Write(FormatHelper.AsAngleSecondsOnly(helmert2.StandardDeviationRotation)); 
        WriteLiteral(")</td>\n        </tr>\n        <tr>\n            <td>");
        
      Write(Resources.TransformationReport_Scale); 
        WriteLiteral("</td>\n            <td>");
        
      Write(FormatHelper.AsScaleFactor(helmert2.Scale)); 
        WriteLiteral(" (");
        
                  Write(FormatHelper.AsScaleFactor(helmert2.StandardDeviationScale)); 
        WriteLiteral(")</td>\n        </tr>\n");


	        if (!double.IsNaN(helmert2.RotationOrigin.X) && !double.IsNaN(helmert2.RotationOrigin.Y))
	        {

        
        WriteLiteral("        <tr>\n            <td>");
        
          Write(Resources.TransformationReport_RotationOriginX); 
        WriteLiteral("</td>\n            <td>");
        
          Write(FormatHelper.AsNumber(helmert2.RotationOrigin.X)); 
        WriteLiteral("</td>\n        </tr>\n        <tr>\n            <td>");
        
          Write(Resources.TransformationReport_RotationOriginY); 
        WriteLiteral("</td>\n            <td>");
        
          Write(FormatHelper.AsNumber(helmert2.RotationOrigin.Y)); 
        WriteLiteral("</td>\n        </tr>\n");

	        }

        
        WriteLiteral("    </table>\n");
        
	    }
	    else if (approx2 != null)
	    {

        
        WriteLiteral("        <tr>\n            <td colspan=\"2\">");
        
   Write(Resources.TransformationReport_Section_Projection_Parameters); 
        WriteLiteral("</td>\n        </tr>\n        <tr>\n            <td>");
        
      Write(Resources.TransformationReport_HeightMode); 
        WriteLiteral("</td>\n            <td>");
        
              Write(ResourceProvider.GetResourceStringByType(Enum.GetName(typeof(HeightKind), twostep.HeightKind), typeof(HeightKind)));

        
        WriteLiteral("</td>\n        </tr>\n        <tr>\n            <td>");
        
    Write(Resources.TransformationReport_A); 
        WriteLiteral("</td>\n            <td>");
        
    Write(FormatHelper.AsNumber(approx2.A)); 
        WriteLiteral(" (");
        
                Write(FormatHelper.AsNumber(approx2.StandardDeviationA)); 
        WriteLiteral(")</td>\n        </tr>\n        <tr>\n            <td>");
        
    Write(Resources.TransformationReport_B); 
        WriteLiteral("</td>\n            <td>");
        
    Write(FormatHelper.AsNumber(approx2.B)); 
        WriteLiteral(" (");
        
                Write(FormatHelper.AsNumber(approx2.StandardDeviationB)); 
        WriteLiteral(")</td>\n        </tr>\n        <tr>\n            <td>");
        
    Write(Resources.TransformationReport_C); 
        WriteLiteral("</td>\n            <td>");
        
    Write(FormatHelper.AsNumber(approx2.C)); 
        WriteLiteral(" (");
        
                Write(FormatHelper.AsNumber(approx2.StandardDeviationC)); 
        WriteLiteral(")</td>\n        </tr>\n    </table>\n");
        
    }

        
        WriteLiteral("<h2>");
        
  
	Write(Resources.TransformationReport_Section_CommonPoints);

        
        WriteLiteral("</h2>\n");
        
  
	if (datedComputer != null)
	{
		datedComputer.InputTransformation = transformation;
		commonPoints = datedComputer.InterpolateControlPoints(commonPoints).ToList();
		datedComputer.InputTransformation = null;
	}


        
        WriteLiteral("<table>\n    <tr>\n        <td>");
        
  
	Write(Resources.TransformationReport_PointId);

        
        WriteLiteral("</td>\n        <td>");
        
  
	Write(Resources.TransformationReport_PointRole);

        
        WriteLiteral("</td>\n        <td nowrap>");
        
  
	Write(Resources.TransformationReport_Use);

        
        WriteLiteral("</td>\n        <td nowrap>");
        
  
	Write(westingSouthing ? Resources.TransformationReport_Easting : Resources.TransformationReport_Northing);

        
        WriteLiteral("</td>\n        <td nowrap>");
        
  
	Write(westingSouthing ? Resources.TransformationReport_Northing : Resources.TransformationReport_Easting);

        
        WriteLiteral("</td>\n        <td nowrap>");
        
  
	Write(heightKind);

        
        WriteLiteral("</td>\n        <td nowrap>");
        
  
	Write(Resources.TransformationReport_WGS84CartesianX);

        
        WriteLiteral("</td>\n");
        
  
		if (withDate)
		{

        
        WriteLiteral("        <td nowrap>");
        
   Write(Resources.TransformationReport_DateTime); 
        WriteLiteral("</td>\n");
        
		}

        
        WriteLiteral("    </tr>\n");
        
  
	foreach (var controlPointPair in commonPoints)
	{
		var usage = controlPointPair.ControlPointUsage;
		var sourcePoint = controlPointPair.SourcePoint.Position;
		var destinationPoint = controlPointPair.DestinationPoint.Position;


        
        WriteLiteral("        <tr>\n            <td>");
        
      Write(controlPointPair.SourcePoint.PointId); 
        WriteLiteral("</td>\n            <td>");
        
	     var valueA = westingSouthing ? sourcePoint.X : sourcePoint.Y;
	     var valueB = westingSouthing ? sourcePoint.Y : sourcePoint.X;
	     var heightA = twostep.HeightKind == HeightKind.EllipsoidHeight && sourcePoint.IsHeightEllipsoidal() ? Resources.TransformationReport_EllipsoidHeight : Resources.TransformationReport_OrthoHeight;

        
        WriteLiteral("            \n            <td nowrap>");
        
      Write(Resources.TransformationReport_Section_SystemA); 
        WriteLiteral("</td>\n            <td class=\"NumericTD\">");
        
      Write(controlPointPair.ControlPointUsage == ControlPointUsage.Unused ? "" : System.String.Format("{{0:{0}0;;0}}", "".PadLeft(2, '#') + "." + "".PadLeft(Settings.Default.Decimals, '0')).FormatValue(valueA)); 
        WriteLiteral("</td>\n            <td class=\"NumericTD\">");
        
      Write(controlPointPair.ControlPointUsage == ControlPointUsage.Unused ? "" : System.String.Format("{{0:{0}0;;0}}", "".PadLeft(2, '#') + "." + "".PadLeft(Settings.Default.Decimals, '0')).FormatValue(valueB)); 
        WriteLiteral("</td>\n            <td nowrap>");
        
      Write(heightA); 
        WriteLiteral("</td>\n            <td class=\"NumericTD\">");
        
      Write(controlPointPair.ControlPointUsage == ControlPointUsage.Unused ? "" : System.String.Format("{{0:{0}0;;0}}", "".PadLeft(2, '#') + "." + "".PadLeft(Settings.Default.Decimals, '0')).FormatValue(sourcePoint.Z)); 
        WriteLiteral("</td>\n");
        
	     if (withDate)
			{
				var time = controlPointPair.SourcePoint.DateTime;

        
        WriteLiteral("            <td align=\"right\">");
        
         Write(time.IsUndefined() ? "" : FormatHelper.AsDateTime(time)); 
        WriteLiteral("</td>\n");
        
			}

        
        WriteLiteral("        </tr>\n        <tr>\n            <td>");
        
      Write(controlPointPair.DestinationPoint.PointId); 
        WriteLiteral("</td>\n            <td>");
        
	     valueA = westingSouthing ? destinationPoint.X : destinationPoint.Y;
	     valueB = westingSouthing ? destinationPoint.Y : destinationPoint.X;
	     var heightB = twostep.HeightKind == HeightKind.EllipsoidHeight && destinationPoint.IsHeightEllipsoidal() ? Resources.TransformationReport_EllipsoidHeight : Resources.TransformationReport_OrthoHeight;

        
        WriteLiteral("            \n            <td nowrap>");
        
      Write(Resources.TransformationReport_Section_SystemB); 
        WriteLiteral("</td>\n            <td class=\"NumericTD\">");
        
      Write(controlPointPair.ControlPointUsage == ControlPointUsage.Unused ? "" : System.String.Format("{{0:{0}0;;0}}", "".PadLeft(2, '#') + "." + "".PadLeft(Settings.Default.Decimals, '0')).FormatValue(valueA)); 
        WriteLiteral("</td>\n            <td class=\"NumericTD\">");
        
      Write(controlPointPair.ControlPointUsage == ControlPointUsage.Unused ? "" : System.String.Format("{{0:{0}0;;0}}", "".PadLeft(2, '#') + "." + "".PadLeft(Settings.Default.Decimals, '0')).FormatValue(valueB)); 
        WriteLiteral("</td>\n            <td nowrap>");
        
      Write(heightB); 
        WriteLiteral("</td>\n            <td class=\"NumericTD\">");
        
      Write(controlPointPair.ControlPointUsage == ControlPointUsage.Unused ? "" : System.String.Format("{{0:{0}0;;0}}", "".PadLeft(2, '#') + "." + "".PadLeft(Settings.Default.Decimals, '0')).FormatValue(destinationPoint.Z)); 
        WriteLiteral("</td>\n        </tr>\n");
        
	}

        
        WriteLiteral("</table>\n");
        
  
	if (!(Model.DynamicParameters.ExcludeInvalidCommonPointsFromReport is true))
	{

        
        
        WriteLiteral("<h2>");
        
  
		Write(Resources.TransformationReport_Section_Residuals);

        
        WriteLiteral("</h2>\n");
        
  
		if (datedComputer != null)
		{
			datedComputer.InputTransformation = transformation;
			commonPoints = datedComputer.InterpolateControlPoints(commonPoints).ToList();
			datedComputer.InputTransformation = null;
		}


        
        WriteLiteral("<table>\n    <tr>\n        <td nowrap>");
        
  
	Write(Resources.TransformationReport_PointId);

        
        WriteLiteral("</td>\n        <td nowrap>");
        
  
	Write(Resources.TransformationReport_PointIdB);

        
        WriteLiteral("</td>\n        <td nowrap>");
        
  
	Write(Resources.TransformationReport_PointRole);

        
        WriteLiteral("</td>\n        <td nowrap>");
        
  
	Write(Resources.TransformationReport_Use);

        
        WriteLiteral("</td>\n        <td nowrap>");
        
  
	Write(Resources.TransformationReport_ResidualEasting);

        
        WriteLiteral("</td>\n        <td nowrap>");
        
  
	Write(Resources.TransformationReport_ResidualNorthing);

        
        WriteLiteral("</td>\n        <td nowrap>");
        
  
	Write(Resources.TransformationReport_ResidualHeight);

        
        WriteLiteral("</td>\n    </tr>\n");
        
  
		foreach (var controlPointPair in commonPoints)
		{
			var usage = controlPointPair.ControlPointUsage;


        
        WriteLiteral("        <tr>\n            <td>");
        
      Write(controlPointPair.SourcePoint.PointId); 
        WriteLiteral("</td>\n            <td>");
        
      Write(controlPointPair.DestinationPoint.PointId); 
        WriteLiteral("</td>\n            <td nowrap>");
        
      Write(Resources.TransformationReport_Section_SystemA); 
        WriteLiteral("</td>\n            <td class=\"NumericTD\">");
        
      Write(controlPointPair.ControlPointUsage == ControlPointUsage.Unused ? "" :
				      System.String.Format("{{0:{0}0;;0}}", "".PadLeft(2, '#') + "." + "".PadLeft(Settings.Default.Decimals, '0')).FormatValue(controlPointPair.DestinationResidual.X)); 
        WriteLiteral("</td>\n            <td class=\"NumericTD\">");
        
      Write(controlPointPair.ControlPointUsage == ControlPointUsage.Unused ? "" :
				      System.String.Format("{{0:{0}0;;0}}", "".PadLeft(2, '#') + "." + "".PadLeft(Settings.Default.Decimals, '0')).FormatValue(controlPointPair.DestinationResidual.Y)); 
        WriteLiteral("</td>\n            <td class=\"NumericTD\">");
        
      Write(controlPointPair.ControlPointUsage == ControlPointUsage.Unused ? "" :
				      System.String.Format("{{0:{0}0;;0}}", "".PadLeft(2, '#') + "." + "".PadLeft(Settings.Default.Decimals, '0')).FormatValue(controlPointPair.DestinationResidual.Z)); 
        WriteLiteral("</td>\n        </tr>\n");
        
		}

        
        WriteLiteral("\n        \n    </table>\n");
        
	}

    }
    #pragma warning restore 1998
}
}
