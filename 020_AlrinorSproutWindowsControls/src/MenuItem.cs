/*
 * Subclasses the Telerik RadMenuItem to get its own default style, and attaches a click handler
 * once its template is applied.
 */
using System.Windows;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.RibbonView;

namespace Alrinor.Sprout.Windows.Controls
{
    public class MenuItem : RadMenuItem
    {
        /// <summary>
        /// Initializes the <see cref="MenuItem"/> class.
        /// </summary>
        static MenuItem()
        {
            // Keys the default style to this type, so a theme style for MenuItem is looked up
            // instead of RadMenuItem's.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MenuItem), new FrameworkPropertyMetadata(typeof(MenuItem)));
        }

        /// <inheritdoc />
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            Click += MenuItem_Click;
        }

        private void MenuItem_Click(object sender, Telerik.Windows.RadRoutedEventArgs e)
        {
        }
    }
}
