namespace Alrinor.Sprout.Dom.Persistence
{
  using System;
  using System.Collections.Generic;
  using System.Globalization;
  using System.IO;
  using System.Linq;
  using System.Net;
  using System.Xml;
  using System.Xml.Schema;
  using System.Xml.Serialization;
  using Alrinor.Sprout.Dom.Gnss;
  using Alrinor.Sprout.Extensions;
  using Alrinor.Sprout.Persistence.Contracts;
  using NLog;
  using GNSSAntennaComparer = Alrinor.Sprout.Dom.Gnss.GNSSAntennaComparer;
  using GNSSAntennaFactory = Alrinor.Sprout.Dom.Gnss.Xml.GNSSAntennaFactory;
  using GNSSAntennaXml = Alrinor.Sprout.Dom.Gnss.Xml.GNSSAntennaXml;
  using XmlGNSSAntenna = Alrinor.Sprout.Dom.Gnss.Xml.GNSSAntenna;

  /// <summary>
  /// Represents a class delivering methods and properties for managing GNSS antennas.
  /// </summary>
  public sealed class GNSSAntennaManager : ManagerConfiguration
  {
    /// <summary>
    /// Represents the value for the default antenna radome name.
    /// </summary>
    public const string DefaultAntennaRadome = "NONE";

    private static readonly Lazy<GNSSAntennaManager> InstanceField;
    private static readonly Dictionary<string, string> LegacyIGSCodes;
    private static readonly Logger Logger;
    private static readonly Dictionary<string, string> ManufacturerIGSCodes;
    private static readonly HashSet<string> RadomeIGSCodes;

    private readonly string imagePathFormat;
    private readonly Dictionary<string, GNSSAntenna> predefinedGNSSAntennas;

    /// <summary>
    /// Initializes static members of the <see cref="GNSSAntennaManager"/> class.
    /// </summary>
    static GNSSAntennaManager()
    {
      // Lazy creates the single instance on first access to Instance and does so in a thread-safe
      // way.
      InstanceField = new Lazy<GNSSAntennaManager>(() => new GNSSAntennaManager());
      // These lookup tables are shared by every instance. They start empty, so until they are
      // filled, radome and manufacturer lookups find nothing.
      ManufacturerIGSCodes = new Dictionary<string, string>();
      RadomeIGSCodes = new HashSet<string>();
      LegacyIGSCodes = new Dictionary<string, string>();
      Logger = LogManager.GetCurrentClassLogger();
    }

    /// <summary>
    /// Gets the instance of the <see cref="GNSSAntennaManager"/> class.
    /// </summary>
    public static GNSSAntennaManager Instance
    {
      get
      {
        return InstanceField.Value;
      }
    }

    /// <summary>
    /// Gets the last modification time of the source file.
    /// </summary>
    public static DateTime SourceFileLastModified
    {
      get
      {
        // The path is built from the predefined file name "GNSSAntennas.xml". If that file does
        // not exist, File.GetLastWriteTime returns its fixed placeholder time rather than
        // throwing.
        return GetPredefinedFullFileName("GNSSAntennas.xml") is string path ? File.GetLastWriteTime(path) : DateTime.FromFileTime(0);
      }
    }

    /// <summary>
    /// Gets the hash set of GNSS antenna radomes.
    /// </summary>
    public HashSet<string> AntennaRadomes
    {
      get
      {
        return RadomeIGSCodes;
      }
    }

    /// <summary>
    /// Gets the dictionary of predefined GNSS antennas.
    /// </summary>
    /// <remarks>
    /// This property is left public in order to be able to use custom collections
    /// in automated test cases.
    /// </remarks>
    public Dictionary<string, GNSSAntenna> PredefinedEntities
    {
      get
      {
        return this.predefinedGNSSAntennas;
      }
    }

