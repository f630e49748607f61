using System.Windows.Media;
using Alrinor.Sprout.Dom.Features;

namespace Alrinor.Sprout.Interactivity.Overlay
{
    /// <summary>
    /// WPF brushes and pens in the colours of a layer's style, as new unfrozen objects the caller
    /// may change.
    /// </summary>
    internal static class LayerBrushes
    {
        public static Brush Fill(ILayer layer)
        {
            return new SolidColorBrush(ToWpf(layer.Style.ShadingColor));
        }

        public static Pen Stroke(ILayer layer)
        {
            return new Pen(new SolidColorBrush(ToWpf(layer.Style.StrokeColor)), layer.Style.StrokeThickness);
        }

        private static Color ToWpf(Alrinor.Sprout.Media.Color color)
        {
            return Color.FromArgb(color.A, color.R, color.G, color.B);
        }
    }
}
