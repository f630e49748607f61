using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Data.Legacy.Models.Tds
{
  /// <summary>
  /// Represets a GPS Adjusted Point (97,21)
  /// <para>
  /// Northing / Easting / Elevation in the Coordinate System of the Job in the TDS Controller.
  /// </para>
  /// </summary>
  internal sealed class GpsAdjustedPointRecord
  {
    private string m_description;
    private double m_easting;
    private double m_elevation;
    private double m_northing;
    private string m_pointName;

    /// <summary>
    /// Initializes a new instance of the <see cref="GpsAdjustedPointRecord"/> class.
    /// </summary>
    public GpsAdjustedPointRecord()
    {
      // Coordinates start as NaN so a point with no grid value is not mistaken for one at northing
      // 0, easting 0 or elevation 0.
      this.m_easting = double.NaN;
      this.m_elevation = double.NaN;
      this.m_northing = double.NaN;

      return;
    }

    /// <summary>
    /// Gets the Description
    /// </summary>
    public string Description
    {
      get
      {
        return this.m_description;
      }
      private set
      {
        this.m_description = value;
      }
    }

    /// <summary>
    /// Gets the Easting coordinate [meters]
    /// </summary>
    public double Easting
    {
      get
      {
        return this.m_easting;
      }
      private set
      {
        this.m_easting = value;
      }
    }

    /// <summary>
    /// Gets the Elevation [meters]
    /// </summary>
    public double Elevation
    {
      get
      {
        return this.m_elevation;
      }
      private set
      {
        this.m_elevation = value;
      }
    }

    /// <summary>
    /// Gets the Northing coordinate [meters]
    /// </summary>
    public double Northing
    {
      get
      {
        return this.m_northing;
      }
      private set
      {
        this.m_northing = value;
      }
    }

    /// <summary>
    /// Gets the Adjusted Point name
    /// </summary>
    public string PointName
    {
      get
      {
        return this.m_pointName;
      }
      private set
      {
        this.m_pointName = value;
      }
    }

    /// <summary>
    /// Parses the specified tds raw data record into a GpsAdjustedPointRecord object
    /// <para>
    /// This method returns null if the specified tds raw data record is not a valid GpsAdjustedPointRecord
    /// </para>
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public static GpsAdjustedPointRecord Parse(string value)
    {
      if (string.IsNullOrEmpty(value))
      {
        return null;
      }

      // A null lookup means the text could not be split into headers; any other input returns a
      // record, even one with every coordinate still NaN.
      Dictionary<string, string> fieldHeaderCodeLookUp = Conversion.GetFieldHeaders(value);
      if (fieldHeaderCodeLookUp == null)
      {
        return null;
      }

      GpsAdjustedPointRecord record = new GpsAdjustedPointRecord();

      // record.PointName
      string pointName;
      if (fieldHeaderCodeLookUp.TryGetValue(TdsFieldHeaderCodes.PointName, out pointName))
      {
        record.PointName = pointName;
      }

      // record.Elevation
      string elevationValue;
      if (fieldHeaderCodeLookUp.TryGetValue(TdsFieldHeaderCodes.Elevation, out elevationValue))
      {
        double elevation;
        // Parsing is culture-invariant, so "1234.567" always means one thousand two hundred
        // thirty-four and a bit, never a grouped integer; a failed parse leaves the coordinate
        // NaN.
        if (double.TryParse(elevationValue, NumberStyles.Any, CultureInfo.InvariantCulture, out elevation))
        {
          record.Elevation = elevation;
        }
      }

      // record.Northing
      string northingValue;
      if (fieldHeaderCodeLookUp.TryGetValue(TdsFieldHeaderCodes.Northing, out northingValue))
      {
        double northing;
        if (double.TryParse(northingValue, NumberStyles.Any, CultureInfo.InvariantCulture, out northing))
        {
          // Northing and Easting are set independently, so a record can carry one without the
          // other; callers needing a full position must check both for NaN.
          record.Northing = northing;
        }
      }

      // record.Easting
      string eastingValue;
      if (fieldHeaderCodeLookUp.TryGetValue(TdsFieldHeaderCodes.Easting, out eastingValue))
      {
        double easting;
        if (double.TryParse(eastingValue, NumberStyles.Any, CultureInfo.InvariantCulture, out easting))
        {
          record.Easting = easting;
        }
      }

      // record.Description
      string description;
      if (fieldHeaderCodeLookUp.TryGetValue(TdsFieldHeaderCodes.Description, out description))
      {
        record.Description = description;
      }

      return record;
    }
  }
}