    /// <summary>
    /// Gets the antenna radome identifier (following the IGS convention). For a passive GNSS
    /// antenna returns <see cref="DefaultAntennaRadome"/> (NONE).
    /// </summary>
    /// <param name="igsName">The name of the antenna following the IGS convention.</param>
    /// <returns>The identifier of the antenna radome.</returns>
    public string GetAntennaRadome(string igsName)
    {
      string radomeIGSCode;

      // Names that are empty or shorter than 4 characters cannot hold a radome code, so they count
      // as having no radome.
      if (string.IsNullOrEmpty(igsName) || (igsName.Length < 4))
      {
        return DefaultAntennaRadome;
      }
      else
      {
        // The radome is taken as the last 4 characters. A name such as "ABC1234     XYZW" gives
        // "XYZW", and that value counts only if it is a known radome code.
        radomeIGSCode = igsName.Substring(igsName.Length - 4, 4);
        if (!RadomeIGSCodes.Contains(radomeIGSCode))
        {
          return DefaultAntennaRadome;
  }
      }

      return radomeIGSCode;
      }

    /// <inheritdoc />
    public override string GetDisplayName(string neutralName, CultureInfo culture)
    {
      return neutralName;
  }

    /// <summary>
    /// Gets the IGS name for the specified antenna, with the antenna name padded
    /// to 16 characters and followed by the radome identifier.
    /// </summary>
    /// <param name="gnssAntenna">The GNSS antenna for which to retrieve the IGS name.</param>
    /// <returns>The IGS name for the specified antenna.</returns>
    public string GetIGSAntennaAndRadomeName(IGNSSAntenna gnssAntenna)
    {
      if (gnssAntenna == null)
      {
        throw new ArgumentNullException("gnssAntenna");
    }

      return this.GetIGSAntennaAndRadomeName(gnssAntenna.IGSName);
    }

    /// <summary>
    /// Gets the IGS name for the specified antenna, with the antenna name padded
    /// to 16 characters and followed by the radome identifier.
    /// </summary>
    /// <param name="igsName">The name of the antenna for which to retrieve the IGS name.</param>
    /// <returns>The IGS name for the specified antenna.</returns>
    public string GetIGSAntennaAndRadomeName(string igsName)
    {
      string antennaRadomeName;

      if (string.IsNullOrEmpty(igsName))
      {
        throw new ArgumentException("invalid IGS name");
      }

      antennaRadomeName = Instance.GetAntennaRadome(igsName);
      // Removes the radome code wherever it appears in the name, then pads or cuts the rest to
      // exactly 16 characters. The result is always 20 characters, because the radome part is 4
      // characters long, including the default "NONE".
      igsName = igsName.Replace(antennaRadomeName, string.Empty).PadRight(16).Substring(0, 16);

      return igsName + antennaRadomeName;
    }

    /// <summary>
    /// Gets the IGS name for the specified antenna. The method replaces any legacy ID with
    /// the corresponding new ID, if necessary.
    /// </summary>
    /// <param name="igsName">The name of the antenna for which to retrieve the IGS name.</param>
    /// <returns>The IGS name for the specified antenna.</returns>
    public string GetIGSName(string igsName)
    {
      string code;

      // Legacy codes are swapped for their current equivalents. Names not found in the table are
      // returned unchanged, and a null name makes the dictionary lookup throw.
      if (LegacyIGSCodes.TryGetValue(igsName, out code))
      {
        return code;
      }

      return igsName;
}

    /// <summary>
    /// Gets the path to an image of the antenna. If no image is available returns
    /// the empty string.
    /// </summary>
    /// <param name="igsName">The IGS name of the antenna.</param>
    /// <returns>The path to the antenna. Empty string if no such image is available.</returns>
    public string GetImageSource(string igsName)
    {
      string radome;

      if (string.IsNullOrEmpty(this.imagePathFormat))
      {
        return string.Empty;
      }

      if (string.IsNullOrEmpty(igsName))
      {
        return string.Empty;
      }

      radome = Instance.GetAntennaRadome(igsName);
      // The radome is removed from the name only when a real radome was found. The default value
      // is never stripped out of the name.
      if (!string.Equals(DefaultAntennaRadome, radome))
      {
        igsName = igsName.Replace(radome, string.Empty).Trim();
      }

      // The format gets the antenna name as {0} and the radome as {1}. The radome is "NONE" when
      // the name has none.
      var src = string.Format(CultureInfo.InvariantCulture, this.imagePathFormat, igsName, radome);

      Uri uriResult;
      if (!Uri.TryCreate(src, UriKind.Absolute, out uriResult))
      {
        return string.Empty;
      }

      // Only plain http addresses are checked. https and any other scheme give an empty result
      // without a request being sent.
      if (uriResult.Scheme != Uri.UriSchemeHttp)
      {
        return string.Empty;
      }

      try
      {
        WebRequest request = WebRequest.Create(uriResult);
        // Sets a 5000 ms limit, so a slow image host stops this call after 5 seconds and does not
        // hold it open longer.
        request.Timeout = 5000;

        using (var result = request.GetResponse())
        {
          var netResponse = result as HttpWebResponse;
          if (netResponse != null)
          {
            // The address is returned only for a 200 or 302 status with content that is not
            // declared empty. An unknown length of -1 still counts as available.
            if ((netResponse.StatusCode == HttpStatusCode.Found) || (netResponse.StatusCode == HttpStatusCode.OK))
            {
              if (netResponse.ContentLength != 0)
              {
                return src;
              }
            }
          }
        }
      }
      catch (Exception e)
      {
        GNSSAntennaManager.Logger.Error(e, @"Unable to determine if an image source is available for the specified antenna {0}", igsName);
    }

      return string.Empty;
      }

