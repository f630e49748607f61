/*
 * Declares the public parameterless constructor for a report section that derives from
 * ReportTemplateBase over ReportTemplateModel, with any other members of this partial class
 * declared elsewhere.
 */
namespace Alrinor.Sprout.Reporting.Reports
{
    using System.Dynamic;
    using System.Runtime.CompilerServices;
    using System.Web;
    using Alrinor.Sprout.Data.Template;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
    using Alrinor.Sprout.Dom.Extended;
    using Alrinor.Sprout.Dom.Tps;
    using Alrinor.Sprout.Dom.Tps.Applications;
    using Alrinor.Sprout.Dom.Windows;
    using Alrinor.Sprout.Geomatics.Math;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Workspace.Project;
    using RazorEngine.Templating;
    
    #line hidden
    public partial class ReportSectionTPSInstrumentSetup : ReportTemplateBase<ReportTemplateModel>
    {
        /// <summary>
        /// The empty body leaves all setup to the base class's parameterless constructor, which
        /// runs first, and lets the section be created without arguments.
        /// </summary>
        public ReportSectionTPSInstrumentSetup()
        {
        }

#line hidden
    }
}
