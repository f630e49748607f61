#pragma warning disable 1591

namespace Alrinor.Sprout.Reporting.Reports {
    using System;
    using System.Linq;
    using Alrinor.Sprout.Data;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Extended.Features;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Media;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Measures;

    [System.CodeDom.Compiler.GeneratedCode("RazorGenerator", "2.0.0.0")]
    public class ReportSectionComparisonMap : ReportTemplateBase<ReportTemplateModel> {

    public ReportSectionComparisonMap()
    {
    }

    public override void Execute()
	{
		WriteLiteral("\r\n");

		var _comparisonMap = Model.DynamicParameters.ComparisonMap as IComparisonMap;
		var _camera = Model.DynamicParameters.Target as DataCameraModel;

		if (_comparisonMap == null)
		{
			return;
		}
		if (!_comparisonMap.References.Any())
		{
			return;
		}
		if (!_comparisonMap.Targets.Any())
		{
			return;
		}

		var _referenceKind = _comparisonMap.ReferencesKind();
		var _targetKind = _comparisonMap.TargetsKind();
		IUnitSettings _unitSettings = Model.ProjectSettings.UnitSettings;
		ColorRamp _colorRamp;
		if (!_comparisonMap.ColorRamps.TryGetValue(_comparisonMap.ColorMode, out _colorRamp))
		{
			_colorRamp = null;
		}
		var _extendedComparisonMap = new ExtendedComparisonMap(_comparisonMap, Model.TransformationSetProvider, Model.Content, Model.ProjectSettings);

		WriteLiteral("<h3>");

		Write(_comparisonMap.FeatureId);

		WriteLiteral("</h3>\r\n");

		// Create the Map Graphics
		if (_targetKind == ComparisonMapReferenceKind.Surface || _targetKind == ComparisonMapReferenceKind.Scan || _targetKind == ComparisonMapReferenceKind.ScanGroup)
		{
			WriteLiteral("<div><h4>");

			Write(Properties.Resources.GraphicalView_3DView);

			WriteLiteral("</h4>");

			WriteLiteral("<table class=\"clean_table\">  <tr>  <td><div><img");

			if (_camera == null)
			{
				_camera = new DataCameraModel() { ViewingDirection = DataCameraModel.PredefinedViewingDirection.Top };
			}

			var _imageData = Convert.ToBase64String(Graphics.GetImageData(new IEntity[] { (IEntity)_comparisonMap }, 600, 600, _camera, Sprout.Media.Color.White));
			var _imageSource = "data:image/png;base64," + _imageData;

			WriteLiteral(" src='");

			Write(_imageSource);

			WriteLiteral("' style=\"width:77%;height:auto;border:2px solid #ccc;font-size:5pt\" /></div></td>");

			// Create the Color Bar.
			if (_colorRamp != null && (_comparisonMap.ColorMode != ColorMode.Relative || _colorRamp.Count != 3))
			{
				WriteLiteral("<td>");

				Write(Include("ReportSectionColorRamp", Model.WithParameters(new { ColorRamp = _colorRamp, DistributionKind = _comparisonMap.ColorDistributionKind, UnitSettings = _unitSettings, Offset = new Distance() })));

				WriteLiteral("</td>");
			}

			WriteLiteral("</tr>  </table>");

			if (_colorRamp != null && _comparisonMap.ColorMode == ColorMode.Relative && _colorRamp.Count == 3)
			{
				WriteLiteral("<table class=\"clean_table\">");

				var hex = $"#{_colorRamp[2].Color.R:X2}{_colorRamp[2].Color.G:X2}{_colorRamp[2].Color.B:X2}";

				WriteLiteral("<tr><td><span style=\"background-color:");

				Write(hex);

				WriteLiteral("\">&nbsp;&nbsp;&nbsp;&nbsp;</span></td>");

				WriteLiteral("<td><b>");

				Write(Properties.Resources.CutFillMapReport_ColorRamp_UpperTolerance);

				WriteLiteral("</b></td></tr>");

				hex = $"#{_colorRamp[1].Color.R:X2}{_colorRamp[1].Color.G:X2}{_colorRamp[1].Color.B:X2}";

				WriteLiteral("<tr><td><span style=\"background-color:");

				Write(hex);

				WriteLiteral("\">&nbsp;&nbsp;&nbsp;&nbsp;</span></td>");

				WriteLiteral("<td><b>");

				Write(Properties.Resources.CutFillMapReport_ColorRamp_WithinTolerance);

				WriteLiteral("</b></td></tr>");

				hex = $"#{_colorRamp[0].Color.R:X2}{_colorRamp[0].Color.G:X2}{_colorRamp[0].Color.B:X2}";

				WriteLiteral("<tr><td><span style=\"background-color:");

				Write(hex);

				WriteLiteral("\">&nbsp;&nbsp;&nbsp;&nbsp;</span></td>");

				WriteLiteral("<td><b>");

				Write(Properties.Resources.CutFillMapReport_ColorRamp_LowerTolerance);

				WriteLiteral("</b></td></tr>");

				WriteLiteral("</table>");
			}

			WriteLiteral("</div>");
		}

		WriteLiteral("<div>");

		Write(Include("ReportSectionComparisonMapSettings", Model));

		WriteLiteral("</div>\r\n");

		switch (_referenceKind)
		{
			case ComparisonMapReferenceKind.Surface:
				var _referenceSurface = Model.Content.Surfaces.Find(_comparisonMap.References.First().EntityKey);
				if (_referenceSurface != null)
				{
					Write(Include("ReportSectionRenderingSurface", Model.WithParameters(new { Surface = _referenceSurface, IsReference = true, IsTarget = false })));
				}
				break;
			case ComparisonMapReferenceKind.Scan:
				var _referenceScan = Model.Content.Scans.Find(_comparisonMap.References.First().EntityKey);
				if (_referenceScan != null)
				{
					Write(Include("ReportSectionRenderingScan", Model.WithParameters(new { ComparisonMap = _comparisonMap, Scan = _referenceScan, IsReference = true })));
				}
				break;
			case ComparisonMapReferenceKind.ScanGroup:
				var _referenceScanGroup = Model.Content.ScanGroups.Find(_comparisonMap.References.First().EntityKey);
				if (_referenceScanGroup != null)
				{
					Write(Include("ReportSectionRenderingScanGroup", Model.WithParameters(new { ComparisonMap = _comparisonMap, ScanGroup = _referenceScanGroup, IsReference = true })));
				}
				break;
			case ComparisonMapReferenceKind.Point:
				var _reference = _comparisonMap.References.FirstOrDefault();
				if (_reference != null)
				{
					Write(Include("ReportSectionRenderingReference", Model.WithParameters(new { Reference = _reference, ComparisonMap = _extendedComparisonMap })));
				}
				break;
			case ComparisonMapReferenceKind.Mesh:
				Write(Include("ReportSectionRenderingMesh", Model));
				break;
			case ComparisonMapReferenceKind.Area:
				var _referenceArea = Model.Content.Areas.Find(_comparisonMap.References.First().EntityKey);
				if (_referenceArea != null)
				{
					Write(Include("ReportSectionRenderingArea", Model.WithParameters(new { Area = _referenceArea, IsReference = true })));
				}
				break;
			case ComparisonMapReferenceKind.Line:
				var _referenceLine = Model.Content.Lines.Find(_comparisonMap.References.First().EntityKey);
				if (_referenceLine != null)
				{
					Write(Include("ReportSectionRenderingLine", Model.WithParameters(new { Line = _referenceLine })));
				}
				break;
		}

		switch (_targetKind)
		{
			case ComparisonMapReferenceKind.Surface:
				var _targetSurface = Model.Content.Surfaces.Find(_comparisonMap.Targets.First().EntityKey);
				Write(Include("ReportSectionRenderingSurface", Model.WithParameters(new { Surface = _targetSurface, IsReference = false, IsTarget = true })));
				break;
			case ComparisonMapReferenceKind.Scan:
				var _targetScan = Model.Content.Scans.Find(_comparisonMap.Targets.First().EntityKey);
				if (_targetScan != null)
				{
					Write(Include("ReportSectionRenderingScan", Model.WithParameters(new { ComparisonMap = _comparisonMap, Scan = _targetScan, IsTarget = true })));
				}
				break;
			case ComparisonMapReferenceKind.ScanGroup:
				var _targetScanGroup = Model.Content.ScanGroups.Find(_comparisonMap.Targets.First().EntityKey);
				if (_targetScanGroup != null)
				{
					Write(Include("ReportSectionRenderingScanGroup", Model.WithParameters(new { ComparisonMap = _comparisonMap, ScanGroup = _targetScanGroup, IsTarget = true })));
				}
				break;
			case ComparisonMapReferenceKind.Plane:
				Write(Include("ReportSectionRenderingPlane", Model));
				break;
		}
	}
    }
}
#pragma warning restore 1591
