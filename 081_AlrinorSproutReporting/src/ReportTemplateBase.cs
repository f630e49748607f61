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
  }
}
