namespace Alrinor.Sprout.Reporting.Reports
{
    using System.CodeDom.Compiler;
    using System.Linq;
    using System.Web;
    using Alrinor.Sprout.Data.Template;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Cogo.Applications;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Reporting.Properties;

#line default

#line hidden

    [GeneratedCode("RazorGenerator", "2.0.0.0")]
    public class ReportSectionCogoApplication : ReportTemplateBase<ReportTemplateModel>
    {
        public override void Execute()
        {

WriteLiteral("\r\n");

            var cogoApplication = this.Model.DynamicParameters.CogoApplication as ICogoApplication;
string description = string.Empty;

#line default

#line hidden

             if (cogoApplication != null)
            {

#line default

#line hidden

                     if (cogoApplication.Parameter is ICogoIntersectionParameter)
                    {
                          description = (string)Resources.ReportSectionCogoApplication_DescriptiorIntersection;
                    }

#line default

#line hidden

                      if (cogoApplication.Parameter is ICogoLineSegmentCalculationParameter)
                    {
                        description = (string)Resources.ReportSectionCogoApplication_DescriptiorLineSegment;
                    }

#line default

#line hidden

                     if (cogoApplication.Parameter is ICogoArcCalculationParameter)
                    {
                        description = (string)Resources.ReportSectionCogoApplication_DescriptiorArcCalculation;
                    }

#line default

#line hidden

                     if (cogoApplication.Parameter is ICogoTraverseParameter)
                    {
                        description = (string)Resources.ReportSectionTraverse_DescriptorMeasure;
                    }

#line default

#line hidden

                     if (cogoApplication.Parameter is ICogoMeasurePointToPointParameter)
                    {
                        description = (string)Resources.ReportSectionCogoApplication_DescriptionMeasurePointToPoint;
                    }

#line default

#line hidden

                     if (cogoApplication.Parameter is ICogoForwardIntersectionParameter)
                    {
                        this.Write(this.Include(" 1_table_headeronly_kvp_4c", this.Model.WithParameters(new
                        {
                            TechnicalPoints = cogoApplication.Results.OfType<ICogoPointResult>().Select(r => r.TechnicalPoint).WhereNotNull(),
                            this.Model.ProjectSettings.UnitSettings
                        })));
                    }
                    else
                    {
                        this.Write(this.Include(description, this.Model.WithParameters(new
                        {
                            cogoApplication.Parameter,
                            cogoApplication.Results,
                            cogoApplication.ApplicationSource
                        })));

WriteLiteral("\r\n");

                    }

#line default

#line hidden

            }

        }

            #line default
            #line hidden
    }
}
