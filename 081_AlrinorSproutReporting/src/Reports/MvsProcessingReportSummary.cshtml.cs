using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Reporting.Properties;
using Alrinor.Sprout.Reporting.Reports;
using Alrinor.Sprout.Workspace;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Sprout.Reporting.Reports
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class MvsProcessingReportSummary : ReportTemplateBase<ReportTemplateModel>
    {
        #pragma warning disable 1591

        public override void Execute()
        {
WriteLiteral("\r\n");
WriteLiteral("\n");

var imageGroup = Model.DynamicParameters.imageGroup as Alrinor.Sprout.Dom.Imaging.IImageGroup;
dynamic selectedResult = Model.DynamicParameters.selectedResult;
var kernelResult = Model.DynamicParameters.kernelResult as Alrinor.Sprout.Dom.Imaging.Applications.IMvsKernelResult;
dynamic settings = Model.DynamicParameters.settings;
dynamic project = Model.DynamicParameters.project;

Alrinor.Sprout.Dom.Imaging.Applications.IMvsProcessingResult bundleResult = null;
Alrinor.Sprout.Dom.Imaging.Applications.IMvsProcessingResult denseResult = null;

bool considerPointCloud = false;
bool considerDSM = false;
bool considerOrthophoto = false;
List<Alrinor.Sprout.Dom.Imaging.Applications.MvsProcessingResult> images = null;

  if (imageGroup != null && imageGroup.MvsApplication != null && !string.IsNullOrEmpty(imageGroup.MvsApplication.OrientationResult))
  {
      considerPointCloud = imageGroup.MvsApplication.DensePointCloud != null;
      considerDSM = imageGroup.MvsApplication.DSM != null;
      considerOrthophoto = imageGroup.MvsApplication.Orthophoto != null;

      images = Model.Content.MvsProcessingResults.Where((r) => (r.ProcessingTask == Alrinor.Sprout.Dom.Imaging.Applications.MvsProcessingTask.Orientation || r.ProcessingTask == Alrinor.Sprout.Dom.Imaging.Applications.MvsProcessingTask.DensePointCloud) && imageGroup.MvsApplication.ContainsMvsProcessingResult(r)).ToList();
      if (images.Count > 0)
      {
          bundleResult = images.FirstOrDefault((r) => r.State != Alrinor.Sprout.Dom.JobResultState.Completed || r.Statistics == null || r.Statistics.NumberOfCameraPoses == 0);
      }

      images = Model.Content.MvsProcessingResults.Where((r) => r.ProcessingTask == Alrinor.Sprout.Dom.Imaging.Applications.MvsProcessingTask.DenseMatching && imageGroup.MvsApplication.ContainsMvsProcessingResult(r)).ToList();
      if (images.Count > 0)
      {
          denseResult = images.FirstOrDefault((r) => r.State != Alrinor.Sprout.Dom.JobResultState.Completed || r.Statistics == null || r.Statistics.NumberOfCameraPoses == 0);
      }
  }

WriteLiteral("\n");
WriteLiteral("<h2>");

Write(Alrinor.Sprout.Reporting.Properties.Resources.MvsProcessingSummaryReport_Title);

WriteLiteral("</h2>\n\n");

Write(Include("Shared/Styles"));

WriteLiteral("\n\n");

Write(Include("Shared/Header", Model.WithParameters(new {title = Alrinor.Sprout.Reporting.Properties.Resources.MvsProcessingSummaryReport_Title})));

WriteLiteral("\n\n");

Write(Include("Shared/Summary"));

WriteLiteral("\n\n");

Write(Include("Mvs/MvsGeneral", Model.WithParameters(new {selectedResult = selectedResult, kernelResult = kernelResult, project = project, settings = settings})));

WriteLiteral("\r\n");

  bool show3dKernel = considerPointCloud && bundleResult != null;
  if (show3dKernel || (selectedResult.ProcessingTask == Alrinor.Sprout.Dom.Imaging.Applications.MvsProcessingTask.Orientation || selectedResult.ProcessingTask == Alrinor.Sprout.Dom.Imaging.Applications.MvsProcessingTask.DenseMatching || selectedResult.ProcessingTask == Alrinor.Sprout.Dom.Imaging.Applications.MvsProcessingTask.DensePointCloud))
  {
Write(Include("Mvs/MvsProcessingReportBundle", Model.WithParameters(new {selectedResult = (object)bundleResult ?? selectedResult, kernelResult = kernelResult, settings = settings})));
  }

WriteLiteral("\n");

  bool showOrthophotoKernel = (considerDSM || considerOrthophoto) && denseResult != null;
  if (showOrthophotoKernel || selectedResult.ProcessingTask == Alrinor.Sprout.Dom.Imaging.Applications.MvsProcessingTask.DenseMatching)
  {
Write(Include("Mvs/MvsProcessingReportDenseMatching", Model.WithParameters(new {selectedResult = (object)denseResult ?? selectedResult, kernelResult = kernelResult, settings = settings})));
  }

WriteLiteral("\n");
        }
        #pragma warning restore 1591
    }
}
