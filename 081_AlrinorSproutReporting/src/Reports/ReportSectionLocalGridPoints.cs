#pragma warning disable 1591

namespace Alrinor.Sprout.Reporting.Reports
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Coding;
    using Alrinor.Sprout.Dom.Extended;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Reporting.Properties;

    #line hidden
    [System.CodeDom.Compiler.GeneratedCodeAttribute(@"RazorGenerator", "2.0.0.0")]
    public class ReportSectionLocalGridPoints : ReportTemplateBase<ReportTemplateModel>
    {
        #line hidden

        public ReportSectionLocalGridPoints()
        {
        }

        public override void Execute()
        {
WriteLiteral("\r\n");

    var format              = Format;
    var abbreviation        = Abbreviation;
    var ordinateProvider    = Model.OrdinateProvider;
    var codeLookupTable     = Model.CodeLookupTable;
    var model               = (Model.DynamicParameters as dynamic).LocalGridPoints as IEnumerable<ExtendedTechnicalPoint>;
    var settings            = (Model.DynamicParameters as dynamic).DynamicParameters as IUnitSettings;

WriteLiteral("      <table>\r\n          <tr>\r\n              <th></th>\r\n              <th>");

             Write(Resources.PointsReport_PointId);

WriteLiteral("</th>\r\n              <th>");

             Write(Resources.PointsReport_PointRole);

WriteLiteral("</th>\r\n              <th>");

             Write(ordinateProvider.FirstHeader);

WriteLiteral(" [");

             Write(abbreviation.ForDistance);

WriteLiteral("]</th>\r\n              <th>");

             Write(ordinateProvider.SecondHeader);

WriteLiteral(" [");

             Write(abbreviation.ForDistance);

WriteLiteral("]</th>\r\n              <th>");

             Write(Resources.ReportSection_OrthometricHeight);

WriteLiteral(" [");

             Write(abbreviation.ForDistance);

WriteLiteral("]</th>\r\n              <th>");

             Write(Resources.EllipsoidalHeight);

WriteLiteral(" [");

             Write(abbreviation.ForDistance);

WriteLiteral("]</th>\r\n              <th>");

             Write(Resources.PointsReport_Code);

WriteLiteral("</th>\r\n              <th>");

             Write(Resources.PointsReport_CodeGroup);

WriteLiteral("</th>\r\n              <th>");

             Write(Resources.PointsReport_CodeDescription);

WriteLiteral("</th>\r\n              <th>");

             Write(Resources.PointsReport_CodeAttributes);

WriteLiteral("</th>\r\n              <th>");

             Write(Resources.CodeAnnotation);

WriteLiteral("</th>\r\n              <th>");

             Write(Resources.PointsReport_DateTime);

WriteLiteral("</th>\r\n          </tr>\r\n");

           int tp = 1;

     foreach (var rtp in model)
    {
        var tP = rtp.DomainObject;

            CodeInfo codeInfo;
            string   strCode      = String.Empty;
            string   strCodeGroup = String.Empty;
            string   strCodeDescr = String.Empty;
            string   strCodeAttr  = String.Empty;
            string   aString      = tP.Annotations(Alrinor.Sprout.Reporting.Properties.Resources.CodeAnnotation);
            if (codeLookupTable.TryGet(tP.AbstractPoint, out codeInfo))
            {
                strCode      = codeInfo.Code.Name;
                strCodeGroup = codeInfo.CodeGroup.Name;
                strCodeDescr = codeInfo.Code.Description;
                strCodeAttr  = Format.AsDictionary(tP.AbstractPoint.CodeInstances.First().Attributes,
                                                   Alrinor.Sprout.Reporting.Properties.Resources.CodeAttributeName,
                                                   Alrinor.Sprout.Reporting.Properties.Resources.CodeAttributeValue);
            }

WriteLiteral("          <tr>\r\n              <td>");

             Write(tp++);

WriteLiteral("</td>\r\n\r\n            <td>");

             Write(tP.PointId());

WriteLiteral("</td>\r\n");

            if (tP.IsTiltCompensated())
            {

WriteLiteral("            <td>");

             Write(format.AsEnum(tP.PointRole));

WriteLiteral(" ");

             Write(Resources.PointsReport_Tilted);

WriteLiteral("</td>\r\n");

            }
            else
            {

WriteLiteral("            <td>");

             Write(format.AsEnum(tP.PointRole));

WriteLiteral("</td>\r\n");

            }

WriteLiteral("              <td>");

             Write(format.AsDistance(rtp.Position.FirstValue, settings.DistanceUnit, settings.DistanceUnitPrecision));

WriteLiteral("</td>\r\n            <td>");

             Write(format.AsDistance(rtp.Position.SecondValue, settings.DistanceUnit, settings.DistanceUnitPrecision));

WriteLiteral("</td>\r\n            <td>");

             Write(format.AsDistance(rtp.Position.OrthometricHeight, settings.DistanceUnit, settings.DistanceUnitPrecision));

WriteLiteral("</td>\r\n            <td>");

             Write(format.AsDistance(rtp.Position.EllipsoidalHeight, settings.DistanceUnit, settings.DistanceUnitPrecision));

WriteLiteral("</td>\r\n\r\n            <td>");

             Write(strCode);

WriteLiteral("</td>\r\n\r\n            <td>");

             Write(strCodeGroup);

WriteLiteral("</td>\r\n\r\n            <td>");

             Write(strCodeDescr);

WriteLiteral("</td>\r\n\r\n            <td>");

             Write(strCodeAttr);

WriteLiteral("</td>\r\n\r\n            <td>");

             Write(aString);

WriteLiteral("</td>\r\n\r\n            <td>");

             Write(format.AsDateTime(tP.DateTime));

WriteLiteral("</td>\r\n          </tr>\r\n");

    }

WriteLiteral("      </table>\r\n");

        }
    }
}
#pragma warning restore 1591
