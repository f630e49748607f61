using System;
using System.Collections.Generic;

namespace Alrinor.Sprout.Data.Legacy.Models.Tds
{
  /// <summary>
  /// This type encapsulates a record of multiple distance data accessed using the 'GetMultipleTargetDistances' driver command.  Refer to PG128
  /// for more details.
  /// </summary>
  internal sealed class MultipleDistancesRecord
  {
    #region Private Data Members

    /// <summary>
    /// A zero-based value indicating the target index to which each distance in this measurement has been measured.
    /// </summary>
    private int mh;

    /// <summary>
    ///   The slope distance in ft <see cref="SlopeDistance" />
    /// </summary>
    private double mi;

    #endregion

    #region Constructors

    /// <summary>
    /// Initializes a new instance with an unknown slope distance.
    /// </summary>
    public MultipleDistancesRecord()
    {
      // NaN marks the distance as unknown, so a record whose response lacked a usable slope
      // distance can be told apart from a measured zero.
      this.mi = double.NaN;
    }

    #endregion

    #region Public Properties

    /// <summary>
    /// Gets a zero-based value indicating the target index to which each distance in this measurement has been measured.
    /// </summary>
    ///
    /// <value>The index.</value>
    public int Index
    {
      get
      {
        return this.mh;
      }

      private set
      {
        this.mh = value;
      }
    }

    /// <summary>
    /// Gets the slope distance that is represented by this record.
    /// </summary>
    ///
    /// <value>The slope distance.</value>
    public double SlopeDistance
    {
      get
      {
        return this.mi;
      }

      private set
      {
        this.mi = value;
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
    public static MultipleDistancesRecord Parse(string value)
    {
      // A null or empty response yields null rather than an empty record, so callers can tell "no
      // response" from "response without a distance".
      if (string.IsNullOrEmpty(value))
      {
        return null;
      }

      // Null here means the response could not be split into fields, which is also reported as
      // null.
      Dictionary<string, string> fields = Conversion.GetFieldHeaders(value);

      if (fields is null)
      {
        return null;
      }

      var result = new MultipleDistancesRecord();

      // From here on a record is always returned; a missing or unreadable slope distance leaves
      // Index at 0 and SlopeDistance at NaN.
      if (!fields.TryGetValue(Keys.Sd, out string distanceText))
      {
        return result;
      }

      // The slope distance field carries both the target index and the distance, so both are set
      // together or neither is.
      if (!Conversion.TryGetIndexedValue(distanceText, out int distanceIndex, out double distance))
      {
        return result;
      }

      result.Index = distanceIndex;
      result.SlopeDistance = distance;

      return result;
    }

    #endregion
  }
}
