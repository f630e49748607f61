#pragma warning disable 1591

namespace Alrinor.Sprout.Reporting.Reports
{
    #line hidden
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Web;
    using System.Web.WebPages;
    using System.Runtime.CompilerServices;
    using System.CodeDom.Compiler;
    using RazorEngine.Templating;
    using Alrinor.Sprout.Data.Template;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Coding;
    using Alrinor.Sprout.Dom.Extended;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Reporting.Properties;
    using Alrinor.Sprout.Workspace.Project;
    
    #line 2 "Reporting.Internal\Reports\ReportSectionLineOrAreaSegmentPoints.cshtml"
    
    #line default
    #line hidden
    
    [GeneratedCode("RazorGenerator", "2.0.0.0")]
    public class ReportSectionLineOrAreaSegmentPoints : ReportTemplateBase<ReportTemplateModel>
    {
        public override void Execute()
        {
WriteLiteral("\r\n");

    IList<ITechnicalPoint> technicalPoints = null;
    IFeature parentFeature = null;

    if (Model.Parameters.ContainsKey("TechnicalPoints"))
    {
        technicalPoints = (IList<ITechnicalPoint>)Model.DynamicParameters.TechnicalPoints;
    }

    if (Model.Parameters.ContainsKey("IParent"))
    {
        parentFeature = (IFeature)Model.DynamicParameters.IParent;
    }
    
    IUnitSettings unitSettings = null;

    if (Model.Parameters.ContainsKey("settings"))
    {
        unitSettings = Model.DynamicParameters.settings as IUnitSettings;
    }

    if (unitSettings == null)
    {
        unitSettings = Model.ProjectSettings.UnitSettings as IUnitSettings;
    }

    bool failRedundancyCheck = false;

    if (Model.Parameters.ContainsKey("FailRedundancyCheck"))
    {
        failRedundancyCheck = (bool)Model.DynamicParameters.FailRedundancyCheck;
    }


    var displayLineworksRoleFeatureCoding =
        FeatureCodingSettings.Default.Metadata.AreInterfaceEqual(FeatureCodingSettings.Default, Model.ProjectSettings.FeatureCodingSettings)
            ? FeatureCodingSettings.LocalizedDefaults
            : (FeatureCodingSettings)Model.ProjectSettings.FeatureCodingSettings;

    if (technicalPoints == null)
    {
        return;
    }

WriteLiteral("<div class=\"segment-points\">\r\n    <table>\r\n        <thead>\r\n            <tr>\r\n");

    var hasLocalGridPosition = technicalPoints
        .Select(technicalPoint => new ExtendedPosition(technicalPoint, Model.OrdinateProvider, Model.TransformationSetProvider))
        .Any(extendedPosition => extendedPosition.LocalGridPosition != null);

WriteLiteral("                <th></th>\r\n                <th>");

Write(Resources.ReportSection_PointId);

WriteLiteral("</th>\r\n");

                 if(hasLocalGridPosition)
                {
                    
WriteLiteral("                    <th>");

                   Write(Model.OrdinateProvider.FirstHeader);

WriteLiteral(" [");

                   Write(Abbreviation.ForDistance);

WriteLiteral("]</th>\r\n");

WriteLiteral("                    <th>");

                   Write(Model.OrdinateProvider.SecondHeader);

WriteLiteral(" [");

                   Write(Abbreviation.ForDistance);

WriteLiteral("]</th>\r\n");

WriteLiteral("                    <th>");

                   Write(Model.OrdinateProvider.ThirdHeader);

WriteLiteral(" [");

                   Write(Abbreviation.ForDistance);

WriteLiteral("]</th>\r\n");

                }
                else
                {

WriteLiteral("                    <th>");

                   Write("-");

WriteLiteral("</th>\r\n");

WriteLiteral("                    <th>");

                   Write("-");

WriteLiteral("</th>\r\n");

WriteLiteral("                    <th>");

                   Write("-");

WriteLiteral("</th>\r\n");

                }

WriteLiteral("                <th>");

               Write(Resources.ReportSection_Code);

WriteLiteral("</th>\r\n                <th>");

               Write(Resources.ReportSection_CodeGroup);

WriteLiteral("</th>\r\n                <th>");

               Write(Resources.ReportSection_CodeDescription);

WriteLiteral("</th>\r\n");

WriteLiteral("                <th>");

               Write(Resources.ReportSection_CodeAttributes);

WriteLiteral("</th>\r\n                <th>");

               Write(Resources.ReportSection_LineworkRole);

WriteLiteral("</th>\r\n                <th>");

               Write(Resources.ReportSection_DateTime);

WriteLiteral("</th>\r\n            </tr>\r\n        </thead>\r\n        <tbody>\r\n");

             for(int i = 0; i < technicalPoints.Count(); i++)
            {
                var technicalPoint = technicalPoints[i];
                var extendedPosition = new ExtendedPosition(technicalPoint, Model.OrdinateProvider,
                    Model.TransformationSetProvider);
                
                var codeName = string.Empty;
                var codeGroupName = string.Empty;
                var codeDescription = string.Empty;
                var codeInstanceData = string.Empty;
                var lineWorkRole = string.Empty;

                CodeInfo code;
                if(Model.CodeLookupTable.TryGet(technicalPoint.AbstractPoint, out code))
                {
                    codeName = code.Code.Name;
                    codeGroupName = code.CodeGroup.Name;
                    codeDescription = code.Code.Description;

                    codeInstanceData = Format.AsDictionary(
                        technicalPoint.AbstractPoint.CodeInstances.First().Attributes, Resources.ReportSection_Key, Resources.ReportSection_Value);
                }

                lineWorkRole = failRedundancyCheck
                    ? string.Empty
                    : displayLineworksRoleFeatureCoding.GetDisplayLineworksRole(technicalPoint, parentFeature, i + 1);

WriteLiteral("            <tr>\r\n                <td>");

               Write((i + 1));

WriteLiteral("</td>\r\n                <td>");

               Write(technicalPoint.PointId());

WriteLiteral("</td>\r\n");

                 if (extendedPosition.LocalGridPosition != null)
                {
                    
WriteLiteral("                    <td>");

                   Write(Format.AsDistance(Model.OrdinateProvider.GetFirstValue(technicalPoint), unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision));

WriteLiteral("</td>\r\n");

WriteLiteral("                    <td>");

                   Write(Format.AsDistance(Model.OrdinateProvider.GetSecondValue(technicalPoint), unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision));

WriteLiteral("</td>\r\n");

WriteLiteral("                    <td>");

                   Write(Format.AsDistance(Model.OrdinateProvider.GetThirdValue(technicalPoint), unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision));

WriteLiteral("</td>\r\n");

                }
                else
                {

WriteLiteral("                    <td>");

                   Write("-");

WriteLiteral("</td>\r\n");

WriteLiteral("                    <td>");

                   Write("-");

WriteLiteral("</td>\r\n");

WriteLiteral("                    <td>");

                   Write("-");

WriteLiteral("</td>\r\n");

                }

WriteLiteral("                <td>");

               Write(Format.AsText(codeName));

WriteLiteral("</td>\r\n                <td>");

               Write(Format.AsText(codeGroupName));

WriteLiteral("</td>\r\n                <td>");

               Write(Format.AsText(codeDescription));

WriteLiteral("</td>\r\n");

WriteLiteral("                <td>");

               Write(Format.AsText(codeInstanceData));

WriteLiteral("</td>\r\n                <td>");

               Write(Format.AsText(lineWorkRole));

WriteLiteral("</td>\r\n                <td>");

               Write(Format.AsDateTime(technicalPoint.DateTime));

WriteLiteral("</td>\r\n            </tr>\r\n");

            }

WriteLiteral("        </tbody>\r\n    </table>\r\n</div>");

        }
        
        #pragma warning restore 1591
    }
}
#pragma warning restore 1591
