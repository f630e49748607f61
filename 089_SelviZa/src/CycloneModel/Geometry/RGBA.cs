using System;

namespace SelviZa.CycloneModel.Geometry
{

  /// <summary>
  /// Four Byte Colour Struct.
  /// </summary>
  public struct RGBA
  {
    #region Public Fields
    /// <summary>
    /// predefined colors
    /// </summary>
    public static RGBA Black = new RGBA(0, 0, 0);
    /// <summary>
    /// These fields are public static but not readonly, so any caller can overwrite a predefined
    /// colour for the whole process.
    /// </summary>
    public static RGBA Red = new RGBA(255, 0, 0);
    public static RGBA Green = new RGBA(0, 255, 0);
    public static RGBA Yellow = new RGBA(255, 255, 0);
    public static RGBA Blue = new RGBA(0, 0, 255);
    public static RGBA Magenta = new RGBA(255, 0, 255);
    public static RGBA Cyan = new RGBA(0, 255, 255);
    public static RGBA White = new RGBA(255, 255, 255);
    #endregion

    #region Public Members

    /// <summary>
    /// Constructs a colour from the three primary colours;
    /// Alpha will be set to zero.
    /// </summary>
    /// <param name="red">Red to set.</param>
    /// <param name="green">Green to set.</param>
    /// <param name="blue">Blue to set.</param>
    public RGBA(int red, int green, int blue) {
      // The casts keep only the low eight bits, so 256 becomes 0 and -1 becomes 255, without any
      // range check.
      r = (byte) red;
      g = (byte) green;
      b = (byte) blue;
      a = 0;
    }

    /// <summary>
    /// Constructs a colour from the three primary colours and a separate value.
    /// </summary>
    /// <param name="R">Red to set.</param>
    /// <param name="G">Green to set.</param>
    /// <param name="B">Blue to set.</param>
    /// <param name="A">Value of Alpha.</param>
    public RGBA(byte R, byte G, byte B, byte A) {
      r = R;
      g = G;
      b = B;
      a = A;
    }

    /// <summary>
    /// Constructs a colour from a byte array of RGB values
    /// beginning at offset.
    /// </summary>
    /// <param name="rgbArray">RGB array.</param>
    /// <param name="offset">Offset into the array.</param>
    public RGBA(byte[] rgbArray, int offset) {
      // Reads exactly three bytes; offset must leave at least three bytes before the end of the
      // array or indexing throws.
      r = rgbArray[offset];
      g = rgbArray[offset + 1];
      b = rgbArray[offset + 2];
      a = 0;
    }

    /// <summary>
    /// Constructs a colour from an integer.
    /// </summary>
    /// <param name="color">Colour to set.</param>
    public RGBA(int color) {
      // Byte order is red in the lowest byte up to alpha in the highest, matching AsInt32, so
      // AsInt32 of a colour built here returns the same integer.
      r = (byte) (color & 0x000000ff);
      color >>= 8;
      g = (byte) (color & 0x000000ff);
      color >>= 8;
      b = (byte) (color & 0x000000ff);
      color >>= 8;
      a = (byte) (color & 0x000000ff);
    }

    /// <summary>
    /// Returns integer representation of Colour including 
    /// Alpha.
    /// </summary>
    /// <returns>This colour as integer, including
    /// Alpha.</returns>
    public int AsInt32() {
      // Alpha ends up in the top byte, so an alpha of 128 or more gives a negative int; for
      // example a=255, r=g=b=0 yields -16777216.
      int retColor = a;
      retColor <<= 8;
      retColor += b;
      retColor <<= 8;
      retColor += g;
      retColor <<= 8;
      retColor += r;
      return retColor;
    }

    /// <summary>
    /// Creates a new RGBA struct from an RGB byte array.
    /// </summary>
    /// <param name="rgbArray">RGB array of bytes.</param>
    /// <param name="offset">Offset into the array.</param>
    /// <returns>RGBA colour from the RGB array.</returns>
    public static RGBA FromRGBArray(byte[] rgbArray, int offset) {
      // Unlike the byte-array constructor, this goes through the int overload, which gives the
      // same colour with alpha zero.
      return new RGBA(rgbArray[offset], rgbArray[offset + 1], rgbArray[offset + 2]);
    }

    /// <summary>
    /// Returns true if two colours are equivalent.
    /// </summary>
    /// <param name="a">Colour 1.</param>
    /// <param name="b">Colour 2.</param>
    /// <returns>True if equal.</returns>
    public static bool operator ==(RGBA a, RGBA b) {
      return (a.r == b.r) && (a.g == b.g) && (a.b == b.b) && (a.a == b.a);
    }

    /// <summary>
    /// Returns true if two colours are not equivalent.
    /// </summary>
    /// <param name="a">Colour 1.</param>
    /// <param name="b">Colour 2.</param>
    public static bool operator !=(RGBA a, RGBA b) {
      // Kept as the exact negation of == so both operators always agree.
      return ((a.r != b.r) || (a.g != b.g) || (a.b != b.b) || (a.a != b.a));
    }

    /// <summary>
    /// Red value.
    /// </summary>
    public byte r;
    /// <summary>
    /// Green value.
    /// </summary>
    public byte g;
    /// <summary>
    /// Blue value.
    /// </summary>
    public byte b;
    /// <summary>
    /// Alpha value (0 for no transparency, 255 full transparency).
    /// </summary>
    public byte a;
    #endregion
  }
}
