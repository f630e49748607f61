/*
 * A templated control that holds an image, a tooltip for that image, a text string and a stretch
 * mode. It has no drawing or layout logic of its own; the control template found through its
 * default style key binds to these properties and decides how the image and text appear.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Alrinor.Sprout.Windows.Controls
{
    public class ImageTextPresenter : Control
    {
        public static readonly DependencyProperty ImageProperty = DependencyProperty.Register("Image", typeof(ImageSource), typeof(ImageTextPresenter), new PropertyMetadata(null));
        public static readonly DependencyProperty ImageToolTipProperty = DependencyProperty.Register("ImageToolTip", typeof(string), typeof(ImageTextPresenter), new PropertyMetadata(null));
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(ImageTextPresenter), new PropertyMetadata(null));
        /// <summary>
        /// Stretch defaults to None, so the image keeps its natural pixel size unless a caller sets
        /// it. The image, tooltip and text default to null.
        /// </summary>
        public static readonly DependencyProperty StretchProperty = DependencyProperty.Register("Stretch", typeof(Stretch), typeof(ImageTextPresenter), new PropertyMetadata(Stretch.None));

        static ImageTextPresenter()
        {
            // Points the default style lookup at this type, so the theme style keyed by
            // ImageTextPresenter supplies the template instead of the base Control style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ImageTextPresenter), new FrameworkPropertyMetadata(typeof(ImageTextPresenter)));
        }

        public Stretch Stretch
        {
            get => (Stretch)GetValue(StretchProperty);
            set => SetValue(StretchProperty, value);
        }

        public ImageSource Image
        {
            get => (ImageSource)GetValue(ImageProperty);
            set => SetValue(ImageProperty, value);
        }

        public string ImageToolTip
        {
            get => (string)GetValue(ImageToolTipProperty);
            set => SetValue(ImageToolTipProperty, value);
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }
    }
}
