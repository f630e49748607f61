/*
 * Builds one read-only grid row from a GNSS antenna and, optionally, one of its calibrations. The
 * constructor fixes the row's identity lazily from the antenna's base id and the calibration
 * index, then fills every display value through SetProperties. SetProperties always calls Reset
 * first, so any value the antenna or calibration does not supply keeps its default. The antenna
 * fields come from the antenna and a shared antenna manager. The calibration fields, including
 * per-system frequency lists and a calibration type label, come from the calibration.
 */
namespace Alrinor.Sprout.Windows.Components.ViewModels
{
  using System;
  using System.Linq;
  using System.Text;

  using Alrinor.Sprout.Dom;
  using Alrinor.Sprout.Dom.Gnss;
  using Alrinor.Sprout.Dom.Persistence;
  using Alrinor.Sprout.Math.Units;
  using Alrinor.Sprout.Model;
  using Alrinor.Sprout.Utility;
  using Alrinor.Sprout.Windows.Components.Properties;
  using Alrinor.Sprout.Workspace;

  using Telerik.Windows.Controls.GridView;

  /// <summary>
  /// This class represents the GNSS antenna calibrations view model.
  /// </summary>
  public sealed class GNSSAntennaCalibrationGridViewModel : DomainItemViewModel
  {
    /// <summary>
    /// Built lazily because the indexed reference needs a path into the antenna's Calibrations
    /// list, which only antenna rows skip.
    /// </summary>
    private readonly FastLazy<IObjectReference> objectReference;
    private readonly FastLazy<string> id;
    private string agency;
    /// <summary>
    /// Not readonly because Reset and SetProperties both replace these lazies, so translation runs
    /// only if the column is read.
    /// </summary>
    private FastLazy<string> antennaCalibrationMethod;
    private FastLazy<string> antennaCorrectionKind;
    private string beidouFrequencies;
    private DateTime calibrated;
    private string calibrationSet;
    private string dataSource;
    private IGNSSAntenna gnssAntenna;
    private IGNSSAntennaCalibration gnssAntennaCalibration;
    private string gpsFrequencies;
    private string galileoFrequencies;
    private string glonassFrequencies;
    private bool hasAdditionalCorrections;
    private string igsCode;
    /// <summary>
    /// Position of the calibration in the antenna's Calibrations list, or negative for a row
    /// without one; it drives both Id and ERef.
    /// </summary>
    private readonly int index;
    private bool isPredefined;
    private DateTime lastModified;
    private string manufacturer;
    private string qzssFrequencies;
    private string radome;
    private string sbasfrequencies;
    private string serialNumber;
    private string sourceCalibrationSet;
    private string type;

    /// <summary>
    /// A row for one calibration of the antenna; index -1 (no calibration) gives the antenna's own row.
    /// </summary>
    public GNSSAntennaCalibrationGridViewModel(DomainItemViewModelContext context, IGNSSAntenna gnssAntenna, IGNSSAntennaCalibration gnssAntennaCalibration, int index)
      : base(context, (IDomainObject)gnssAntenna)
    {
      this.index = index;
      // base.Id is read here because Id is overridden below; reading it inside the lambda would
      // resolve to the override and recurse.
      var antennaId = base.Id;
      // The rows of one antenna share its domain object, so the index keeps their ids apart.
      this.id = new FastLazy<string>(() => index < 0 ? antennaId : antennaId + "_" + index);
      // The indexed branch casts to the concrete GNSSAntenna type, and the cast only runs on the
      // first read of ERef.
      this.objectReference = new FastLazy<IObjectReference>(() => index < 0
        ? base.ERef
        : ObjectReference.Create((GNSSAntenna)gnssAntenna, a => a.Calibrations[index]));
      // Runs last, after index, id and objectReference are set.
      this.SetProperties(gnssAntenna, gnssAntennaCalibration);
    }

    public string Agency
    {
      get
      {
        return this.agency;
      }

      private set
      {
        this.agency = value; 
      }
    }

    public string AntennaCalibrationMethod
    {
      get
      {
        return this.antennaCalibrationMethod.Value;
      }
    }

    public string AntennaCorrectionKind
    {
      get
      {
        return this.antennaCorrectionKind.Value;
      }
    }