    /// <summary>
    /// Gets the antenna manufacturer name corresponding to the specified IGS name. If
    /// no manufacturer can be derived from the IGS name, the method returns an empty string.
    /// </summary>
    /// <param name="igsName">The IGS name for which to return the manufacturer name.</param>
    /// <returns>The antenna manufacturer name.</returns>
    public string GetManufacturerName(string igsName)
    {
      const int ManufacturerCodeLength = 3;

      string result;

      if (!string.IsNullOrEmpty(igsName))
    {
        if (igsName.Length >= ManufacturerCodeLength)
    {
          // The first three characters of the name are used as the key into the manufacturer
          // table.
          if (ManufacturerIGSCodes.TryGetValue(igsName.Substring(0, ManufacturerCodeLength), out result))
    {
            return result;
    }
        }
      }

      return string.Empty;
      }

    /// <summary>
    /// Gets a value indicating whether the specified antenna has a dome.
    /// This property is based on the IGS name of the antenna.
    /// </summary>
    /// <param name="igsName">The IGS antenna name as used to look up the dome.</param>
    /// <returns>A value indicating whether the specified antenna has a dome.</returns>
    public bool HasAntennaDome(string igsName)
    {
      const int RadomeCodeLength = 4;

      string radomeIGSCode;

      if (string.IsNullOrEmpty(igsName))
      {
        return false;
      }

      if (igsName.Length < RadomeCodeLength)
      {
        return false;
      }

      // Uses the same last-4-characters rule as GetAntennaRadome, so both methods agree on which
      // names carry a radome.
      radomeIGSCode = igsName.Substring(igsName.Length - RadomeCodeLength, RadomeCodeLength);

      return RadomeIGSCodes.Contains(radomeIGSCode);
    }

    /// <summary>
    /// Registers all predefined GNSS antennas stored in the application settings.
    /// </summary>
    /// <param name="operationUnitProvider">The operation unit provider.</param>
    public void RegisterPredefinedGNSSAntennas(ICatalogOperationUnitProvider operationUnitProvider)
    {
      if (operationUnitProvider == null)
      {
        throw new ArgumentNullException("operationUnitProvider");
      }

      using (ICatalogOperationUnit operationUnit = operationUnitProvider.BeginReadWrite())
      {
        this.RegisterPredefinedGNSSAntennas(operationUnit);
      }
    }

