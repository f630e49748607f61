using System.Dynamic;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Data.Template;
using RazorEngine.Templating;

namespace Alrinor.Sprout.Reporting
{
  /// <summary>
  /// Base class for a report template
  /// </summary>
  /// <typeparam name="T">any class</typeparam>
  public abstract class ReportTemplateBase<T> : ExportTemplateBase<T>
  {
    /// <summary>
    /// ctor
    /// </summary>
    protected ReportTemplateBase()
    {
    }

    // The names of the templates that the reports include.
    public const string BasicStyleSheet = "BasicStyleSheet";
    public const string ReportHeader = "ReportHeader";
    public const string ProjectInformationTable = "ProjectInformation";
    public const string ShiftRotateScaleResultXYH = "ShiftRotateScaleResultXYH";
    public const string ShiftRotateScaleResult3D = "ShiftRotateScaleResult3D";
  }
}
