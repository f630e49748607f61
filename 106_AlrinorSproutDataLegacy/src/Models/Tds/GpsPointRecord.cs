using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Data.Legacy.Models.Tds
{
  /// <summary>
  /// Represents a GPS Point (95,32)
  /// </summary>
  internal sealed class GpsPointRecord
  {
    private string m_pointName;
    private GpsPointType m_pointType;

    /// <summary>
    /// Gets the PointName
    /// </summary>
    public string PointName
    {
      get
      {
        return m_pointName;
      }
      private set
      {
        this.m_pointName = value;
      }
    }

    /// <summary>
    /// Gets the Gps Point Type
    /// </summary>
    public GpsPointType PointType
    {
      get
      {
        return this.m_pointType;
      }
      private set
      {
        this.m_pointType = value;
      }
    }

    /// <summary>
    /// Parses the specified tds raw data record into a GpsPointRecord object
    /// <para>
    /// This method returns null if the specified tds raw data record is not a valid GpsPointRecord
    /// </para>
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public static GpsPointRecord Parse(string value)
    {
      if (string.IsNullOrEmpty(value))
      {
        return null;
      }

      Dictionary<string, string> fieldHeaderCodeLookUp = Conversion.GetFieldHeaders(value);
      if (fieldHeaderCodeLookUp == null)
      {
        return null;
      }

      // There is no constructor here, so PointType keeps the enum's zero value when its field is
      // absent or rejected.
      GpsPointRecord record = new GpsPointRecord();

      // record.PointName
      string pointName;
      if (fieldHeaderCodeLookUp.TryGetValue(TdsFieldHeaderCodes.PointName, out pointName))
      {
        record.PointName = pointName;
      }

      // record.PointType
      string pointTypeValue;
      if (fieldHeaderCodeLookUp.TryGetValue(TdsFieldHeaderCodes.GpsPointType, out pointTypeValue))
      {
        int pointTypeNumeric;
        // An unparsable number is ignored rather than failing the whole record.
        if (int.TryParse(pointTypeValue, NumberStyles.Any, CultureInfo.InvariantCulture, out pointTypeNumeric))
        {
          // Enum.IsDefined rejects numbers with no matching GpsPointType member, so PointType
          // never holds an undefined value; for example, a code outside the defined members leaves
          // PointType at its default.
          if (Enum.IsDefined(typeof(GpsPointType), pointTypeNumeric))
          {
            record.PointType = (GpsPointType)pointTypeNumeric;
          }
        }
      }

      return record;
    }
  }
}
