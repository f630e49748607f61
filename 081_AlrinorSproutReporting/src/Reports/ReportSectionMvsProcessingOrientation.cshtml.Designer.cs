using System.Web;
using Alrinor.Sprout.Data.Template;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Extensions;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Geomatics;
using Alrinor.Sprout.Geomatics.CoordinateSystems;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Pcl.Shapes;
using Alrinor.Sprout.Reporting.Properties;
using RazorEngine.Templating;

namespace Alrinor.Sprout.Reporting.Reports
{
    public partial class ReportSectionMvsProcessingOrientation : ReportTemplateBase<ReportTemplateModel>
    {
        public ReportSectionMvsProcessingOrientation()
        {
            
        }

        private void WriteToleranceStatus(bool inTolerance) {
#line 679 ""
            if ((inTolerance)) {
#line 680 ""
                this.WriteLiteral("Success");
#line 681 ""
            }
            else
            {
#line 683 ""
                this.WriteLiteral("Warning");
#line 684 ""
            }

        }

        #line hidden
        #pragma warning disable 1591
    }
}
#pragma warning restore 1591
