using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace Alrinor.Sprout.Windows.Controls.Xna.Properties;

/// <summary>
///   A strongly-typed resource class, for looking up localized strings, etc.
/// </summary>
[DebuggerNonUserCode]
[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
internal class Resources
{
  #region Fields

  private static ResourceManager? resourceMan;

  private static CultureInfo? resourceCulture;

  #endregion

  #region Constructors

  internal Resources()
  {
  }

  #endregion

  #region Properties

  /// <summary>
  ///   Returns the cached ResourceManager instance used by this class.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Advanced)]
  internal static ResourceManager ResourceManager
  {
    get
    {
      if (resourceMan == null)
      {
        ResourceManager temp = new ResourceManager("Alrinor.Sprout.Windows.Controls.Xna.Properties.Resources", typeof(Resources).Assembly);
        resourceMan = temp;
      }
      return resourceMan;
    }
  }

  /// <summary>
  ///   Overrides the current thread's CurrentUICulture property for all
  ///   resource lookups using this strongly typed resource class.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Advanced)]
  internal static CultureInfo? Culture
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

  /// <summary>
  ///   Looks up a localized string similar to Graphics device HiDef profile or higher required..
  /// </summary>
  internal static string Error_GraphicsDeviceNotSupported => (string?)ResourceManager.GetString("Error_GraphicsDeviceNotSupported", resourceCulture)!;

  #endregion
}