    /// <summary>
    /// Registers all predefined GNSS antennas stored in the application settings.
    /// </summary>
    /// <param name="operationUnit">The operation unit.</param>
    public void RegisterPredefinedGNSSAntennas(ICatalogOperationUnit operationUnit)
    {
      Dictionary<string, List<GNSSAntenna>> existingGNSSAntennaCatalog;

      if (operationUnit == null)
      {
        throw new ArgumentNullException("operationUnit");
    }

      // With no predefined antennas loaded, the stored antennas are not read at all and nothing is
      // written.
      if (this.PredefinedEntities.Count == 0)
      {
        return;
      }

      existingGNSSAntennaCatalog = new Dictionary<string, List<GNSSAntenna>>(GNSSAntennaIGSNameComparer.Instance);
      foreach (GNSSAntenna gnssAntenna in operationUnit.Get<GNSSAntenna>())
      {
        // Groups every stored antenna under its IGS name, compared with
        // GNSSAntennaIGSNameComparer, so one name can hold several antennas that differ in other
        // fields such as calibrations.
        existingGNSSAntennaCatalog.Add(gnssAntenna.IGSName, antenna => new List<GNSSAntenna>(), gnssAntenna);
      }

      foreach (var gnssAntennaPair in this.PredefinedEntities.Values)
      {
        List<GNSSAntenna> existingGNSSAntennas;

        if (!existingGNSSAntennaCatalog.TryGetValue(gnssAntennaPair.IGSName, out existingGNSSAntennas))
        {
          operationUnit.Put(gnssAntennaPair, false);
        }
        else
        {
          bool sameGNSSAntennaFoundInDb = false;

          foreach (var existingGNSSAntenna in existingGNSSAntennas)
          {
            // A stored antenna that matches this predefined one, counting only predefined
            // calibrations, means nothing has to be written for it.
            if (GNSSAntennaComparer.Instance.Equals(existingGNSSAntenna, gnssAntennaPair, calibration => calibration.IsPredefined()))
            {
              sameGNSSAntennaFoundInDb = true;
            }
            else if (existingGNSSAntennas.Count == 1)
            {
              Logger.Warn(@"GNSS antenna {0} was not saved during catalog setup because of equality constraints. This is not an error.", existingGNSSAntenna.IGSName);
              // Only predefined calibrations are swapped for the current set, so calibrations that
              // were added to the stored antenna in another way are kept.
              existingGNSSAntenna.Calibrations.RemoveWhere(c => c.IsPredefined());
              existingGNSSAntenna.Calibrations.AddRange(gnssAntennaPair.Calibrations);
              operationUnit.Update(existingGNSSAntenna);
              sameGNSSAntennaFoundInDb = true;
            }
          }

          // Reached when the name exists but no stored antenna matched and none was updated in
          // place, so the predefined antenna is added next to the stored ones.
          if (!sameGNSSAntennaFoundInDb)
          {
            operationUnit.Put(gnssAntennaPair, false);
          }
        }
      }
    }

    /// <summary>
    /// Tries to get the GNSS antenna matching the specified parameters.
    /// </summary>
    /// <param name="operationUnitProvider">The operation unit provider.</param>
    /// <param name="gnssAntenna">The search criteria for antenna; replaced by the matching antenna if one is found.</param>
    /// <returns>True if a matching antenna is found; otherwise false.</returns>
    public bool TryGetGNSSAntenna(ICatalogOperationUnitProvider operationUnitProvider, ref GNSSAntenna gnssAntenna)
    {
      if (operationUnitProvider == null)
      {
        throw new ArgumentNullException("operationUnitProvider");
      }

      using (var operationUnit = operationUnitProvider.BeginRead())
      {
        return this.TryGetGNSSAntenna(operationUnit, ref gnssAntenna);
      }
    }

    /// <summary>
    /// Tries to get the GNSS antenna matching the specified parameters.
    /// </summary>
    /// <param name="operationUnit">The operation unit.</param>
    /// <param name="gnssAntenna">The search criteria for antenna; replaced by the matching antenna if one is found.</param>
    /// <returns>True if a matching antenna is found; otherwise false.</returns>
    public bool TryGetGNSSAntenna(ICatalogOperationUnit operationUnit, ref GNSSAntenna gnssAntenna)
    {
      if (operationUnit == null)
      {
        throw new ArgumentNullException("operationUnit");
      }

      return this.TryGetGNSSAntenna(operationUnit.Get<GNSSAntenna>(), ref gnssAntenna);
    }

