namespace Alrinor.Sprout.Windows.Controls
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;

    /// <summary>
    /// Content for a help button: a header, an image and up to three text lines. Each line is
    /// Hidden until its text is first set, so unset lines still keep their layout space.
    /// </summary>
    public class HelpButtonContentPresenter : ContentControl
    {
        #region Constants

        /// <summary>Identifies the <see cref="Header"/> dependency property.</summary>
        public static readonly DependencyProperty HeaderProperty = DependencyProperty.Register(
            nameof(HelpButtonContentPresenter.Header),
            typeof(string),
            typeof(HelpButtonContentPresenter),
            new PropertyMetadata(
                null));

        /// <summary>Identifies the <see cref="ImageSource"/> dependency property.</summary>
        public static readonly DependencyProperty ImageSourceProperty = DependencyProperty.Register(
            nameof(HelpButtonContentPresenter.ImageSource),
            typeof(ImageSource),
            typeof(HelpButtonContentPresenter),
            new PropertyMetadata(
                null));

        /// <summary>Identifies the <see cref="HelpButtonContentPresenter.Line1"/> dependency property.</summary>
        public static readonly DependencyProperty Line1Property = DependencyProperty.Register(
            nameof(HelpButtonContentPresenter.Line1),
            typeof(string),
            typeof(HelpButtonContentPresenter),
            new PropertyMetadata(
                null,
                HelpButtonContentPresenter.OnLine1PropertyChanged));

        /// <summary>Identifies the <see cref="Line1Visibility"/> dependency property.</summary>
        public static readonly DependencyProperty Line1VisibilityProperty = DependencyProperty.Register(
            nameof(HelpButtonContentPresenter.Line1Visibility),
            typeof(Visibility),
            typeof(HelpButtonContentPresenter),
            new PropertyMetadata(Visibility.Hidden));

        /// <summary>Identifies the <see cref="Line2"/> dependency property.</summary>
        public static readonly DependencyProperty Line2Property = DependencyProperty.Register(
            nameof(HelpButtonContentPresenter.Line2),
            typeof(string),
            typeof(HelpButtonContentPresenter),
            new PropertyMetadata(
                null,
                HelpButtonContentPresenter.OnLine2PropertyChanged));

        /// <summary>Identifies the <see cref="Line2Visibility"/> dependency property.</summary>
        public static readonly DependencyProperty Line2VisibilityProperty = DependencyProperty.Register(
            nameof(HelpButtonContentPresenter.Line2Visibility),
            typeof(Visibility),
            typeof(HelpButtonContentPresenter),
            new PropertyMetadata(Visibility.Hidden));

        /// <summary>Identifies the <see cref="Line3"/> dependency property.</summary>
        public static readonly DependencyProperty Line3Property = DependencyProperty.Register(
            nameof(HelpButtonContentPresenter.Line3),
            typeof(string),
            typeof(HelpButtonContentPresenter),
            new PropertyMetadata(
                null,
                HelpButtonContentPresenter.OnLine3PropertyChanged));

        /// <summary>Identifies the <see cref="Line3Visibility"/> dependency property.</summary>
        public static readonly DependencyProperty Line3VisibilityProperty = DependencyProperty.Register(
            nameof(HelpButtonContentPresenter.Line3Visibility),
            typeof(Visibility),
            typeof(HelpButtonContentPresenter),
            new PropertyMetadata(Visibility.Hidden));

        #endregion

        #region Constructors and Destructors

        /// <summary>
        ///     Initializes static members of the <see cref="HelpButtonContentPresenter"/> class.
        /// </summary>
        static HelpButtonContentPresenter()
        {
            // Overrides the default style used by this control type with the global style.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
                typeof(HelpButtonContentPresenter),
                new FrameworkPropertyMetadata(typeof(HelpButtonContentPresenter)));
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Header text for the help button. It is null by default.
        /// </summary>
        public string Header
        {
            get
            {
                // Uses the unqualified property field, which resolves to this class's own
                // HeaderProperty.
                return (string)this.GetValue(HeaderProperty);
            }

            set
            {
                this.SetValue(HeaderProperty, value);
            }
        }

        /// <summary>
        /// Image shown on the help button. It is null by default.
        /// </summary>
        public ImageSource ImageSource
        {
            get
            {
                // Casts the stored value to ImageSource; the default is null.
                return (ImageSource)this.GetValue(ImageSourceProperty);
            }

            set
            {
                this.SetValue(ImageSourceProperty, value);
            }
        }

        /// <summary>
        ///     Gets or sets the first line <see cref="Line1"/> of this
        ///     <see cref="HelpButtonContentPresenter"/> .
        /// </summary>
        public string Line1
        {
            // Returns null until a value is set.
            get
            {
                return (string)this.GetValue(HelpButtonContentPresenter.Line1Property);
            }

            // Setting a different value runs OnLine1PropertyChanged, which makes Line1 visible.
            set
            {
                this.SetValue(HelpButtonContentPresenter.Line1Property, value);
            }
        }

        /// <summary>
        ///     Gets or sets a value that controls the visibility of the first line.
        /// </summary>
        public Visibility Line1Visibility
        {
            // Hidden by default. The change callback sets it to Visible.
            get
            {
                return (Visibility)this.GetValue(HelpButtonContentPresenter.Line1VisibilityProperty);
            }

            // A value set here is overwritten with Visible the next time Line1 changes.
            set
            {
                this.SetValue(HelpButtonContentPresenter.Line1VisibilityProperty, value);
            }
        }

        /// <summary>
        ///     Gets or sets the second line <see cref="Line2"/> of this
        ///     <see cref="HelpButtonContentPresenter"/> .
        /// </summary>
        public string Line2
        {
            // Returns null until a value is set.
            get
            {
                return (string)this.GetValue(HelpButtonContentPresenter.Line2Property);
            }

            // Setting a different value runs OnLine2PropertyChanged, which makes Line2 visible.
            set
            {
                this.SetValue(HelpButtonContentPresenter.Line2Property, value);
            }
        }

        /// <summary>
        ///     Gets or sets a value that controls the visibility of the second line.
        /// </summary>
        public Visibility Line2Visibility
        {
            // Hidden by default. The change callback sets it to Visible.
            get
            {
                return (Visibility)this.GetValue(HelpButtonContentPresenter.Line2VisibilityProperty);
            }

            // A value set here is overwritten with Visible the next time Line2 changes.
            set
            {
                this.SetValue(HelpButtonContentPresenter.Line2VisibilityProperty, value);
            }
        }

        /// <summary>
        ///     Gets or sets the third line <see cref="Line3"/> of this
        ///     <see cref="HelpButtonContentPresenter"/> .
        /// </summary>
        public string Line3
        {
            // Returns null until a value is set.
            get
            {
                return (string)this.GetValue(HelpButtonContentPresenter.Line3Property);
            }

            // Setting a different value runs OnLine3PropertyChanged, which makes Line3 visible.
            set
            {
                this.SetValue(HelpButtonContentPresenter.Line3Property, value);
            }
        }

        /// <summary>
        ///     Gets or sets a value that controls the visibility of the third line.
        /// </summary>
        public Visibility Line3Visibility
        {
            // Hidden by default. The change callback sets it to Visible.
            get
            {
                return (Visibility)this.GetValue(HelpButtonContentPresenter.Line3VisibilityProperty);
            }

            // A value set here is overwritten with Visible the next time Line3 changes.
            set
            {
                this.SetValue(HelpButtonContentPresenter.Line3VisibilityProperty, value);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        ///     Invoked when the <see cref="Line1Property"/> is changed.
        /// </summary>
        /// <param name="d">
        ///     The <see cref="DependencyObject"/> on which the property has changed value.
        /// </param>
        /// <param name="e">
        ///     Event data that is issued by any event that tracks changes to the effective value of
        ///     any <see cref="DependencyProperty"/> .
        /// </param>
        private static void OnLine1PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // A direct cast, so registering this callback on any other owner type throws
            // InvalidCastException.
            var obj = (HelpButtonContentPresenter)d;
            // Sets Visible on every change of Line1, whatever the new value, including null or
            // empty. WPF skips the callback when the same value is set again.
            obj.Line1Visibility = Visibility.Visible;
        }

        /// <summary>
        ///     Invoked when the <see cref="Line2Property"/> is changed.
        /// </summary>
        /// <param name="d">
        ///     The <see cref="DependencyObject"/> on which the property has changed value.
        /// </param>
        /// <param name="e">
        ///     Event data that is issued by any event that tracks changes to the effective value of
        ///     any <see cref="DependencyProperty"/> .
        /// </param>
        private static void OnLine2PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // A direct cast, so registering this callback on any other owner type throws
            // InvalidCastException.
            var obj = (HelpButtonContentPresenter)d;
            // Sets Visible on every change of Line2, whatever the new value, including null or
            // empty.
            obj.Line2Visibility = Visibility.Visible;
        }

        /// <summary>
        ///     Invoked when the <see cref="Line3Property"/> is changed.
        /// </summary>
        /// <param name="d">
        ///     The <see cref="DependencyObject"/> on which the property has changed value.
        /// </param>
        /// <param name="e">
        ///     Event data that is issued by any event that tracks changes to the effective value of
        ///     any <see cref="DependencyProperty"/> .
        /// </param>
        private static void OnLine3PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // A direct cast, so registering this callback on any other owner type throws
            // InvalidCastException.
            var obj = (HelpButtonContentPresenter)d;
            // Sets Visible on every change of Line3, whatever the new value, including null or
            // empty.
            obj.Line3Visibility = Visibility.Visible;
        }

        #endregion
    }
}
