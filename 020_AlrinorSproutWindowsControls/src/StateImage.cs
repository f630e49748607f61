/*
 * A content control that holds a checked image, an unchecked image and a three-state checked flag
 * as dependency properties so they can be styled and bound; the shown code only stores these
 * values, and what is displayed comes from the default style the static constructor registers.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Alrinor.Sprout.Windows.Controls
{
    public class StateImage : ContentControl
    {
        public static readonly DependencyProperty CheckedImageSourceProperty = DependencyProperty.Register("CheckedImageSource", typeof(ImageSource), typeof(StateImage), new PropertyMetadata(null));

        public static readonly DependencyProperty UncheckedImageSourceProperty = DependencyProperty.Register("UncheckedImageSource", typeof(ImageSource), typeof(StateImage), new PropertyMetadata(null));

        /// <summary>
        /// Defaults to null, the indeterminate state, not false.
        /// </summary>
        public static readonly DependencyProperty IsCheckedProperty = DependencyProperty.Register("IsChecked", typeof(bool?), typeof(StateImage), new PropertyMetadata(null));

        public ImageSource CheckedImageSource
        {
            get
            {
                return (ImageSource)GetValue(CheckedImageSourceProperty);
            }
            set
            {
                SetValue(CheckedImageSourceProperty, value);
            }
        }

        public ImageSource UncheckedImageSource
        {
            get
            {
                return (ImageSource)GetValue(UncheckedImageSourceProperty);
            }
            set
            {
                SetValue(UncheckedImageSourceProperty, value);
            }
        }

        public bool? IsChecked
        {
            get
            {
                return (bool?)GetValue(IsCheckedProperty);
            }
            set
            {
                // Skips SetValue when the value is unchanged; bindings, styles and XAML set the
                // property directly and bypass this wrapper.
                if (value != IsChecked)
                {
                    SetValue(IsCheckedProperty, value);
                }
            }
        }

        static StateImage()
        {
            // Makes WPF look up the theme style keyed on StateImage instead of using
            // ContentControl's.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(StateImage), new FrameworkPropertyMetadata(typeof(StateImage)));
        }
    }
}
