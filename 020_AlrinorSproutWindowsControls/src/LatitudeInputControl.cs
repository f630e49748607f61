using System.Windows;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Windows.Controls
{
    /// <summary>
    /// The latitude input control
    /// </summary>
    public class LatitudeInputControl : LatLongInputBaseControl
    {
        /// <summary>
        /// Initializes the <see cref="LatitudeInputControl" /> class.
        /// </summary>
        static LatitudeInputControl()
        {
            // Points the default style key at this type so a style keyed by the latitude control
            // applies instead of the shared base style.
            DefaultStyleKeyProperty.OverrideMetadata(
                typeof(LatitudeInputControl),
                new FrameworkPropertyMetadata(typeof(LatitudeInputControl)));
        }
    }
}
