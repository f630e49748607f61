using System.Collections.Generic;
using System.Globalization;

namespace Alrinor.Sprout.Data.Legacy.Models.Tds
{
  /// <summary>
  /// This type encapsulates a record of occupy point data accessed using the 'GetOccupyPoint' driver command.  Refer to PG104 for
  /// more details.
  /// </summary>
  internal sealed class OccupyPointRecord
  {
    #region Private Constants

    // The 'PID' header responded by the instrument for station referenced by a job data Point ID.
    private const string PidHeader = "PID";

    #endregion

    #region Private Data Members

    /// <summary>
    /// A string value representing the description given to the occupied station.  If the string empty, no description is available.
    /// </summary>
    private string mj;

    /// <summary>
    ///   The occupied station Easting in m <see cref="Easting" />
    /// </summary>
    private double mk;

    /// <summary>
    ///   The occupied station Elevation in m <see cref="Elevation" />
    /// </summary>
    private double ml;

    /// <summary>
    ///   The occupied station Northing in m <see cref="Northing" />
    /// </summary>
    private double mm;

    /// <summary>
    /// A string value uniquely identifying the station to which the description, coordinates, station, prism type, and prism height apply.
    /// </summary>
    private string mn;

    #endregion

    #region Constructors

    /// <summary>
    /// Initializes a new instance with unknown coordinates.
    /// </summary>
    public OccupyPointRecord()
    {
      // All three coordinates start as NaN so that any coordinate missing from the response stays
      // recognisably unknown rather than reading as zero.
      this.mk = double.NaN;
      this.ml = double.NaN;
      this.mm = double.NaN;
    }

    #endregion

    #region Public Properties

    /// <summary>
    /// Gets the description associated with this station.
    /// </summary>
    ///
    /// <value>The description.</value>
    public string Description
    {
      get
      {
        return this.mj;
      }

      private set
      {
        this.mj = value;
      }
    }

    /// <summary>
    /// Gets the easting coordinate of this station.
    /// </summary>
    ///
    /// <value>The easting.</value>
    public double Easting
    {
      get
      {
        return this.mk;
      }

      private set
      {
        this.mk = value;
      }
    }

    /// <summary>
    /// Gets the elevation coordinate of this station.
    /// </summary>
    ///
    /// <value>The elevation.</value>
    public double Elevation
    {
      get
      {
        return this.ml;
      }

      private set
      {
        this.ml = value;
      }
    }

    /// <summary>
    /// Gets the northing coordinate of this station.
    /// </summary>
    ///
    /// <value>The northing.</value>
    public double Northing
    {
      get
      {
        return this.mm;
      }

      private set
      {
        this.mm = value;
      }
    }

    /// <summary>
    /// Gets a value uniquely identifying this station.
    /// </summary>
    ///
    /// <value>The point number.</value>
    public string PointNumber
    {
      get
      {
        return this.mn;
      }

      private set
      {
        this.mn = value;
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
    public static OccupyPointRecord Parse(string value)
    {
      // Null or empty input gives null; any readable field set, even one with no known headers,
      // gives a record with unset values.
      if (string.IsNullOrEmpty(value))
      {
        return null;
      }

      Dictionary<string, string> fields = Conversion.GetFieldHeaders(value);

      if (fields is null)
      {
        return null;
      }

      var result = new OccupyPointRecord();

      // The point number is taken only from the 'PID' header; without it PointNumber stays null,
      // not empty.
      if (fields.TryGetValue(PidHeader, out string pointNumber))
      {
        result.PointNumber = pointNumber;
      }

      // Each coordinate is parsed on its own, so one bad or missing value leaves only that
      // coordinate as NaN. Invariant culture keeps a '.' decimal separator regardless of the
      // machine's locale, and NumberStyles.Any also accepts signs, thousands separators and
      // exponents.
      if (fields.TryGetValue(Keys.Northing, out string northingText)
        && double.TryParse(northingText, NumberStyles.Any, CultureInfo.InvariantCulture, out double northing))
      {
        result.Northing = northing;
      }

      if (fields.TryGetValue(Keys.Easting, out string eastingText)
        && double.TryParse(eastingText, NumberStyles.Any, CultureInfo.InvariantCulture, out double easting))
      {
        result.Easting = easting;
      }

      if (fields.TryGetValue(Keys.Elevation, out string elevationText)
        && double.TryParse(elevationText, NumberStyles.Any, CultureInfo.InvariantCulture, out double elevation))
      {
        result.Elevation = elevation;
      }

      // Read the description.
      if (fields.TryGetValue(Keys.Description, out var description))
      {
        result.Description = description;
      }

      return result;
    }

    #endregion
  }
}
