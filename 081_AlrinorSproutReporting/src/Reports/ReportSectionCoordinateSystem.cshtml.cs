namespace Alrinor.Sprout.Reporting.Reports
{
    using Alrinor.Sprout.Data.Template;
    using Alrinor.Sprout.Dom.CoordinateSystems;
    using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    
    #line 1 "..\..\Reports\ReportSectionCoordinateSystem.cshtml"
using System.Runtime;

    #line default
    #line hidden
    #line 2 "..\..\Reports\ReportSectionCoordinateSystem.cshtml"
using Alrinor.Sprout.Dom.CoordinateSystems;

    #line default
    #line hidden
    #line 3 "..\..\Reports\ReportSectionCoordinateSystem.cshtml"
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;

    #line default
    #line hidden
    #line 4 "..\..\Reports\ReportSectionCoordinateSystem.cshtml"
using Alrinor.Sprout.Data.Template;

    #line default
    #line hidden
    #line 5 "..\..\Reports\ReportSectionCoordinateSystem.cshtml"
using Alrinor.Sprout.Dom.Persistence.Settings;

    #line default
    #line hidden
    #line 6 "..\..\Reports\ReportSectionCoordinateSystem.cshtml"
using Alrinor.Sprout.Reporting.Properties;

    #line default
    #line hidden
    
    #line 7 "..\..\Reports\ReportSectionCoordinateSystem.cshtml"
using RazorEngine.Templating;

    #line default
    #line hidden
    using System.CodeDom.Compiler;
    
    [GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class ReportSectionCoordinateSystem : ReportTemplateBase<ReportTemplateModel>
    {
#line hidden

        public override void Execute()
        {
WriteLiteral("\r\n");

            
            #line 10 "..\..\Reports\ReportSectionCoordinateSystem.cshtml"
    
            ITransformationSet transformationSet = Model.DynamicParameters.TransformationSet;
            IUnitSettings settings = Model.DynamicParameters.Settings;
            var transformationDescriptorName =
                string.Format("{0} {1}", Resources.CoordinateSystemsReport_MainSection, transformationSet.Name);
            
            #line default
            #line hidden
WriteLiteral("<p class=\"production-header\">");

            
            #line 16 "..\..\Reports\ReportSectionCoordinateSystem.cshtml"
          Write(transformationDescriptorName);

            
            #line default
            #line hidden
WriteLiteral("</p>\r\n<hr />");

            
            #line 18 "..\..\Reports\ReportSectionCoordinateSystem.cshtml"
       Write(Include("Reports/ReportSectionTransformationSet.cshtml", Model.WithParameters(new { TransformationSet = transformationSet, Settings = settings })));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 19 "..\..\Reports\ReportSectionCoordinateSystem.cshtml"
     if (transformationSet.TransformationSetKind == TransformationSetKind.LocalGrid)
    {
        Write(Include("Reports/ReportSectionTransformation.cshtml", Model.WithParameters(new { Transformation = transformationSet.ProjectedTransformation, TransformationSet = transformationSet, Settings = settings })));
    }

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 24 "..\..\Reports\ReportSectionCoordinateSystem.cshtml"
     if (transformationSet.TransformationSetKind == TransformationSetKind.Wgs84Derived)
    {
        Write(Include("Reports/ReportSectionTransformation.cshtml", Model.WithParameters(new { Transformation = transformationSet.DatumTransformation, TransformationSet = transformationSet, Settings = settings })));
    }

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 29 "..\..\Reports\ReportSectionCoordinateSystem.cshtml"
     if (transformationSet.TransformationSetKind == TransformationSetKind.GeoidDerived)
    {
        Write(Include("Reports/ReportSectionTransformation.cshtml", Model.WithParameters(new { Transformation = transformationSet.ProjectedTransformation, TransformationSet = transformationSet, Settings = settings })));
    }

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 34 "..\..\Reports\ReportSectionCoordinateSystem.cshtml"
     if (transformationSet.Ellipsoid != null)
    {
        Write(Include("Reports/ReportSectionEllipsoid.cshtml", Model.WithParameters(new { TransformationSet = transformationSet, Settings = settings })));
    }

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 39 "..\..\Reports\ReportSectionCoordinateSystem.cshtml"
     if (transformationSet.Projection != null)
    {
        Write(Include("Reports/ReportSectionProjection.cshtml", Model.WithParameters(new { TransformationSet = transformationSet, Settings = settings })));
    }

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 44 "..\..\Reports\ReportSectionCoordinateSystem.cshtml"
     if (transformationSet.GeoidModel != null)
    {
        Write(Include("Reports/ReportSectionGeoidModel.cshtml", Model.WithParameters(new { TransformationSet = transformationSet, Settings = settings })));
    }

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 49 "..\..\Reports\ReportSectionCoordinateSystem.cshtml"
     if (transformationSet.CscsModel != null)
    {
        Write(Include("Reports/ReportSectionCscsModel.cshtml", Model.WithParameters(new { TransformationSet = transformationSet, Settings = settings })));
    }

            
            #line default
            #line hidden
        }
    }
}
#pragma warning restore 1591
