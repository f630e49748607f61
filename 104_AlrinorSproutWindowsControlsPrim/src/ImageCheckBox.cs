/*
 * A WPF check box subclass with three image slots, named for the plain, checked and indeterminate
 * states. They are registered as dependency properties that default to null. The class never
 * chooses among the images itself; its redirected default style key lets a style keyed on this
 * type pick one from the check state.
 */
using System.Windows;
using System.Windows.Media;

namespace Alrinor.Sprout.Windows.Controls.Primitives
{
    public class ImageCheckBox : System.Windows.Controls.CheckBox
    {
        public static readonly DependencyProperty ImageCheckedProperty;
        public static readonly DependencyProperty ImageIndeterminateProperty;
        public static readonly DependencyProperty ImageProperty;

        static ImageCheckBox()
        {
            // nameof keeps each registered name equal to its wrapper property, which XAML needs in
            // order to resolve the property.
            ImageCheckedProperty = DependencyProperty.Register(nameof(ImageChecked), typeof(ImageSource), typeof(ImageCheckBox), new PropertyMetadata(null));
            ImageIndeterminateProperty = DependencyProperty.Register(nameof(ImageIndeterminate), typeof(ImageSource), typeof(ImageCheckBox), new PropertyMetadata(null));
            ImageProperty = DependencyProperty.Register(nameof(Image), typeof(ImageSource), typeof(ImageCheckBox), new PropertyMetadata(null));

            // This runs after the registrations here but before Button's, and either order works
            // because both happen once before the first instance.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ImageCheckBox), new FrameworkPropertyMetadata(typeof(ImageCheckBox)));
        }

        public ImageSource Image { get => (ImageSource)GetValue(ImageProperty); set => SetValue(ImageProperty, value); }

        public ImageSource ImageChecked
        {
            get => (ImageSource)GetValue(ImageCheckedProperty);
            set => SetValue(ImageCheckedProperty, value);
        }
        public ImageSource ImageIndeterminate
        {
            get => (ImageSource)GetValue(ImageIndeterminateProperty);
            set => SetValue(ImageIndeterminateProperty, value);
        }
    }
}
