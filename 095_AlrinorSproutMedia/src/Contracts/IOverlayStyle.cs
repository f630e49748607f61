/*
 * Describes settable text overlay settings, namely brush color, font family and size, offsets and
 * right-to-left flag, and makes overlay styles equatable.
 */
using System;
using System.Windows.Media;

namespace Alrinor.Sprout.Media.Contracts
{
  public interface IOverlayStyle : IEquatable<IOverlayStyle>
  {
    Color BrushColor { get; set; }

    string FontFamily { get; set; }

    int FontSize { get; set; }

    double OffsetX { get; set; }

    double OffsetY { get; set; }

    bool RightToLeft { get; set; }
  }
}
