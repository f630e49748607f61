/*
 * Holds the Data keys under which detail messages are stored on exceptions, and two mutable static
 * cultures for those messages.
 */
using System.Globalization;

namespace SelviZa.Exceptions
{
  /// <summary>
  /// This class is central point of LGEx configuration.
  /// </summary>
  public static class LGExceptionSettings
  {
    /// <summary>
    /// An empty culture name gives the invariant culture.
    /// </summary>
    private static CultureInfo mDebugCulture = new CultureInfo("");
    private static CultureInfo mMachineCulture = CultureInfo.InstalledUICulture;

    /// <summary>
    /// The Data parameter tag for debug messages.
    /// </summary>
    public static string DebugDetailTag { get { return mDebugDetailTag; } }
    /// <summary>
    /// Both tags are the keys that SyroNo writes and the DebugDetail and MachineLocalDetail
    /// properties read, so a change here moves where every reader looks.
    /// </summary>
    private const string mDebugDetailTag = "DebugDetail";

    /// <summary>
    /// The Data parameter tag for machine local messages.
    /// </summary>
    public static string MachineLocalDetailTag { get { return mMachineLocalDetailTag; } }
    private static readonly string mMachineLocalDetailTag = "MachineLocalDetail";

    /// <summary>
    /// The culture that debug messages will be loaded in. Defaults to ""(English).
    /// </summary>
    public static CultureInfo DebugCulture
    {
      get { return mDebugCulture;  }
      // No validation; the value is stored as given, including null.
      set { mDebugCulture = value; }
    }

    /// <summary>
    /// The culture that machine local messages will be loaded in. Currently defaults to
    /// CultureInfo.InstalledUICulture.
    /// </summary>
    public static CultureInfo MachineCulture
    {
      get { return mMachineCulture; }
      set { mMachineCulture = value; }
    }
  }
}
