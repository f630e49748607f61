using System.Collections.Generic;
using System.Globalization;

namespace Alrinor.Sprout.Data.Legacy.Models.Tds
{
  /// <summary>
  /// This type encapsulates a record of offset delta data accessed using the 'GetOffsetDelta' driver command.  Refer to PG107 for
  /// more details.
  /// </summary>
  internal sealed class OffsetDeltaRecord
  {
    #region Private Data Members

    /// <summary>
    /// A value giving the angle offset (in decimal degrees) relative to the original staking direction to swing away from to point toward this station.
    /// </summary>
    private double mo;

    /// <summary>
    /// A value giving the distance offset in meters away from the original staking point, that this station is from the original point.
    /// </summary>
    private double mp;

    #endregion

    #region Constructors

    /// <summary>
    /// Initializes a new instance with unknown offsets.
    /// </summary>
    public OffsetDeltaRecord()
    {
      // Both offsets start as NaN so that a value missing or unparsable in the response stays
      // unknown instead of reading as a zero offset.
      this.mo = double.NaN;
      this.mp = double.NaN;
    }

    #endregion

    #region Public Properties

    /// <summary>
    /// Gets a value giving the angle offset (in decimal degrees) relative to the original staking direction to swing away from to point at this
    /// station.
    /// </summary>
    ////
    /// <value>The offset delta.</value>
    public double OffsetDelta
    {
      get
      {
        return this.mo;
      }

      private set
      {
        this.mo = value;
      }
    }

    /// <summary>
    /// Gets the value giving the distance offset in meters away from the original staking point that this station is from the original point.
    /// </summary>
    ////
    /// <value>The station.</value>
    public double Station
    {
      get
      {
        return this.mp;
      }

      private set
      {
        this.mp = value;
      }
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// Given a record response received from the driver, this static method parses the response and produces a record instance populated with the
    /// appropriate data.
    /// </summary>
    ///
    /// <param name="value">
    /// A string containing the response in the record-oriented format that is used by the Alrinor Geomatic
    /// Data Exchange Format.
    /// </param>
    ///
    /// <returns>
    /// A new record instance containing the values that were parsed from the given response, or null if the given value is empty or its fields
    /// cannot be read.
    /// </returns>
    public static OffsetDeltaRecord Parse(string value)
    {
      // Null or empty input gives null; otherwise a record is returned even when neither offset
      // could be read.
      if (string.IsNullOrEmpty(value))
      {
        return null;
      }

      Dictionary<string, string> fields = Conversion.GetFieldHeaders(value);

      if (fields is null)
      {
        return null;
      }

      var result = new OffsetDeltaRecord();

      // Station is read from the Eho header, not from Distance; each value is parsed independently
      // with invariant culture, so a failure leaves only that property as NaN.
      if (fields.TryGetValue(Keys.Eho, out string stationText)
        && double.TryParse(stationText, NumberStyles.Any, CultureInfo.InvariantCulture, out double station))
      {
        result.Station = station;
      }

      // OffsetDelta, the angle in decimal degrees, is read from the Distance header; swapping
      // these two keys would exchange the angle and distance values.
      if (fields.TryGetValue(Keys.Distance, out string offsetDeltaText)
        && double.TryParse(offsetDeltaText, NumberStyles.Any, CultureInfo.InvariantCulture, out double offsetDelta))
      {
        result.OffsetDelta = offsetDelta;
      }

      return result;
    }

    #endregion
  }
}
