namespace Alrinor.Sprout.Windows.Components.Tools.CodeManager {
  using System.Collections.Generic;
  using System.Runtime.InteropServices;
  using System.Windows;
  using Alrinor.Sprout.Model;
  using System.Linq;

  internal static class ClipboardDomObjectHelper {
    /// <summary>
    /// The Code type's full name serves as a private clipboard format, so paste only matches data
    /// written by CopyToClipboard.
    /// </summary>
    private static readonly string TEXTFORMAT = typeof(Alrinor.Sprout.Dom.Coding.Code).FullName;

    public static void CopyToClipboard(IEnumerable<IMetadataProvider> objects) {
      var myDataObject = new DataObject();

#if OTHER_DOMAIN_VERSION
      var idsToString = objects.Select(obj => obj.Id.ToString()).ToArray();
#endif

      // With no objects, the empty data object still replaces the clipboard, and a later paste
      // finds no matching format.
#if OTHER_DOMAIN_VERSION
      if(idsToString != null && idsToString.Length > 0)
        myDataObject.SetData(TEXTFORMAT, idsToString);
#endif

      Clipboard.Clear();
      // Passing true keeps the data on the clipboard after the application exits.
      Clipboard.SetDataObject(myDataObject, true);
    }

    #region Paste

    public static bool TryGetData(out IList<IMetadataProvider> objects) {
      objects = new List<IMetadataProvider>();
      IDataObject iData;
      try {
        iData = Clipboard.GetDataObject();
      }
      catch(COMException) {
        return false;
      }

      if(iData != null) {
        if(!iData.GetDataPresent(TEXTFORMAT))
          return false;

        var analyzers = iData.GetData(TEXTFORMAT) as string[];
        foreach(var idAsString in analyzers) {
          // Ids that do not parse as uint are skipped, and true is still returned even if none
          // parsed.
          var id = (uint) 0;
          if(!uint.TryParse(idAsString, out id))
            continue;
#if OTHER_DOMAIN_VERSION
          else
            objects.Add(id.GetInstanceById() as IMetadataProvider);
#endif
        }

        return true;
      }
      return false;
    }

    #endregion
  }
}
