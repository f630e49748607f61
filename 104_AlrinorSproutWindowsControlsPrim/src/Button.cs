/*
 * A WPF button subclass with five extra dependency properties: corner radius, image, hover flag,
 * size and text. A style or template can read and set these values. The static constructor
 * registers all five once, before any instance exists, and points the default style lookup at this
 * type instead of the base button. The instance properties only forward to GetValue and SetValue,
 * so bindings and styles read and write the same stored values.
 */
namespace Alrinor.Sprout.Windows.Controls.Primitives
{
    using System.Windows;
    using System.Windows.Media;

    public class Button : System.Windows.Controls.Button
    {
        #region Public Fields
        public static readonly DependencyProperty CornerRadiusProperty;
        public static readonly DependencyProperty ImageProperty;
        public static readonly DependencyProperty IsHoverButtonProperty;
        public static readonly DependencyProperty SizeProperty;
        public static readonly DependencyProperty TextProperty;
        #endregion Public Fields
        #region Public Properties
        /// <summary>
        /// XAML bindings and styles call GetValue/SetValue directly and skip these wrappers, so
        /// logic added inside a getter or setter would not run for them.
        /// </summary>
        public CornerRadius CornerRadius { get { return (CornerRadius)GetValue(CornerRadiusProperty); } set { SetValue(CornerRadiusProperty, value); } }
        public ImageSource Image { get { return (ImageSource)GetValue(ImageProperty); } set { SetValue(ImageProperty, value); } }
        public bool IsHoverButton { get { return (bool)GetValue(IsHoverButtonProperty); } set { SetValue(IsHoverButtonProperty, value); } }
        public ButtonSize Size { get { return (ButtonSize)GetValue(SizeProperty); } set { SetValue(SizeProperty, value); } }
        public string Text { get { return (string)GetValue(TextProperty); } set { SetValue(TextProperty, value); } }
        #endregion Public Properties
        #region Public Constructors
        public Button()
            : base()
        {
        }
        /// <summary>
        /// The readonly property fields can only be assigned here; registering a second property
        /// with the same name on this owner type throws.
        /// </summary>
        static Button()
        {
            // Without this override WPF would keep looking up the base Button style, and no style
            // keyed on this class would apply.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(Button), new FrameworkPropertyMetadata(typeof(Button)));
            // A radius of 0 on every corner gives square corners unless a style or caller sets
            // one.
            CornerRadiusProperty = DependencyProperty.Register("CornerRadius", typeof(CornerRadius), typeof(Button), new PropertyMetadata(new CornerRadius(0)));
            IsHoverButtonProperty = DependencyProperty.Register("IsHoverButton", typeof(bool), typeof(Button), new PropertyMetadata(false));
            ImageProperty = DependencyProperty.Register("Image", typeof(ImageSource), typeof(Button), new PropertyMetadata(default(ImageSource)));
            SizeProperty = DependencyProperty.Register("Size", typeof(ButtonSize), typeof(Button), new PropertyMetadata(default(ButtonSize)));
            TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(Button), new PropertyMetadata(default(string)));
        }
        #endregion Public Constructors
    }
}