    /// <summary>
    /// Tries to get the GNSS antenna matching the specified parameters.
    /// </summary>
    /// <param name="gnssExistingAntennas">The search collection for antennas.</param>
    /// <param name="gnssAntenna">The search criteria for antenna; replaced by the matching antenna if one is found.</param>
    /// <returns>True if a matching antenna is found; otherwise false.</returns>
    public bool TryGetGNSSAntenna(IEnumerable<GNSSAntenna> gnssExistingAntennas, ref GNSSAntenna gnssAntenna)
    {
      if (gnssExistingAntennas == null)
      {
        throw new ArgumentNullException("gnssexistingantennas");
      }

      if (gnssAntenna == null)
      {
        throw new ArgumentNullException("gnssAntenna");
      }

      if (!gnssAntenna.IsValid)
      {
        throw new ArgumentException(@"The GNSS antenna is not valid.", "gnssAntenna");
      }

      var gnssAntennaCatalog = new Dictionary<string, List<GNSSAntenna>>(GNSSAntennaIGSNameComparer.Instance);
      foreach (var antenna in gnssExistingAntennas)
      {
        gnssAntennaCatalog.Add(antenna.IGSName, a => new List<GNSSAntenna>(), antenna);
      }

      List<GNSSAntenna> dbAntennas;
      // If the name exists among the given antennas, only those are searched, and the predefined
      // catalog is never consulted even when none of them matches.
      if (gnssAntennaCatalog.TryGetValue(gnssAntenna.IGSName, out dbAntennas))
      {
        foreach (var dbAntenna in dbAntennas)
        {
          if (GNSSAntennaComparer.Instance.Equals(gnssAntenna, dbAntenna))
          {
            // The ref argument is replaced by the matching instance, so callers continue with the
            // found object and not with their search criteria.
            gnssAntenna = dbAntenna;
            return true;
          }
        }

        return false;
      }
      else
      {
        GNSSAntenna predefinedAntenna;
        // The predefined catalog is searched only when no antenna in the given collection carries
        // this IGS name.
        if (this.PredefinedEntities.TryGetValue(gnssAntenna.IGSName, out predefinedAntenna))
        {
          if (GNSSAntennaComparer.Instance.Equals(gnssAntenna, predefinedAntenna))
          {
            gnssAntenna = predefinedAntenna;
            return true;
          }
        }
      }

      return false;
    }

    private static IEnumerable<GNSSAntenna> GetGNSSAntennas(Dictionary<string, XmlGNSSAntenna> predefinedGNSSAntennas)
    {
      // Antennas that the factory cannot build, returning null, are dropped. The list is built
      // eagerly at this point.
      return predefinedGNSSAntennas.Values.Select(GNSSAntennaFactory.CreateGNSSAntenna).WhereNotNull().ToList();
    }

    private static GNSSAntennaXml ReadAndValidate(object inputFileName)
    {
      XmlSchema sdSchema = null;

      // The schema is an embedded resource. If it is missing, reading stops with an
      // InvalidOperationException before the input file is opened.
      using (Stream sdSchemaStream = typeof(GNSSAntennaManager).Assembly.GetManifestResourceStream("GNSSAntennaLibrary.xsd"))
      {
        if (sdSchemaStream != null)
        {
          sdSchema = XmlSchema.Read(sdSchemaStream, new ValidationEventHandler((s, a) => { }));
        }
      }

      var firstValidationException = (Exception)null;
      if (sdSchema == null)
      {
        throw new InvalidOperationException("The schema of the GNSS antenna library is not available.");
      }

      var sdSchemas = new XmlSchemaSet();
      sdSchemas.Add(sdSchema);
      var readerSettings = new XmlReaderSettings { Schemas = sdSchemas };
      readerSettings.ValidationType = ValidationType.Schema;
      readerSettings.ValidationFlags = XmlSchemaValidationFlags.ReportValidationWarnings | XmlSchemaValidationFlags.ProcessIdentityConstraints;
      // Only the first schema error is kept, and warnings are ignored. Deserialization still runs
      // to the end, so an invalid file throws that stored error only after it has been read
      // completely.
      readerSettings.ValidationEventHandler += (s, a) =>
      {
        if (a.Severity == XmlSeverityType.Error)
        {
          if (firstValidationException == null)
          {
            firstValidationException = a.Exception;
          }
        }
      };

      GNSSAntennaXml gnssAntennaXml;
      using (var sdReader = File.OpenRead((string)inputFileName))
      {
        var sdXmlSerializer = new XmlSerializer(typeof(GNSSAntennaXml));
        var sdXmlReader = XmlReader.Create(sdReader, readerSettings);
        gnssAntennaXml = (GNSSAntennaXml)sdXmlSerializer.Deserialize(sdXmlReader);
      }

      // The error is raised only after the reader has been disposed, so the file is closed even
      // when validation fails.
      if (firstValidationException != null)
      {
        throw firstValidationException;
      }

      return gnssAntennaXml;
    }
  }
}
