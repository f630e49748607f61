#pragma warning disable 1591

namespace Alrinor.Sprout.Reporting.Reports {
    #line 1 "..\..\Reports\Content\ReportSectionSurface.cshtml"
using System;

#line default
#line hidden
    
    #line 2 "..\..\Reports\Content\ReportSectionSurface.cshtml"
using Alrinor.Sprout.Data.Template;

#line default
#line hidden
    
    #line 3 "..\..\Reports\Content\ReportSectionSurface.cshtml"
using Alrinor.Sprout.Dom;

#line default
#line hidden
    
    #line 4 "..\..\Reports\Content\ReportSectionSurface.cshtml"
using Alrinor.Sprout.Dom.Extended;

#line default
#line hidden
    
    #line 5 "..\..\Reports\Content\ReportSectionSurface.cshtml"
using Alrinor.Sprout.Math.Units;

#line default
#line hidden
    
    #line 6 "..\..\Reports\Content\ReportSectionSurface.cshtml"
using Alrinor.Sprout.Reporting.Properties;

#line default
#line hidden
    using RazorEngine.Templating;
    
    #line 9 "..\..\Reports\Content\ReportSectionSurface.cshtml"
using Alrinor.Sprout.Dom.Features;

#line default
#line hidden
    
    #line 10 "..\..\Reports\Content\ReportSectionSurface.cshtml"
using Alrinor.Sprout.Dom.Persistence.Settings;

#line default
#line hidden
    
