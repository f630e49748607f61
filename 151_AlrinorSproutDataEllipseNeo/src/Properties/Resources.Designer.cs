using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;
using Alrinor.Sprout.Data.EllipseNeo;

namespace Alrinor.Sprout.Data.EllipseNeo.Properties
{
  [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
  [DebuggerNonUserCode]
  internal class Resources
  {
    private static ResourceManager resourceMan;
    private static CultureInfo resourceCulture;

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal static ResourceManager ResourceManager
    {
      get
      {
        if (object.ReferenceEquals((object)Alrinor.Sprout.Data.EllipseNeo.Properties.Resources.resourceMan, (object)null))
        {
          resourceMan = new ResourceManager("Alrinor.Sprout.Data.EllipseNeo.Properties.Resources", typeof (Alrinor.Sprout.Data.EllipseNeo.Properties.Resources).Assembly);
        }
        return resourceMan;
      }
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal static CultureInfo Culture
    {
      get
      {
        return resourceCulture;
      }
      set
      {
        resourceCulture = value;
      }
    }

    internal static string ExportEllipse_DisplayName
    {
      get
      {
        return ResourceManager.GetString(nameof (ExportEllipse_DisplayName), resourceCulture);
      }
    }

    internal static string Export_ExportException_message
    {
      get
      {
        return (string)ResourceManager.GetString("Export_ExportException_message", resourceCulture);
      }
    }

    internal static string SupportedFileTypeExportEllipse
    {
      get
      {
        return (string)ResourceManager.GetString("SupportedFileTypeExportEllipse", resourceCulture);
      }
    }

    internal static string TransformationSet_Name_None
    {
      get
      {
        return (string)ResourceManager.GetString("TransformationSet_Name_None", resourceCulture);
      }
    }

    internal Resources()
    {
    }
  }
}
