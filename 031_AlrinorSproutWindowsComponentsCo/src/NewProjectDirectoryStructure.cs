namespace Alrinor.Sprout.Windows.Components.Contracts
{
  /// <summary>
  /// The new directory structure for JetStream projects.
  /// </summary>
  public static class NewProjectDirectoryStructure
  {
    /// <summary>
    /// The name of the Autodesk BIM 360 folder.
    /// </summary>
    public const string AutodeskBim360Folder = "Autodesk BIM 360";

    /// <summary>
    /// The name of the Bentley ProjectWise folder.
    /// </summary>
    public const string BentleyProjectWiseFolder = "Bentley ProjectWise";

    /// <summary>
    /// The name of the Bricsys 24/7 folder.
    /// </summary>
    public const string Bricsys247Folder = "Bricsys";

    /// <summary>
    /// The name of the Exchange folder.
    /// </summary>
    public const string ExchangeFolder = "Exchange";

    /// <summary>
    /// The name of the Telematics folder.
    /// </summary>
    public const string TelematicsFolder = "ConX";

    /// <summary>
    /// The name of the In folder of the Exchange folder.
    /// </summary>
    public const string ExchangeInFolder = "In";

    /// <summary>
    /// The name of the Out folder of the Exchange folder.
    /// </summary>
    public const string ExchangeOutFolder = "Out";

    /// <summary>
    /// The name of the Out folder of the Telematics folder.
    /// </summary>
    public const string TelematicsOutFolder = "Out";

    /// <summary>
    /// The name of the Export folder.
    /// </summary>
    public const string ExportedDataFolder = "Exported Data";

    /// <summary>
    /// The name of the Import folder.
    /// </summary>
    public const string ImportedDataFolder = "Imported Data";

    /// <summary>
    /// The name of the JetStream folder.
    /// </summary>
    public const string AlrinorJetStreamFolder = "Alrinor JetStream";

    /// <summary>
    /// The name of the Portable Devices folder.
    /// </summary>
    public const string PortableDevicesFolder = "Portable Devices";

    /// <summary>
    /// The name of the Procore folder.
    /// </summary>
    public const string ProcoreFolder = "Procore";

    /// <summary>
    /// The name of the Reports folder.
    /// </summary>
    public const string ReportsFolder = "Reports";

    /// <summary>
    /// Each string is a subdirectory:
    ///
    /// <list type="">
    /// <item>
    /// The format of true subdirectories is a sequence of folders separated by
    /// backslash characters.
    /// </item>
    /// <item>
    /// Strings containing to backslash characters are not subdirectories but
    /// JetStream 2022.1 directory structure.
    /// </item>
    /// </list>
    /// </summary>
    public static System.Collections.Generic.IEnumerable<string>
      Subdirectories
    {
      // Each access runs this iterator again from the start and yields the same five names in the
      // same order.
      get
      {
        // Every entry is a bare folder name with no backslash, so each is created directly under
        // the project root.
        yield return $"{ReportsFolder}";

        // For version 2022.1, MFC JetStream work with exchange folders.
        yield return $"{ExchangeInFolder}";
        // ExchangeOutFolder and TelematicsOutFolder share the value "Out"; yielding either one
        // names the same folder.
        yield return $"{ExchangeOutFolder}";

        // The directory and file structure as agreed.
        yield return $"{AlrinorJetStreamFolder}";
        yield return $"{PortableDevicesFolder}";
      }
    }
  }
}
