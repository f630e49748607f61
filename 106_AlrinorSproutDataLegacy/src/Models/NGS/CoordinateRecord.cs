/*
 * Holds one coordinate line of the .CRD output: the station's serial number and four-character
 * name, the frame designator, the Cartesian coordinates and their sigmas. ToString joins them into
 * one line that starts with "C". The setters for designator, name and serial number throw
 * NotSupportedException on bad input. Unset strings print as empty text in ToString. Coordinates
 * and sigmas are unchecked doubles, scaled only when printed.
 */
using System;

namespace Alrinor.Sprout.Data.Legacy.Models.NGS
{
  /// <summary>
  /// This record is in .CRD format support version 3.1 and following versions.
  /// This record defines the precise 3-dimensional coordinates of the adjusted station, the a-posteriori standard error of coordinates, station name, serial number and the coordinate system used.
  /// </summary>
  internal sealed class CoordinateRecord
  {
    #region Fields

    private string coordinateFrameDesignator = null;

    private string shortStationName = null;

    private int stationSerialNumber = 0;

    private double coordinateX;

    private double coordinateY;

    private double coordinateZ;

    /// <summary>
    /// Stays a space unless set, so the usage column prints blank by default.
    /// </summary>
    private char recordUsageCode = ' ';

    private double sigmaX;

    private double sigmaY;

    private double sigmaZ;

    #endregion

    #region Properties
#region Swiss Army Knife Generated Code

    /// <summary>
    /// Each separator is a single space character.
    /// </summary>
    private static string Blank => " ";

    /// <summary>
    /// Padding of 165 spaces appended after the last sigma; a new string is built on each access.
    /// </summary>
    private static string Reserved => new string( ' ', 165 );

#endregion
    public string CoordinateFrameDesignator
    {
      get => this.coordinateFrameDesignator;
      set
      {
        if (String.IsNullOrEmpty( value ))
        {
          throw new NotSupportedException( "Invalid CoordinateFrameDesignator: CoordinateFrameDesignator: " + value + " is missed." );
        }

        // Values longer than five characters are cut, e.g. "ABCDEFG" becomes "ABCDE". Shorter
        // values are kept unpadded.
        this.coordinateFrameDesignator = value.Length < 5 ? value : value.Substring( 0, 5 );
      }
    }

    public double CoordinateX
    {
      get => this.coordinateX;
      set => this.coordinateX = value;
    }

    public double CoordinateY
    {
      get => this.coordinateY;
      set => this.coordinateY = value;
    }

    public double CoordinateZ
    {
      get => this.coordinateZ;
      set => this.coordinateZ = value;
    }

    public string Identifier { get => "C"; }

    public char RecordUsageCode
    {
      get => this.recordUsageCode;
      set => this.recordUsageCode = value;
    }

    public string ShortStationName
    {
      get => this.shortStationName;
      set
      {
        if (String.IsNullOrEmpty( value ))
        {
          throw new NotSupportedException( "Invalid ShortStationName: ShortStationName: " + value + " is missed." );
        }

        // Only exactly four characters pass; "ABC" and "ABCDE" both throw.
        if (value.Length != 4)
        {
          throw new NotSupportedException( "Invalid ShortStationName: ShortStationName: " + value + " is missed." );
        }

        this.shortStationName = value;
      }
    }

    public double SigmaX
    {
      get => this.sigmaX;
      set => this.sigmaX = value;
    }

    public double SigmaY
    {
      get => this.sigmaY;
      set => this.sigmaY = value;
    }

    public double SigmaZ
    {
      get => this.sigmaZ;
      set => this.sigmaZ = value;
    }
    public int StationSerialNumber
    {
      get => this.stationSerialNumber;
      set
      {
        if ((value < 0))
        {
          throw new NotSupportedException( String.Format( "Invalid StationSerialNumber: StationSerialNumber: {0} is smaller than 0.", value ) );
        }
        // Together with the check above, this limits the value to 0 through 9999, at most four
        // digits.
        if (value > 9999)
        {
          throw new NotSupportedException( String.Format( "Invalid StationSerialNumber: StationSerialNumber: {0} is smaller than 0.", value ) );
        }

        this.stationSerialNumber = value;
      }
    }

    #endregion

    #region Methods

    public override string ToString()
    {
      // Invariant culture keeps '.' as the decimal mark. Coordinates are scaled by 10000 and
      // sigmas by 100: X = 2.5 prints 25000, SigmaX = 0.5 prints 50. Fields are not padded, so
      // line length varies with the values. The doubled Blank leaves two spaces before the serial
      // number.
      return FormattableString.Invariant( $"{Identifier}{Blank}{RecordUsageCode}{Blank}{Blank}{StationSerialNumber}{Blank}{ShortStationName}{Blank}{CoordinateFrameDesignator}{Blank}{CoordinateX * 10000}{Blank}{CoordinateY * 10000}{Blank}{CoordinateZ * 10000}{Blank}{SigmaX * 100}{Blank}{SigmaY * 100}{Blank}{SigmaZ * 100}{Reserved}" );
    }
    #endregion
  }
}
