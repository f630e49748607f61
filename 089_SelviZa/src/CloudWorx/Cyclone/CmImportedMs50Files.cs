using System;
using System.Collections.Generic;
using System.IO;

namespace SelviZa.CloudWorx.Cyclone
{
  /// <summary>
  /// The record of the MS50 files already imported into the database, each with the connection
  /// string of the view it became, kept as tab-separated lines in the user's local application
  /// data, so that a file is imported once.
  /// </summary>
  public class CmImportedMs50Files
  {
    private readonly string _RecordFile;
    private readonly Dictionary<string, string> _Imports = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

    public CmImportedMs50Files()
    {
      _RecordFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                                 "CloudWorx", "ImportedMs50Files.txt");
      if (!File.Exists(_RecordFile)) return;
      foreach (string line in File.ReadAllLines(_RecordFile))
      {
        int tab = line.IndexOf('\t');
        if (tab > 0)
          _Imports[line.Substring(0, tab)] = line.Substring(tab + 1);
      }
    }

    public bool Find(string ms50File, out string viewConnString)
    {
      return _Imports.TryGetValue(Path.GetFullPath(ms50File), out viewConnString);
    }

    /// <summary>
    /// Records the file's import; false when the record cannot be written.
    /// </summary>
    public bool Add(string ms50File, string viewConnString)
    {
      _Imports[Path.GetFullPath(ms50File)] = viewConnString;
      try
      {
        Directory.CreateDirectory(Path.GetDirectoryName(_RecordFile));
        var lines = new List<string>();
        foreach (KeyValuePair<string, string> import in _Imports)
          lines.Add(import.Key + "\t" + import.Value);
        File.WriteAllLines(_RecordFile, lines);
        return true;
      }
      catch (IOException)
      {
        return false;
      }
      catch (UnauthorizedAccessException)
      {
        return false;
      }
    }
  }
}