    #line 11 "..\..\Reports\Content\ReportSectionSurface.cshtml"
using Alrinor.Sprout.Dom.Extended.Features;

#line default
#line hidden
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class ReportSectionSurface : ReportTemplateBase<ReportTemplateModel> {
#line hidden

public override void Execute() {

WriteLiteral("\r\n");

    ISurface surface = null;
    if (this.Model.Parameters.ContainsKey("Surface"))
    {
        surface = this.Model.DynamicParameters.Surface;
    }

    bool isReferenceSurface = false;
    if (this.Model.Parameters.ContainsKey("IsReferenceSurface"))
    {
        isReferenceSurface = this.Model.DynamicParameters.IsReferenceSurface;
    }

    bool isToSurface = false;
    if (this.Model.Parameters.ContainsKey("IsToSurface"))
    {
        isToSurface = this.Model.DynamicParameters.IsToSurface;
    }

    var unit = this.Model.ProjectSettings.UnitSettings;
    if (surface == null)
    {
        return;
    }

    var surfaceExt = new ExtendedSurface(surface, this.Model.TransformationSetProvider, this.Model.Content, true);

    string title;
    if (isReferenceSurface)
    {
        title = Resources.SurfaceReport_ReferenceSurfaceId;
    }
    else if (isToSurface)
    {
        title = Resources.SurfaceReport_ToSurfaceId;
    }
    else
    {
        title = Resources.SurfaceReport_SurfaceId;
    }

    title = title + " ";
    title = title + surface.FeatureId;

WriteLiteral("<section>\r\n    <h2 class=\"sectionSub\">");

Write(title);

WriteLiteral("</h2>\r\n");

WriteLiteral("    <table class=\"basicInfo\" id=\"form_basicInfo\">\r\n        <tr class=\"row\">\r\n            <td>");

Write(Resources.SurfaceReport_Points);

WriteLiteral("</td>\r\n            <td class=\"value\">");

Write(this.Format.AsNumberNoDecimalPlaces(surfaceExt.TechnicalPointCount));

WriteLiteral("</td>\r\n        </tr>\r\n        <tr class=\"row\">\r\n            <td>");

Write(Resources.SurfaceReport_ScanPoints);

WriteLiteral("</td>\r\n            <td class=\"value\">");

Write(this.Format.AsNumberNoDecimalPlaces(surface.NumberOfScanPoints()));

WriteLiteral("</td>\r\n        </tr>\r\n        <tr class=\"row\">\r\n            <td>");

Write(Resources.SurfaceReport_Nodes);

WriteLiteral("</td>\r\n            <td class=\"value\">");

Write(this.Format.AsNumberNoDecimalPlaces(surfaceExt.VertexCount));

WriteLiteral("</td>\r\n        </tr>\r\n        <tr class=\"row\">\r\n            <td>");

Write(Resources.SurfaceReport_TriangleEdges);

WriteLiteral("</td>\r\n            <td class=\"value\">");

Write(this.Format.AsNumberNoDecimalPlaces(surfaceExt.EdgeCount));

WriteLiteral("</td>\r\n        </tr>\r\n        <tr class=\"row\">\r\n            <td>");

Write(Resources.SurfaceReport_Triangles);

WriteLiteral("</td>\r\n            <td class=\"value\">");

Write(this.Format.AsNumberNoDecimalPlaces(surfaceExt.FaceCount));

WriteLiteral("</td>\r\n        </tr>\r\n        <tr class=\"row\">\r\n            <td>");

Write(Resources.SurfaceReport_Breaklines);

WriteLiteral("</td>\r\n            <td class=\"value\">");

Write(this.Format.AsNumberNoDecimalPlaces(surfaceExt.BreaklinesCount));

WriteLiteral("</td>\r\n        </tr>\r\n        <tr class=\"row\">\r\n            <td>");

Write(Resources.SurfaceReport_ExclusionAreas);

WriteLiteral("</td>\r\n            <td class=\"value\">");

Write(this.Format.AsNumberNoDecimalPlaces(surfaceExt.ExclusionAreasCount));

WriteLiteral("</td>\r\n        </tr>\r\n        <tr class=\"row\">\r\n            <td>");

Write(Resources.SurfaceReport_Boundaries);

WriteLiteral("</td>\r\n            <td class=\"value\">");

Write(this.Format.AsNumberNoDecimalPlaces(surfaceExt.OuterBoundariesCount));

WriteLiteral("</td>\r\n        </tr>\r\n");

    if (surface.IsSupportedMeshingMethod())
    {

WriteLiteral("            <tr class=\"row\">\r\n                <td>");

Write(Resources.SurfaceReport_Method);

WriteLiteral("</td>\r\n                <td class=\"value\">");

Write(this.Format.AsEnum(surface.MeshingMethod));

WriteLiteral("</td>\r\n            </tr>\r\n");

    }
    else if (surface.IsLegacyInfinitySurface())
    {

WriteLiteral("            <tr class=\"row\">\r\n                <td>");

Write(Resources.SurfaceReport_Method);

WriteLiteral("</td>\r\n                <td class=\"value\">");

Write(this.Format.AsEnum(MeshingMethod.Linear));

WriteLiteral("</td>\r\n            </tr>\r\n");

    }

WriteLiteral("        <tr class=\"row\">\r\n            <td>");

Write(Resources.SurfaceReport_MaxHeight);

WriteLiteral("</td>\r\n            <td class=\"value\">");

Write(this.Format.AsDistance(surfaceExt.MaxElev, unit.DistanceUnit, unit.DistanceUnitPrecision, true));

WriteLiteral("</td>\r\n        </tr>\r\n        <tr class=\"row\">\r\n            <td>");

Write(Resources.SurfaceReport_MinHeight);

WriteLiteral("</td>\r\n            <td class=\"value\">");

Write(this.Format.AsDistance(surfaceExt.MinElev, unit.DistanceUnit, unit.DistanceUnitPrecision, true));

WriteLiteral("</td>\r\n        </tr>\r\n");

    if (surface.MeshingMethod == MeshingMethod.Delaunay && surface.NumberOfScanPoints() > 0)
    {

WriteLiteral("            <tr class=\"row\">\r\n                <td>");

Write(Resources.SurfaceReport_MaxTriangleSize);

WriteLiteral("</td>\r\n                <td class=\"value\">");

Write(this.Format.AsDistance(surface.MaxTriangleSize, unit.DistanceUnit, unit.DistanceUnitPrecision, true));

WriteLiteral("</td>\r\n            </tr>\r\n");

WriteLiteral("            <tr class=\"row\">\r\n                <td>");

Write(Resources.SurfaceReport_MinTriangleSize);

WriteLiteral("</td>\r\n                <td class=\"value\">");

Write(this.Format.AsDistance(surface.MinTriangleSize, unit.DistanceUnit, unit.DistanceUnitPrecision, true));

WriteLiteral("</td>\r\n            </tr>\r\n");

    }

WriteLiteral("        <tr class=\"row\">\r\n            <td>");

Write(Resources.SurfaceReport_Area3d);

WriteLiteral("</td>\r\n            <td class=\"value\">");

Write(this.Format.AsArea(surfaceExt.Area, unit.AreaUnit, unit.AreaUnitPrecision, true));

WriteLiteral("</td>\r\n        </tr>\r\n        <tr class=\"row\">\r\n            <td>");

Write(Resources.SurfaceReport_Area2d);

WriteLiteral("</td>\r\n            <td class=\"value\">");

Write(this.Format.AsArea(surfaceExt.Area2D, unit.AreaUnit, unit.AreaUnitPrecision, true));

WriteLiteral("</td>\r\n        </tr>\r\n\r\n        <tr class=\"row\">\r\n            <td>");

Write(Resources.SurfaceReport_Perimeter3d);

WriteLiteral("</td>\r\n            <td class=\"value\">");

Write(this.Format.AsDistance(surfaceExt.Perimeter, unit.DistanceUnit, unit.DistanceUnitPrecision, true));

WriteLiteral("</td>\r\n        </tr>\r\n        <tr class=\"row\">\r\n            <td>");

Write(Resources.SurfaceReport_Perimeter2d);

WriteLiteral("</td>\r\n            <td class=\"value\">");

Write(this.Format.AsDistance(surfaceExt.Perimeter2D, unit.DistanceUnit, unit.DistanceUnitPrecision, true));

WriteLiteral("</td>\r\n        </tr>\r\n        <tr class=\"row\">\r\n            <td>");

Write(Resources.SurfaceReport_Source);

WriteLiteral("</td>\r\n");

    if (surface.DataSource != null)
    {

WriteLiteral("            <td class=\"value\">");

Write(surface.DataSource.Name);

WriteLiteral("</td>\r\n");

    }
    else
    {

WriteLiteral("            <td class=\"value\"></td>\r\n");

    }

WriteLiteral("        </tr>\r\n        <tr class=\"row\">\r\n            <td>");

Write(Resources.SurfaceReport_DateTime);

WriteLiteral("</td>\r\n            <td class=\"value\">");

Write(this.Format.AsDateTime(surface.DateTime));

WriteLiteral("</td>\r\n        </tr>\r\n    </table>\r\n</section>\r\n");

        }
    }
}
#pragma warning restore 1591
