/*
 * Gives a RazorEngine report template bound to ReportTemplateModel its public parameterless
 * constructor.
 */
using RazorEngine.Templating;

#pragma warning restore 1591

namespace Alrinor.Sprout.Reporting.Reports
{
    using System.Dynamic;
    using System.Web;
    using Alrinor.Sprout.Data.Template;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Utility;
    using Properties;

    public partial class ReportSectionTransformationOneStep : ReportTemplateBase<ReportTemplateModel>
    {
        /// <summary>
        /// The empty body leaves initialization to the base template's parameterless constructor,
        /// which C# calls implicitly first.
        /// </summary>
        public ReportSectionTransformationOneStep()
        {
        }
    }
}
