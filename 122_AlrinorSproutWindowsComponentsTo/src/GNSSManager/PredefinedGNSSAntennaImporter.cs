/*
 * Imports predefined GNSS antennas from an XML file and merges them with the antennas already in
 * the catalog. ImportGNSSAntenna deserializes the file and has CreateGNSSAntennas build one
 * antenna per IGS name. It then passes each antenna through TryMergeGNSSAntenna against the
 * catalog's antennas. The antenna that TryMergeGNSSAntenna returns is appended to the caller's
 * list. Failures come back inside the ImportResult rather than being thrown.
 */
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Gnss.Xml;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Windows.Components.Tools.Properties;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using GNSSAntenna = Alrinor.Sprout.Dom.Gnss.GNSSAntenna;

namespace Alrinor.Sprout.Windows.Components.Tools.GNSSManager
{
  internal class PredefinedGNSSAntennaImporter : IDataImport, IDataConnector, IGNSSAntennaImport
  {
    private readonly string displayName;
    private readonly string name;
    private readonly SupportedFileType[] supportedFileTypes;

    public string[] DependentFileExtensions => (string[]) null;

    public string DisplayName => this.displayName;

    public string Name => this.name;

    public int OrderIndex => 200;

    public SupportedFileType[] SupportedFileTypes => this.supportedFileTypes;

    public bool SupportsMultithreading => true;

    /// <summary>
    /// Of this class's import entry points, only the three-argument ImportGNSSAntenna does work;
    /// CheckFile, Import and the agency overload throw NotSupportedException.
    /// </summary>
    public CheckFileResult CheckFile(string fullPath) => throw new NotSupportedException();

    public ImportResult Import(string fileName, DataContext context) => throw new NotSupportedException();

    public ImportResult ImportGNSSAntenna(
      string fileName,
      IList<IGNSSAntenna> gnssAntennas,
      DataContext context)
    {
      try
      {
        DataSource dataSource = new DataSource()
        {
          Name = Path.GetFileName(fileName),
          OriginalFilename = fileName,
          DataFormat = "PredefinedGNSSAntennas"
        };
        // The comparer makes catalog antennas that it deems equal occupy a single slot in the
        // merge candidates.
        HashSet<IGNSSAntenna> ignssAntennas1 = new HashSet<IGNSSAntenna>((IEqualityComparer<IGNSSAntenna>) GNSSAntennaComparer.Instance);
        using (FileStream input = File.OpenRead(fileName))
        {
          XmlReader xmlReader = XmlReader.Create((Stream) input);
          GNSSAntennaXml gnssAntennaXml = new XmlSerializer(typeof (GNSSAntennaXml)).Deserialize(xmlReader) as GNSSAntennaXml;
          // If the XML has no antenna list, the catalog is never opened, and the result reflects
          // only what the caller's list already held.
          if (gnssAntennaXml?.GNSSAntennas?.GNSSAntenna != null)
          {
            using (ICatalogOperationUnit operationUnit = ((ICatalogOperationUnitProvider) context.Catalog).BeginRead())
            {
              // The candidate set is filled only from the catalog before the loop, so imported
              // antennas are compared against catalog entries, not against each other.
              foreach (GNSSAntenna antenna in operationUnit.Get<GNSSAntenna>())
                ignssAntennas1.Add((IGNSSAntenna) antenna);
              foreach (IGNSSAntenna antenna in (IEnumerable<IGNSSAntenna>) this.CreateGNSSAntennas(gnssAntennaXml.GNSSAntennas.GNSSAntenna, dataSource).Values)
              {
                // A null result means the antenna matched a catalog entry without merging, or the
                // merge reported an error; such antennas are dropped.
                IGNSSAntenna mergedAntenna = PredefinedGNSSAntennaImporter.TryMergeGNSSAntenna((IEnumerable<IGNSSAntenna>) ignssAntennas1, (object) antenna);
                if (mergedAntenna != null)
                  gnssAntennas.Add(mergedAntenna);
              }
            }
          }
        }
        // HasDataImported counts the whole list, so it is also true when the caller passed in a
        // non-empty list.
        return new ImportResult()
        {
          DataSource = (IDataSource) dataSource,
          HasDataImported = gnssAntennas.Count > 0
        };
      }
      catch (Exception ex)
      {
        // A missing file, malformed XML or catalog failure ends up here; the result then carries
        // the exception and no DataSource.
        return new ImportResult() { Exception = ex };
      }
    }

    public ImportResult ImportGNSSAntenna(
      string fileName,
      IList<IGNSSAntenna> gnssAntennas,
      string agency,
      DataContext context)
    {
      throw new NotSupportedException();
    }

    /// <summary>
    /// Walks the candidates in order and returns the first one that accepts the calibration of
    /// gnssAntenna. It returns null at the first candidate that reports an error or compares equal.
    /// If no candidate stops it, including when the list is empty, it returns gnssAntenna itself as
    /// a new entry.
    /// </summary>
    private static IGNSSAntenna TryMergeGNSSAntenna(
      IEnumerable<IGNSSAntenna> gnssAntennas,
      object gnssAntenna)
    {
      if (gnssAntennas == null || gnssAntenna == null)
        return (IGNSSAntenna) null;
      HashSet<string> stringSet = new HashSet<string>();
      bool error = false;
      foreach (IGNSSAntenna gnssAntenna1 in gnssAntennas)
      {
        if (gnssAntenna1.TryMergeCalibration((IGNSSAntenna) gnssAntenna, true, ref error))
          return gnssAntenna1;
        if (error || GNSSAntennaComparer.Instance.Equals(gnssAntenna1, (IGNSSAntenna) gnssAntenna))
          return (IGNSSAntenna) null;
        stringSet.Add(gnssAntenna1.IGSName);
      }
      return (IGNSSAntenna) gnssAntenna;
    }

    /// <summary>
    /// Builds a map of at most one antenna per IGS name; elements the factory returns as null or
    /// without a name are skipped. Example: two elements named "A": the first is stored. The second
    /// fails TryAdd and is run through TryMergeGNSSAntenna against the stored values. Unless that
    /// returns null (equal or error), the second antenna is written under "A" through AddOrUpdate.
    /// </summary>
    private Dictionary<string, IGNSSAntenna> CreateGNSSAntennas(
      IEnumerable<Alrinor.Sprout.Dom.Gnss.Xml.GNSSAntenna> gnssAntennasXml,
      DataSource dataSource)
    {
      Dictionary<string, IGNSSAntenna> dictionary = new Dictionary<string, IGNSSAntenna>();
      foreach (Alrinor.Sprout.Dom.Gnss.Xml.GNSSAntenna gnssAntennaXml in gnssAntennasXml)
      {
        GNSSAntenna antenna = GNSSAntennaFactory.CreateGNSSAntenna(gnssAntennaXml);
        if (!string.IsNullOrEmpty(antenna?.IGSName) && !dictionary.TryAdd<string, IGNSSAntenna>(antenna.IGSName, (IGNSSAntenna) antenna) && PredefinedGNSSAntennaImporter.TryMergeGNSSAntenna((IEnumerable<IGNSSAntenna>) dictionary.Values, (object) antenna) != null)
          dictionary.AddOrUpdate<string, IGNSSAntenna>(antenna.IGSName, (IGNSSAntenna) antenna);
      }
      return dictionary;
    }
  }
}