    public string BeidouFrequencies
    {
      get
      {
        return this.beidouFrequencies;
      }

      private set
      {
        this.beidouFrequencies = value; 
      }
    }

    public DateTime Calibrated
    {
      get
      {
        return this.calibrated;
      }

      private set
      {
        this.calibrated = value; 
      }
    }

    public string CalibrationSet
    {
      get
      {
        return this.calibrationSet;
      }

      private set
      {
        this.calibrationSet = value; 
      }
    }

    public string DataSource
    {
      get
      {
        return this.dataSource;
      }

      private set
      {
        this.dataSource = value; 
      }
    }

    /// <summary>
    /// Gets the object reference.
    /// </summary>
    public override IObjectReference ERef
    {
      get
      {
        return this.objectReference.Value;
      }
    }

    public override string FilterName
    {
      get
      {
        // Concatenates the base filter text with manufacturer and calibration set, so text filters
        // match rows on those values too.
        return base.FilterName + this.Manufacturer + this.CalibrationSet;
      }
    }

    public IGNSSAntenna GNSSAntenna
    {
      get
      {
        return this.gnssAntenna;
      }

      private set
      {
        this.gnssAntenna = value; 
      }
    }

    public IGNSSAntennaCalibration GNSSAntennaCalibration
    {
      get
      {
        return this.gnssAntennaCalibration;
      }

      private set
      {
        this.gnssAntennaCalibration = value;
      }
    }

    public string GPSFrequencies
    {
      get
      {
        return this.gpsFrequencies;
      }

      private set
      {
        this.gpsFrequencies = value; 
      }
    }

    public string GalileoFrequencies
    {
      get
      {
        return this.galileoFrequencies;
      }

      private set
      {
        this.galileoFrequencies = value;
      }
    }

    public string GlonassFrequencies
    {
      get
      {
        return this.glonassFrequencies;
      }

      private set
      {
        this.glonassFrequencies = value;
      }
    }

    public bool HasAdditionalCorrections
    {
      get
      {
        return this.hasAdditionalCorrections;
      }

      private set
      {
        this.hasAdditionalCorrections = value;
      }
    }

    public override string Id
    {
      get
      {
        // The first read of the lazy fixes the id for the life of the row, since the index and
        // antenna id it uses are set once in the constructor.
        return this.id.Value;
      }
    }

    public string IgsCode
    {
      get
      {
        return this.igsCode;
      }

      private set
      {
        this.igsCode = value; 
      }
    }

    public int Index
    {
      get
      {
        return this.index;
      }
    }

    public bool IsPredefined
    {
      get
      {
        return this.isPredefined;
      }

      private set
      {
        this.isPredefined = value; 
      }
    }

    public DateTime LastModified
    {
      get
      {
        return this.lastModified;
      }

      private set
      {
        this.lastModified = value; 
      }
    }

    public string Manufacturer
    {
      get
      {
        return this.manufacturer;
      }

      private set
      {
        this.manufacturer = value; 
      }
    }

    public string QzssFrequencies
    {
      get
      {
        return this.qzssFrequencies;
      }

      private set
      {
        this.qzssFrequencies = value;
      }
    }

    public string Radome
    {
      get
      {
        return this.radome;
      }

      private set
      {
        this.radome = value; 
      }
    }

    public string Sbasfrequencies
    {
      get
      {
        return this.sbasfrequencies;
      }

      private set
      {
        this.sbasfrequencies = value;
      }
    }

    public string SerialNumber
    {
      get
      {
        return this.serialNumber;
      }

      private set
      {
        this.serialNumber = value; 
      }
    }

    public string SourceCalibrationSet
    {
      get
      {
        return this.sourceCalibrationSet;
      }

      private set
      {
        this.sourceCalibrationSet = value;
      }
    }

    public string Type
    {
      get
      {
        return this.type;
      }

      private set
      {
        this.type = value; 
      }
    }

