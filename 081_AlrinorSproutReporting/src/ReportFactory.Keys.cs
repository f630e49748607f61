/*
 * Declares the parameter names as string constants on ReportFactory, each value equal to its
 * constant name, so the code that fills the parameters and the templates that read them agree on
 * one spelling.
 */
namespace Alrinor.Sprout.Reporting
{
  public abstract partial class ReportFactory
  {
    // The names of the report parameters that the Get...Parameters methods fill; the templates read
    // each parameter under the same name (Model.DynamicParameters.UnitSettings, ...).

    public const string AdjustmentKernelResult = "AdjustmentKernelResult";
    /// <summary>
    /// Because these are const, their values are copied into every assembly that uses them. A
    /// changed value takes effect there only after that assembly is rebuilt, while templates that
    /// read the name as a member keep using the old one.
    /// </summary>
    public const string AdjustmentResult = "AdjustmentResult";
    public const string Areas = "Areas";
    public const string AuditEntriesDates = "AuditEntriesDates";
    public const string AuditEntriesDetails = "AuditEntriesDetails";
    public const string AuditEntriesNames = "AuditEntriesNames";
    public const string CameraProjection = "CameraProjection";
    public const string GnssStaticAsKinematics = "GnssStaticAsKinematics";
    public const string ImagingSettings = "ImagingSettings";
    public const string InProject = "InProject";
    public const string InfrastructureSettings = "InfrastructureSettings";
    public const string Lines = "Lines";
    public const string MvsKernelResult = "MvsKernelResult";
    public const string MvsProcessingResult = "MvsProcessingResult";
    public const string ResolutionMode = "ResolutionMode";
    public const string Source = "Source";
    public const string StakeoutSettings = "StakeoutSettings";
    public const string TimeSeriesPointKernelResults = "TimeSeriesPointKernelResults";
    public const string TimeSeriesPointResults = "TimeSeriesPointResults";
    public const string TransformationSet = "TransformationSet";
    public const string UnitSettings = "UnitSettings";
  }
}
