/*
 * Describes read-only shape fill and outline settings, covering shading color and pattern, stroke
 * color, pattern and thickness, and texture, all equatable.
 */
using System;
using System.Windows.Media;

namespace Alrinor.Sprout.Media.Contracts
{
  public interface IShapeStyle : IEquatable<IShapeStyle>
  {
    Color ShadingColor { get; }

    ShadingPattern ShadingPattern { get; }

    Color StrokeColor { get; }

    int StrokePattern { get; }

    int StrokeThickness { get; }

    object Texture { get; }
  }
}
