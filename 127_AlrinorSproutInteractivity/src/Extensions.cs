/*
 * Converts overlay and shape style contracts into WPF drawing values: solid brushes, a flow
 * direction and a typeface. Each method throws ArgumentNullException on a null style. The three
 * brush methods copy the style color's alpha, red, green and blue channels into a new
 * SolidColorBrush and freeze it before returning. Typeface falls back to the overlay label's
 * default font when no family name is given.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Media;

using Alrinor.Sprout.Media.Contracts;

namespace Alrinor.Sprout.Interactivity
{
    using MediaColor = Media.Color;

    /// <summary>
    /// Extensions to make it easier to convert our types to Wpf types.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal static class Extensions
    {
        public static System.Windows.Media.Brush Brush( this IOverlayStyle overlayStyle )
        {
            if ( overlayStyle == null )
            {
                throw new ArgumentNullException( "overlayStyle" );
            }

            MediaColor color = overlayStyle.BrushColor;
            // Channels are copied one by one, so a style color with A=128, R=255, G=0, B=0 gives a
            // half-transparent red brush.
            var brush = new SolidColorBrush( Color.FromArgb( color.A, color.R, color.G, color.B ) );
            // Freezing makes the brush read-only, so WPF can use it across threads and skip
            // tracking it for changes; callers must not try to modify it.
            brush.Freeze();
            return brush;
        }

        public static System.Windows.Media.Brush StrokeBrush( this IShapeStyle shapeStyle )
        {
            if ( shapeStyle == null )
            {
                throw new ArgumentNullException( "shapeStyle" );
            }

            MediaColor color = shapeStyle.StrokeColor;
            var brush = new SolidColorBrush( Color.FromArgb( color.A, color.R, color.G, color.B ) );
            brush.Freeze();
            return brush;
        }

        public static System.Windows.Media.Brush ShadingBrush( this IShapeStyle shapeStyle )
        {
            if ( shapeStyle == null )
            {
                throw new ArgumentNullException( "shapeStyle" );
            }

            MediaColor color = shapeStyle.ShadingColor;
            var brush = new SolidColorBrush( Color.FromArgb( color.A, color.R, color.G, color.B ) );
            brush.Freeze();
            return brush;
        }

        public static System.Windows.FlowDirection FlowDirection( this IOverlayStyle overlayStyle )
        {
            if ( overlayStyle == null )
            {
                throw new ArgumentNullException( "overlayStyle" );
            }

            // Any value other than RightToLeft maps to LeftToRight.
            return overlayStyle.RightToLeft
                ? System.Windows.FlowDirection.RightToLeft
                : System.Windows.FlowDirection.LeftToRight;
        }

        public static System.Windows.Media.Typeface Typeface( this IOverlayStyle overlayStyle )
        {
            if ( overlayStyle == null )
            {
                throw new ArgumentNullException( "overlayStyle" );
            }

            var fontFamily = (string) overlayStyle.FontFamily;
            // A null or empty family name means the style sets no font, so the shared default is
            // returned instead of building a Typeface.
            if ( string.IsNullOrEmpty( fontFamily ) )
            {
                return Overlay.OverlayLabel.DefaultFont;
            }

            return new Typeface( fontFamily );
        }
    }
}