    /// <summary>
    /// Puts every display value back to its default so a missing antenna or calibration leaves
    /// blank cells instead of stale ones.
    /// </summary>
    private void Reset()
    {
      this.Name = string.Empty;
      this.ImageKey = string.Empty;
      this.Agency = string.Empty;
      this.LastModified = DateTime.MinValue;
      this.IsPredefined = false;
      this.Manufacturer = string.Empty;
      this.SerialNumber = string.Empty;
      this.HasAdditionalCorrections = false;
      // FastLazy.Empty keeps the two lazy-backed properties readable when no calibration supplies
      // a translation.
      this.antennaCorrectionKind = FastLazy.Empty;
      this.antennaCalibrationMethod = FastLazy.Empty;
      this.SourceCalibrationSet = string.Empty;
      this.Type = string.Empty;
      // The calibration set defaults to the Unknown resource rather than an empty string, so a row
      // without a calibration still shows text in that column.
      this.CalibrationSet = Properties.Resources.Unknown;
      this.DataSource = string.Empty;
      this.GlonassFrequencies = string.Empty;
      this.GPSFrequencies = string.Empty;
      this.BeidouFrequencies = string.Empty;
      this.GalileoFrequencies = string.Empty;
      this.IgsCode = string.Empty;
      this.Radome = string.Empty;
      this.QzssFrequencies = string.Empty;
      this.Sbasfrequencies = string.Empty;
      // DateTime.MinValue stands for "no date" here and in LastModified.
      this.Calibrated = DateTime.MinValue;
    }

