using System.Windows;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Windows.Controls
{
    /// <summary>
    /// The longitude input control
    /// </summary>
    public class LongitudeInputControl : LatLongInputBaseControl
    {
        /// <summary>
        /// Initializes the <see cref="LongitudeInputControl" /> class.
        /// </summary>
        static LongitudeInputControl()
        {
            // Points the default style key at this type so a style keyed by the longitude control
            // applies instead of the shared base style.
            DefaultStyleKeyProperty.OverrideMetadata(
                typeof(LongitudeInputControl),
                new FrameworkPropertyMetadata(typeof(LongitudeInputControl)));
        }
    }
}
