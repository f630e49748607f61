namespace Alrinor.Sprout.Data.LandXml.Properties
{
  using System.CodeDom.Compiler;
  using System.ComponentModel;
  using System.Diagnostics;
  using System.Globalization;
  using System.Resources;

  /// <summary>
  ///   A strongly-typed resource class, for looking up localized strings, etc.
  /// </summary>
  [DebuggerNonUserCode]
  [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
  public partial class Resources
  {
    private static ResourceManager resourceMan;
    private static CultureInfo resourceCulture;

    internal Resources()
    {
    }

    /// <summary>
    ///   Returns the cached ResourceManager instance used by this class.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public static ResourceManager ResourceManager
    {
      get
      {
        ResourceManager resourceManager = Alrinor.Sprout.Data.LandXml.Properties.Resources.resourceMan;
        if (ReferenceEquals(resourceManager, null))
          Alrinor.Sprout.Data.LandXml.Properties.Resources.resourceMan = resourceManager = new ResourceManager("Alrinor.Sprout.Data.LandXml.Properties.Resources", typeof (Alrinor.Sprout.Data.LandXml.Properties.Resources).Assembly);
        return resourceManager;
      }
    }

    /// <summary>
    ///   Overrides the current thread's CurrentUICulture property for all
    ///   resource lookups using this strongly typed resource class.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public static CultureInfo Culture
    {
      get => Alrinor.Sprout.Data.LandXml.Properties.Resources.resourceCulture;
      set => Alrinor.Sprout.Data.LandXml.Properties.Resources.resourceCulture = value;
    }

    public static string CrossSectionVertexAbbreviationCenterline => Alrinor.Sprout.Data.LandXml.Properties.Resources.ResourceManager.GetString(nameof (CrossSectionVertexAbbreviationCenterline), Alrinor.Sprout.Data.LandXml.Properties.Resources.resourceCulture);

    public static string CrossSectionVertexAbbreviationLeft => Alrinor.Sprout.Data.LandXml.Properties.Resources.ResourceManager.GetString(nameof (CrossSectionVertexAbbreviationLeft), Alrinor.Sprout.Data.LandXml.Properties.Resources.resourceCulture);

    public static string CrossSectionVertexAbbreviationRight => Alrinor.Sprout.Data.LandXml.Properties.Resources.ResourceManager.GetString(nameof (CrossSectionVertexAbbreviationRight), Alrinor.Sprout.Data.LandXml.Properties.Resources.resourceCulture);

    public static string DataFormat_LandXml => Alrinor.Sprout.Data.LandXml.Properties.Resources.ResourceManager.GetString(nameof (DataFormat_LandXml), Alrinor.Sprout.Data.LandXml.Properties.Resources.resourceCulture);

    public static string DatumTransformationNameSuffix => Alrinor.Sprout.Data.LandXml.Properties.Resources.ResourceManager.GetString(nameof (DatumTransformationNameSuffix), Alrinor.Sprout.Data.LandXml.Properties.Resources.resourceCulture);

    public static string ExportOptions_ExportSettings => Alrinor.Sprout.Data.LandXml.Properties.Resources.ResourceManager.GetString(nameof (ExportOptions_ExportSettings), Alrinor.Sprout.Data.LandXml.Properties.Resources.resourceCulture);

    public static string HeXMLFileVersion11 => Alrinor.Sprout.Data.LandXml.Properties.Resources.ResourceManager.GetString(nameof (HeXMLFileVersion11), Alrinor.Sprout.Data.LandXml.Properties.Resources.resourceCulture);

    public static string HeXMLFileVersion12 => Alrinor.Sprout.Data.LandXml.Properties.Resources.ResourceManager.GetString(nameof (HeXMLFileVersion12), Alrinor.Sprout.Data.LandXml.Properties.Resources.resourceCulture);

    public static string HeXMLFileVersion13 => Alrinor.Sprout.Data.LandXml.Properties.Resources.ResourceManager.GetString(nameof (HeXMLFileVersion13), Alrinor.Sprout.Data.LandXml.Properties.Resources.resourceCulture);

    public static string HeXMLFileVersion15 => Alrinor.Sprout.Data.LandXml.Properties.Resources.ResourceManager.GetString(nameof (HeXMLFileVersion15), Alrinor.Sprout.Data.LandXml.Properties.Resources.resourceCulture);

    public static string HeXMLFileVersion16 => Alrinor.Sprout.Data.LandXml.Properties.Resources.ResourceManager.GetString(nameof (HeXMLFileVersion16), Alrinor.Sprout.Data.LandXml.Properties.Resources.resourceCulture);

    public static string HeXMLFileVersion17 => Alrinor.Sprout.Data.LandXml.Properties.Resources.ResourceManager.GetString(nameof (HeXMLFileVersion17), Alrinor.Sprout.Data.LandXml.Properties.Resources.resourceCulture);

    public static string HeXMLFileVersion18 => Alrinor.Sprout.Data.LandXml.Properties.Resources.ResourceManager.GetString(nameof (HeXMLFileVersion18), Alrinor.Sprout.Data.LandXml.Properties.Resources.resourceCulture);

    public static string HeXMLFileVersion19 => Alrinor.Sprout.Data.LandXml.Properties.Resources.ResourceManager.GetString(nameof (HeXMLFileVersion19), Alrinor.Sprout.Data.LandXml.Properties.Resources.resourceCulture);

    public static string ImportOptions_ImportSettings => Alrinor.Sprout.Data.LandXml.Properties.Resources.ResourceManager.GetString(nameof (ImportOptions_ImportSettings), Alrinor.Sprout.Data.LandXml.Properties.Resources.resourceCulture);

    public static string LandXMLFileVersion10 => Alrinor.Sprout.Data.LandXml.Properties.Resources.ResourceManager.GetString(nameof (LandXMLFileVersion10), Alrinor.Sprout.Data.LandXml.Properties.Resources.resourceCulture);

    public static string LandXMLFileVersion11 => Alrinor.Sprout.Data.LandXml.Properties.Resources.ResourceManager.GetString(nameof (LandXMLFileVersion11), Alrinor.Sprout.Data.LandXml.Properties.Resources.resourceCulture);

    public static string LandXMLFileVersion12 => Alrinor.Sprout.Data.LandXml.Properties.Resources.ResourceManager.GetString(nameof (LandXMLFileVersion12), Alrinor.Sprout.Data.LandXml.Properties.Resources.resourceCulture);

    public static string LandXMLFileVersion20 => Alrinor.Sprout.Data.LandXml.Properties.Resources.ResourceManager.GetString(nameof (LandXMLFileVersion20), Alrinor.Sprout.Data.LandXml.Properties.Resources.resourceCulture);

    public static string LandXMLFileVersionUnknown => Alrinor.Sprout.Data.LandXml.Properties.Resources.ResourceManager.GetString(nameof (LandXMLFileVersionUnknown), Alrinor.Sprout.Data.LandXml.Properties.Resources.resourceCulture);

    public static string NewProjection => Alrinor.Sprout.Data.LandXml.Properties.Resources.ResourceManager.GetString(nameof (NewProjection), Alrinor.Sprout.Data.LandXml.Properties.Resources.resourceCulture);

    public static string ProjectionNameSuffix => Alrinor.Sprout.Data.LandXml.Properties.Resources.ResourceManager.GetString(nameof (ProjectionNameSuffix), Alrinor.Sprout.Data.LandXml.Properties.Resources.resourceCulture);

    public static string SupportedFileTypeExportHeXml15 => Alrinor.Sprout.Data.LandXml.Properties.Resources.ResourceManager.GetString(nameof (SupportedFileTypeExportHeXml15), Alrinor.Sprout.Data.LandXml.Properties.Resources.resourceCulture);

    public static string SupportedFileTypeExportHeXml15Xslt => Alrinor.Sprout.Data.LandXml.Properties.Resources.ResourceManager.GetString(nameof (SupportedFileTypeExportHeXml15Xslt), Alrinor.Sprout.Data.LandXml.Properties.Resources.resourceCulture);

    public static string SupportedFileTypeExportHeXml16 => Alrinor.Sprout.Data.LandXml.Properties.Resources.ResourceManager.GetString(nameof (SupportedFileTypeExportHeXml16), Alrinor.Sprout.Data.LandXml.Properties.Resources.resourceCulture);

    public static string SupportedFileTypeExportHeXml17 => Alrinor.Sprout.Data.LandXml.Properties.Resources.ResourceManager.GetString(nameof (SupportedFileTypeExportHeXml17), Alrinor.Sprout.Data.LandXml.Properties.Resources.resourceCulture);

    public static string SupportedFileTypeExportHeXml18 => Alrinor.Sprout.Data.LandXml.Properties.Resources.ResourceManager.GetString(nameof (SupportedFileTypeExportHeXml18), Alrinor.Sprout.Data.LandXml.Properties.Resources.resourceCulture);

    public static string SupportedFileTypeExportHeXml19 => Alrinor.Sprout.Data.LandXml.Properties.Resources.ResourceManager.GetString(nameof (SupportedFileTypeExportHeXml19), Alrinor.Sprout.Data.LandXml.Properties.Resources.resourceCulture);

    public static string SupportedFileTypeExportIconField => Alrinor.Sprout.Data.LandXml.Properties.Resources.ResourceManager.GetString(nameof (SupportedFileTypeExportIconField), Alrinor.Sprout.Data.LandXml.Properties.Resources.resourceCulture);

    public static string SupportedFileTypeExportLandXml12 => Alrinor.Sprout.Data.LandXml.Properties.Resources.ResourceManager.GetString(nameof (SupportedFileTypeExportLandXml12), Alrinor.Sprout.Data.LandXml.Properties.Resources.resourceCulture);

    public static string SupportedFileTypeGSI => Alrinor.Sprout.Data.LandXml.Properties.Resources.ResourceManager.GetString(nameof (SupportedFileTypeGSI), Alrinor.Sprout.Data.LandXml.Properties.Resources.resourceCulture);

    public static string SupportedFileTypeImportLandxml => Alrinor.Sprout.Data.LandXml.Properties.Resources.ResourceManager.GetString(nameof (SupportedFileTypeImportLandxml), Alrinor.Sprout.Data.LandXml.Properties.Resources.resourceCulture);
  }
}