    /// <summary>
    /// This method sets the antenna and antenna calibration characteristics.
    /// </summary>
    /// <param name="newGNSSAntenna">The new GNSS antenna.</param>
    /// <param name="newGNSSAntennaCalibration">The new GNSS antenna calibration.</param>
    private void SetProperties(IGNSSAntenna newGNSSAntenna, IGNSSAntennaCalibration newGNSSAntennaCalibration)
    {
      // Reset must run first, because every later step is conditional and only overwrites what its
      // source actually has.
      this.Reset();

      this.GNSSAntenna = newGNSSAntenna;

      if (this.GNSSAntenna != null)
      {
        var lastModified = this.GNSSAntenna.LastModified();
        // MinValue is kept as is so the "no date" marker is not shifted by the local time-zone
        // conversion.
        this.LastModified = lastModified == DateTime.MinValue ? lastModified : lastModified.ToLocalTime();
        this.Name = GNSSAntenna.IGSName;
        this.IgsCode = GNSSAntenna.IGSName;

        // The radome is looked up from the full IGS name, and only a result other than the literal
        // below is stored.
        var antennaRadome = GNSSAntennaManager.Instance.GetAntennaRadome(GNSSAntenna.IGSName);
        if (!string.Equals("RADOME_PLACEHOLDER", antennaRadome))
        {
          this.Radome = antennaRadome;
          // Replace removes every occurrence of the radome text, and Trim drops the spaces left
          // behind; "ANT1 RAD1" with radome "RAD1" becomes "ANT1".
          this.IgsCode = this.IgsCode.Replace(antennaRadome, string.Empty).Trim();
        }

        this.SerialNumber = this.GNSSAntenna.SerialNumber;
        this.Manufacturer = GNSSAntennaManager.Instance.GetManufacturerName(this.GNSSAntenna.IGSName);
      }

      this.GNSSAntennaCalibration = newGNSSAntennaCalibration;

      // Without a calibration the row stops here with only antenna values, and the calibration
      // fields keep their Reset defaults.
      if (this.GNSSAntennaCalibration == null)
      {
        return;
      }

      this.IsPredefined = this.GNSSAntennaCalibration.IsPredefined();
      // A calibration with no data source shows an empty string rather than throwing on .Name.
      this.DataSource = this.GNSSAntennaCalibration.DataSource == null ? string.Empty : this.GNSSAntennaCalibration.DataSource.Name;
      this.ImageKey = EntityRepresentationProvider.GetImageKeyForGNSSAntennaCalibration(this.GNSSAntennaCalibration);
      this.Calibrated = this.GNSSAntennaCalibration.Calibrated;
      this.Agency = this.GNSSAntennaCalibration.Agency;

      this.antennaCalibrationMethod = EnumTranslationProvider.GetLazyTranslation(this.GNSSAntennaCalibration.Method);
      this.antennaCorrectionKind = EnumTranslationProvider.GetLazyTranslation(this.GNSSAntennaCalibration.CorrectionKind);
      this.CalibrationSet = this.GNSSAntennaCalibration.GetGNSSAntennaCalibrationSetName();

      // The source set is shown only when the source agency differs from the agency, ignoring
      // case; "abc" and "ABC" count as equal and leave it empty.
      this.SourceCalibrationSet = !string.Equals(this.GNSSAntennaCalibration.Agency, this.GNSSAntennaCalibration.SourceAgency, StringComparison.OrdinalIgnoreCase)
        ? this.GNSSAntennaCalibration.GetSourceGNSSAntennaCalibrationSetName()
        : string.Empty;

      // A null or empty CalibrationValues both count as no additional corrections, and then all
      // six frequency columns stay empty.
      this.HasAdditionalCorrections = this.GNSSAntennaCalibration.CalibrationValues != null &&
                                      this.GNSSAntennaCalibration.CalibrationValues.Count > 0;

      if (this.HasAdditionalCorrections)
      {
        var gpsFrequencies = new StringBuilder();
        var glonassFrequencies = new StringBuilder();
        var galileoFrequencies = new StringBuilder();
        var beidouFrequencies = new StringBuilder();
        var qzssFrequencies = new StringBuilder();
        var sbasFrequencies = new StringBuilder();

        // Each frequency key goes to the builder of its satellite system, in the dictionary's
        // enumeration order. Keys of a system with no case below are dropped by the default
        // branch.
        foreach (GNSSFrequency lFrequency in this.GNSSAntennaCalibration.CalibrationValues.Keys)
        {
          switch (lFrequency.System)
          {
            case SatelliteSystem.GPS:
              {
                Append(gpsFrequencies, lFrequency);
                break;
              }

            case SatelliteSystem.Glonass:
              {
                Append(glonassFrequencies, lFrequency);
                break;
              }

            case SatelliteSystem.Galileo:
              {
                Append(galileoFrequencies, lFrequency);
                break;
              }

            case SatelliteSystem.Beidou:
              {
                Append(beidouFrequencies, lFrequency);
                break;
              }

            case SatelliteSystem.SBAS:
              {
                Append(sbasFrequencies, lFrequency);
                break;
              }

            case SatelliteSystem.QZSS:
              {
                Append(qzssFrequencies, lFrequency);
                break;
              }

            default:
              break;
          }
        }

        this.GPSFrequencies = gpsFrequencies.ToString();
        this.GlonassFrequencies = glonassFrequencies.ToString();
        this.GalileoFrequencies = galileoFrequencies.ToString();
        this.BeidouFrequencies = beidouFrequencies.ToString();
        this.QzssFrequencies = qzssFrequencies.ToString();
        this.Sbasfrequencies = sbasFrequencies.ToString();
      }

      // A NaN zenith interval means there is no grid, so the type is None whatever the azimuth
      // holds.
      if (double.IsNaN(this.GNSSAntennaCalibration.ZenithInterval))
      {
        this.Type = Resources.None;
      }
      else if (!double.IsNaN(this.GNSSAntennaCalibration.AzimuthInterval) && this.GNSSAntennaCalibration.AzimuthInterval.ToAngleInUnit(AngularUnit.DecimalDegrees) > 0.0)
      {
        this.Type = Resources.Flyout_GNSSAntennaCalibration_ElevationAndAzimuth;
      }
      else
      {
        // Reached when the zenith interval is set but the azimuth interval is NaN, zero or
        // negative.
        this.Type = Resources.Flyout_GNSSAntennaCalibration_Elevation;
      }
    }

    /// <summary>
    /// Builds a slash-separated list one band at a time; for example, appending L1 and then L2
    /// gives "L1/L2".
    /// </summary>
    private void Append(StringBuilder stringBuilder, GNSSFrequency gnssFrequency)
    {
      // The separator goes only before the second and later entries, so the list never starts or
      // ends with '/'.
      if (stringBuilder.Length > 0)
      {
        stringBuilder.Append('/');
      }

      // The band is formatted with its own system, so each system gets its own band naming.
      stringBuilder.Append(gnssFrequency.FrequencyBand.ToString(gnssFrequency.System));
    }
  }
}
