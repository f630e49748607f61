/*
 * Builds an offset shot record from one TDS raw data record string: azimuth, zenith angle, slope
 * distance, two heights, point name and description. Parse splits the text with
 * Conversion.GetFieldHeaders into a map from field header code to text, then copies each field it
 * finds into a new record through the private setters, so outside code cannot change a parsed
 * record. Numeric fields that are missing or unparsable keep the NaN the constructor sets, and the
 * two string fields stay null, so callers must test each value, not just whether the result is
 * null.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Data.Legacy.Models.Tds
{
  /// <summary>
  /// Represents a GPS Offset Shot Record (94,22)
  /// </summary>
  internal sealed class GpsOffsetShotRecord
  {
    private double m_azimuth;
    private string m_description;
    private double m_heightLaserAtGpsReferencePoint;
    private double m_heightLaserTargetAtStoreOffsetPoint;
    private string m_pointName;
    private double m_slopeDistance;
    private double m_zenithAngle;

    /// <summary>
    /// Initializes a new instance of the <see cref="GpsOffsetShotRecord"/> class.
    /// </summary>
    public GpsOffsetShotRecord()
    {
      // NaN marks a measurement absent from the record; with the default 0 a missing slope
      // distance would look like a real zero-length shot. Description and point name are left null
      // for the same reason.
      this.m_azimuth = double.NaN;
      this.m_heightLaserAtGpsReferencePoint = double.NaN;
      this.m_heightLaserTargetAtStoreOffsetPoint = double.NaN;
      this.m_slopeDistance = double.NaN;
      this.m_zenithAngle = double.NaN;

      return;
    }

    /// <summary>
    /// Gets the Azimuth
    /// </summary>
    public double Azimuth
    {
      get
      {
        return this.m_azimuth;
      }
      private set
      {
        this.m_azimuth = value;
      }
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
    /// Gets the Height Offset (meters)
    /// </summary>
    public double HeightLaserAtGpsReferencePoint
    {
      get
      {
        return this.m_heightLaserAtGpsReferencePoint;
      }
      private set
      {
        this.m_heightLaserAtGpsReferencePoint = value;
      }
    }

    /// <summary>
    /// Gets the Station Height Reference (meters)
    /// </summary>
    public double HeightLaserTargetAtStoreOffsetPoint
    {
      get
      {
        return this.m_heightLaserTargetAtStoreOffsetPoint;
      }
      private set
      {
        this.m_heightLaserTargetAtStoreOffsetPoint = value;
      }
    }

    /// <summary>
    /// Gets the Point Number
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
    /// Gets the Slope Distance (meters)
    /// </summary>
    public double SlopeDistance
    {
      get
      {
        return this.m_slopeDistance;
      }
      private set
      {
        this.m_slopeDistance = value;
      }
    }

    /// <summary>
    /// Gets the Zenith Angle
    /// </summary>
    public double ZenithAngle
    {
      get
      {
        return this.m_zenithAngle;
      }
      private set
      {
        this.m_zenithAngle = value;
      }
    }

    /// <summary>
    /// Parses the specified tds raw data record into a GpsOffsetShotRecord object
    /// <para>
    /// This method returns null if the specified tds raw data record is not a valid GpsOffsetShotRecord
    /// </para>
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public static GpsOffsetShotRecord Parse(string value)
    {
      // Null or empty input is rejected before splitting, so GetFieldHeaders never sees it.
      if (string.IsNullOrEmpty(value))
      {
        return null;
      }

      // A null map rejects the whole record. Any non-null map yields a record, even one holding
      // none of the codes read below.
      Dictionary<string, string> fieldHeaderCodeLookUp = Conversion.GetFieldHeaders(value);
      if (fieldHeaderCodeLookUp == null)
      {
        return null;
      }

      GpsOffsetShotRecord record = new GpsOffsetShotRecord();

      // record.PointName
      string pointName;
      // The point name text is stored as found, with no trimming or checking.
      if (fieldHeaderCodeLookUp.TryGetValue(TdsFieldHeaderCodes.PointName, out pointName))
      {
        record.PointName = pointName;
      }

      // record.Azimuth
      string azimuthValue;
      if (fieldHeaderCodeLookUp.TryGetValue(TdsFieldHeaderCodes.Azimuth, out azimuthValue))
      {
        double azimuth;
        // NumberStyles.Any with the invariant culture takes '.' as the decimal point and ',' as a
        // group separator, so "12.5" gives 12.5 while "12,5" gives 125. Text that fails to parse
        // is skipped silently and the field stays NaN.
        if (double.TryParse(azimuthValue, NumberStyles.Any, CultureInfo.InvariantCulture, out azimuth))
        {
          record.Azimuth = azimuth;
        }
      }

      // record.ZenithAngle
      string zenithAngleValue;
      if (fieldHeaderCodeLookUp.TryGetValue(TdsFieldHeaderCodes.ZenithAngle, out zenithAngleValue))
      {
        double zenithAngle;
        // The zenith angle is stored as the number in the text, with no unit conversion or range
        // check.
        if (double.TryParse(zenithAngleValue, NumberStyles.Any, CultureInfo.InvariantCulture, out zenithAngle))
        {
          record.ZenithAngle = zenithAngle;
        }
      }

      // record.SlopeDistance
      string slopeDistanceValue;
      if (fieldHeaderCodeLookUp.TryGetValue(TdsFieldHeaderCodes.SlopeDistance, out slopeDistanceValue))
      {
        double slopeDistance;
        // The slope distance is not checked for sign or zero, so a negative value in the text is
        // kept as is.
        if (double.TryParse(slopeDistanceValue, NumberStyles.Any, CultureInfo.InvariantCulture, out slopeDistance))
        {
          record.SlopeDistance = slopeDistance;
        }
      }

      // record.HeightLaserTargetAtStoreOffsetPoint
      string heightLaserTargetAtStoreOffsetPointValue;
      // This property is filled from the HeightReferenceToStationPoint field code, not from a code
      // matching its own name, so changing either name needs care to keep this mapping.
      if (fieldHeaderCodeLookUp.TryGetValue(TdsFieldHeaderCodes.HeightReferenceToStationPoint, out heightLaserTargetAtStoreOffsetPointValue))
      {
        double heightLaserTargetAtStoreOffsetPoint;
        if (double.TryParse(heightLaserTargetAtStoreOffsetPointValue, NumberStyles.Any, CultureInfo.InvariantCulture, out heightLaserTargetAtStoreOffsetPoint))
        {
          record.HeightLaserTargetAtStoreOffsetPoint = heightLaserTargetAtStoreOffsetPoint;
        }
      }

      // record.HeightLaserAtGpsReferencePoint
      string heightLaserAtGpsReferencePointValue;
      // Each field is looked up on its own, so the order of these blocks does not matter, and a
      // bad value in one leaves the others untouched.
      if (fieldHeaderCodeLookUp.TryGetValue(TdsFieldHeaderCodes.HeightLaserAtGpsReferencePoint, out heightLaserAtGpsReferencePointValue))
      {
        double heightLaserAtGpsReferencePoint;
        if (double.TryParse(heightLaserAtGpsReferencePointValue, NumberStyles.Any, CultureInfo.InvariantCulture, out heightLaserAtGpsReferencePoint))
        {
          record.HeightLaserAtGpsReferencePoint = heightLaserAtGpsReferencePoint;
        }
      }

      // record.Description
      string description;
      if (fieldHeaderCodeLookUp.TryGetValue(TdsFieldHeaderCodes.Description, out description))
      {
        record.Description = description;
      }

      // The returned record may have every numeric field NaN and both strings null if the map held
      // none of the expected codes.
      return record;
    }
  }
}
