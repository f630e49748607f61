using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Collections;

using Units = Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Data.LandXml.Import {

  internal partial class LandXmlFileImport: LandXmlFile {

    #region Methods

    /// <summary>
    /// Gets the details.
    /// </summary>
    /// <param name="fileName">Name of the file which is parsed.</param>
    /// <param name="format">Format of the file.</param>
    /// <returns>A dictionary with the details.</returns>
    [Pure]
    public static Dictionary<string, string> GetDetails(string fileName, string format) {
      // Only the file name is checked; a null format is accepted and stored as the FormatReference
      // value.
      if(fileName == null) {
        throw new ArgumentNullException("fileName");
      }

      var details = new Dictionary<string, string>();
      using(var fileStream = File.OpenRead(fileName)) {

        // fetch general file information
        string fileFormat = null;
        string adaptorVersion = null;
        string manufacturer = null;

        var xmlReader = new XmlTextReader(fileStream);
        // With no resolver set, external entities and DTDs are not fetched while the header is
        // scanned.
        xmlReader.XmlResolver = null;
        while(xmlReader.Read()) {
          // Only the first LandXML element is examined; every path through this branch ends the
          // loop, so later elements of the same name are ignored.
          if(xmlReader.NodeType == XmlNodeType.Element && xmlReader.Name.Equals("LandXML", StringComparison.OrdinalIgnoreCase)) {
            for(int index = 0; index < xmlReader.AttributeCount; index++) {
              xmlReader.MoveToAttribute(index);
              if(xmlReader.Name.Equals("version", StringComparison.OrdinalIgnoreCase)) {
                fileFormat = xmlReader.Value;
                continue;
              }

              if(xmlReader.Name.Equals("sprutAdaptorVersion", StringComparison.OrdinalIgnoreCase)) {
                adaptorVersion = xmlReader.Value;
                continue;
              }

              if(xmlReader.Name.Equals("manufacturer", StringComparison.OrdinalIgnoreCase)) {
                manufacturer = xmlReader.Value;
                continue;
              }
            }
            // Moving back from the last attribute to the element is needed before
            // ReadToDescendant, which would otherwise start from the attribute node.
            xmlReader.MoveToElement();
            // Without an Application element the manufacturer stays as read from the LandXML
            // attribute, or null.
            if(!xmlReader.ReadToDescendant("Application")) {
              break;
            }

            for(int index = 0; index < xmlReader.AttributeCount; index++) {
              xmlReader.MoveToAttribute(index);
              // A REGISTEREDOWNER attribute on the Application element takes precedence over the
              // manufacturer attribute of the root element.
              if(xmlReader.Name.Equals("REGISTEREDOWNER", StringComparison.OrdinalIgnoreCase)) {
                manufacturer = xmlReader.Value;
              }
            }
            break;
          }
        }

        details.Add("FileName", Path.GetFileName(fileName));
        var fileInfo = new FileInfo(fileName);
        // The length is read from the file system, so it reflects the file on disk when this line
        // runs.
        details.Add("Size", FileSizeConverter.ToDisplayString(fileInfo.Length));
        details.Add("DateModified", DateTimeFormatter.Default.ToString(fileInfo.LastWriteTime));
        details.Add("FormatReference", format);

        // The adaptor version is shown only next to a format version, for example "1.2 (3)";
        // without a version attribute the format is "-" even if an adaptor version was found.
        if(fileFormat != null) {
          details.Add("Format", adaptorVersion != null ? string.Format(CultureInfo.InvariantCulture, "{0} ({1})", fileFormat, adaptorVersion) : fileFormat);
        }
        else {
          details.Add("Format", "-");
        }
        details.Add("Manufacturer", manufacturer ?? "-");

        // search for earliest and latest observation
        try {
          // The sentinels are chosen so that any parsed time replaces them; a sentinel still in
          // place after the loop means no usable time was found, and that entry is left out of the
          // result.
          var earliestObservation = DateTime.MaxValue;
          var latestObservation = DateTime.MinValue;
          // The file is read a second time, as a whole tree, because the streaming pass above
          // stops at the first LandXML element; any load or parse failure here only drops the
          // observation entries, while the entries already added stay in the result.
          foreach(var node in XDocument.Load(fileName).DescendantNodes()) {
            var element = node as XElement;
            if((element != null) && string.Equals("ObsGroups", element.Name.LocalName)) {
              foreach(var attribute in element.Attributes()) {
                if(attribute.Name.LocalName == "time" && !string.IsNullOrEmpty(attribute.Value)) {
                  try {
                    // A value with an offset is shifted to the local time zone, so a file written
                    // at 10:00+02:00 shows 09:00 on a machine at +01:00; a value without an offset
                    // is taken as local time unchanged.
                    var parsedValue = XmlConvert.ToDateTime(attribute.Value, XmlDateTimeSerializationMode.Local); // conversion to Local, because LandXML is always saved with timezone in mind.
                    if(parsedValue < earliestObservation) {
                      earliestObservation = parsedValue;
                    }
                    if(parsedValue > latestObservation) {
                      latestObservation = parsedValue;
                    }
                    // Only the first non-empty "time" attribute of an ObsGroups element counts;
                    // the break leaves the attribute loop whether or not the value parsed.
                    break;
                  }
                  catch(Exception) {
                    // unable to convert to DateTime
                    break;
                  }
                }
              }
            }
          }

          if(earliestObservation != DateTime.MaxValue) {
            // The "G" pattern follows the current culture, so the text of these entries depends on
            // the machine the details are shown on.
            details.Add("EarliestObservation", earliestObservation.ToString("G"));
          }
          if(latestObservation != DateTime.MinValue) {
            details.Add("LatestObservation", latestObservation.ToString("G"));
          }
        }
        catch(Exception exception) {
          // Failures during the observation search are logged at debug level and otherwise
          // swallowed, so callers always get the general entries.
          LandXmlFileImport.Logger.Debug(exception, "Unable to parse file for LANDXML ObsGroups time.");
        }
      }
      return details;
    }

    #endregion

    #region Properties

    /// <summary>
    /// Gets and sets the LatLongAngularUnit property.
    /// </summary>
    /// <value>The LatLongAngularUnit property.</value>
    protected Units.AngularUnit LatLongAngularUnit {
      get {
        return this.latLongAngularUnit;
      }
      set {
        this.latLongAngularUnit = value;
      }
    }

#if OTHER_VERSION // another version of LinearUnit; the one built is in LandXmlFileImport.PointsAndParsing.cs
    /// <summary>
    /// Gets and sets the LinearUnit property.
    /// </summary>
    /// <value>The LinearUnit property.</value>
    protected Units.LinearUnit LinearUnit {
      get {
        return this.brm;
      }
      set {
        this.brm = value;
      }
    }
#endif

    /// <summary>
    /// Gets the Measurements property.
    /// </summary>
    /// <value>The Measurements property.</value>
    protected ChunkedCollection<IMeasurement> Measurements {
      get {
        return this.brn;
      }
    }

    /// <summary>
    /// Gets the ModifiedExistingEntities property.
    /// </summary>
    /// <value>The ModifiedExistingEntities property.</value>
    protected EntitySet<Entity> ModifiedExistingEntities {
      get {
        return this.bro;
      }
    }

    /// <summary>
    /// Gets and sets the Options property.
    /// </summary>
    /// <value>The Options property.</value>
    protected LandXmlImportOptions Options {
      get {
        return this.options;
      }
      set {
        this.options = value;
      }
    }

    /// <summary>
    /// Gets the Panoramas property.
    /// </summary>
    /// <value>The Panoramas property.</value>
    protected Dictionary<string, Panorama> Panoramas {
      get {
        return this.panoramas;
      }
    }

    /// <summary>
    /// Gets the PanoramaToScan property.
    /// </summary>
    /// <value>The PanoramaToScan property.</value>
    protected ConcurrentDictionary<Scan, Panorama> PanoramaToScan {
      // A concurrent dictionary is used so that scans can be linked to their panoramas from
      // several threads.
      get {
        return this.panoramaToScan;
      }
    }

    /// <summary>
    /// Gets and sets the PressureUnit property.
    /// </summary>
    /// <value>The PressureUnit property.</value>
    protected Units.PressureUnit PressureUnit {
      get {
        return this.brs;
      }
      set {
        this.brs = value;
      }
    }

    /// <summary>
    /// Gets and sets the ProjectSettings property.
    /// </summary>
    /// <value>The ProjectSettings property.</value>
    protected ProjectSettings ProjectSettings {
      get {
        return this.brt;
      }
      // Only this class can replace the settings object; derived classes can read it but not
      // assign it.
      private set {
        this.brt = value;
      }
    }

    /// <summary>
    /// Gets the Scans property.
    /// </summary>
    /// <value>The Scans property.</value>
    protected IdentitySet<Scan> Scans {
      get {
        return this.scans;
      }
    }

    /// <summary>
    /// Gets the mapping from scan features to intensity file names.
    /// </summary>
    /// <value>The mapping.</value>
    protected IdentityDictionary<Scan, string> ScansFileNames {
      get {
        return this.scansFileNames;
      }
    }

    /// <summary>
    /// Gets the StakeoutApplications property.
    /// </summary>
    /// <value>The StakeoutApplications property.</value>
    protected Dictionary<string, StakeoutApplication> StakeoutApplications {
      get {
        return this.brw;
      }
    }

    /// <summary>
    /// Gets the TechnicalPoints property.
    /// </summary>
    /// <value>The TechnicalPoints property.</value>
    protected Dictionary<string,TechnicalPoint> TechnicalPoints {
      get {
        return this.brx;
      }
    }

    /// <summary>
    /// Gets and sets the TemperatureUnit property.
    /// </summary>
    /// <value>The TemperatureUnit property.</value>
    protected Units.TemperatureUnit TemperatureUnit {
      get {
        return this.bry;
      }
      set {
        this.bry = value;
      }
    }

    /// <summary>
    /// Gets the TemporaryImageFileNames property.
    /// </summary>
    /// <value>The TemporaryImageFileNames property.</value>
    protected ConcurrentHashSet<string> TemporaryImageFileNames {
      // A concurrent set is used so that several threads can record temporary image files without
      // extra locking.
      get {
        return this.temporaryImageFileNames;
      }
    }

    /// <summary>
    /// Gets and sets the VerticalDistanceKind property.
    /// </summary>
    /// <value>The VerticalDistanceKind property.</value>
    protected VerticalDistanceKind VerticalDistanceKind {
      get {
        return this.bsa;
      }
      set {
        this.bsa = value;
      }
    }

    /// <summary>
    /// Gets and sets the VolumeUnit property.
    /// </summary>
    /// <value>The VolumeUnit property.</value>
    protected Units.VolumeUnit VolumeUnit {
      get {
        return this.bsb;
      }
      set {
        this.bsb = value;
      }
    }

    /// <summary>
    /// Gets and sets the WidthUnit property.
    /// </summary>
    /// <value>The WidthUnit property.</value>
    protected Units.LinearUnit WidthUnit {
      get {
        return this.widthUnit;
      }
      set {
        this.widthUnit = value;
      }
    }

    #endregion
  }
}
