/*
 * Parses a block of settings text into six double values: Conversion.GetFieldHeaders turns the
 * text into a map from header to value, and Parse looks up each known header and parses its value
 * with the invariant culture. Null or empty text, or a null map, yields null instead of an object.
 * Each value starts as NaN, so a header that is missing or whose value does not parse stays NaN
 * and can be told apart from a real zero. The setters are private, so values are set only inside
 * this class, through Parse.
 */
using System;
using System.Globalization;

namespace Alrinor.Sprout.Data.Legacy.Models.Tds
{
  // Local site settings
  // ----------------------------
  //
  // Number of fields: 8
  // Number of config. sets: 0
  // Line: positive
  // Scheme name: Install_GPS900, installation GPS system 900
  //
  // "Ref[1]"
  // "Ref[2]"
  // "Ref[3]"
  // "ScaleFactor" 0.000000 ppm
  // "Easting Offset" 0.000000 m
  // "Northing Offset" 0.000000 m
  // "Latitude" -7.302201407 Deg
  // "Longitude" 108.219174295 Deg
  // "Height" 53.559850502 m
  //
  // # Modified by Scheme, 30.12.2016 1:38:12 UTC
  // # Internal GSI file,  Version information
  //
  // End of file
  //
  internal sealed class LocalSiteSettings
  {
    #region Properties

    /// <summary>
    /// Like the other five properties, this returns NaN unless Parse found and parsed a matching
    /// value.
    /// </summary>
    public double EastingOffset
    {
      get => eastingOffset;
      private set => eastingOffset = value;
    }

    public double Height
    {
      get => height;
      private set => height = value;
    }

    public double Latitude
    {
      get => latitude;
      private set => latitude = value;
    }

    public double Longitude
    {
      get => longitude;
      private set => longitude = value;
    }

    public double NorthingOffset
    {
      get => northingOffset;
      private set => northingOffset = value;
    }

    public double ScaleFactor
    {
      get => scaleFactor;
      private set => scaleFactor = value;
    }

    #endregion

    public static LocalSiteSettings Parse(string value)
    {
      if (string.IsNullOrEmpty(value))
      {
        return null;
      }

      // The keys looked up below must match the map's keys exactly, such as "Easting Offset" with
      // its space, or the value stays NaN.
      var fieldHeaders = Conversion.GetFieldHeaders(value);

      if (fieldHeaders == null)
      {
        return null;
      }

      var result = new LocalSiteSettings();

      // InvariantCulture always reads '.' as the decimal mark, so "-7.302201407" parses to
      // -7.302201407 whatever the machine's locale; NumberStyles.Any also accepts an exponent or
      // surrounding whitespace.
      if (fieldHeaders.TryGetValue("ScaleFactor", out string scaleFactor) &&
          double.TryParse(scaleFactor, NumberStyles.Any, CultureInfo.InvariantCulture, out double scaleFactorValue))
      {
        result.ScaleFactor = scaleFactorValue;
      }

      if (fieldHeaders.TryGetValue("Easting Offset", out string eastingOffset) &&
          double.TryParse(eastingOffset, NumberStyles.Any, CultureInfo.InvariantCulture, out double eastingOffsetValue))
      {
        result.EastingOffset = eastingOffsetValue;
      }

      if (fieldHeaders.TryGetValue("Northing Offset", out string northingOffset) &&
          double.TryParse(northingOffset, NumberStyles.Any, CultureInfo.InvariantCulture, out double northingOffsetValue))
      {
        result.NorthingOffset = northingOffsetValue;
      }

      if (fieldHeaders.TryGetValue("Latitude", out string latitude) &&
          double.TryParse(latitude, NumberStyles.Any, CultureInfo.InvariantCulture, out double latitudeValue))
      {
        result.Latitude = latitudeValue;
      }

      if (fieldHeaders.TryGetValue("Longitude", out string longitude) &&
          double.TryParse(longitude, NumberStyles.Any, CultureInfo.InvariantCulture, out double longitudeValue))
      {
        result.Longitude = longitudeValue;
      }

      if (fieldHeaders.TryGetValue("Height", out string height) &&
          double.TryParse(height, NumberStyles.Any, CultureInfo.InvariantCulture, out double heightValue))
      {
        result.Height = heightValue;
      }

      // An object is returned even when no header matched; all six values are NaN then.
      return result;
    }

    #region Fields

    private double eastingOffset;
    private double height;
    private double latitude;
    private double longitude;
    private double northingOffset;
    private double scaleFactor;

    #endregion

    #region Life Cycle

    /// <summary>
    /// NaN rather than the default 0 marks each value as not yet read.
    /// </summary>
    public LocalSiteSettings()
      : base()
    {
      eastingOffset = double.NaN;
      height = double.NaN;
      latitude = double.NaN;
      longitude = double.NaN;
      northingOffset = double.NaN;
      scaleFactor = double.NaN;
    }

    #endregion
  }
}
