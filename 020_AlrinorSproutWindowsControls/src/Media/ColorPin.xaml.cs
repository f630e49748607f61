namespace Alrinor.Sprout.Windows.Controls.Media
{
    using System.Windows;
    using System.Windows.Controls;

    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Used for defining the color distribution.
    /// </summary>
    public partial class ColorPin : UserControl
    {
        /// <summary>
        /// ColorProperty
        /// </summary>
        public static readonly DependencyProperty ColorProperty =
            DependencyProperty.Register("Color", typeof(Alrinor.Sprout.Media.Color), typeof(ColorPin), new PropertyMetadata(OnColorPropertyChanged));

        /// <summary>
        /// IsFixedProperty
        /// </summary>
        public static readonly DependencyProperty IsFixedProperty =
            DependencyProperty.Register("IsFixed", typeof(bool), typeof(ColorPin), null);

        /// <summary>
        /// MaxLeftProperty
        /// </summary>
        public static readonly DependencyProperty MaxLeftProperty =
            DependencyProperty.Register("MaxLeft", typeof(double), typeof(ColorPin), null);

        /// <summary>
        /// MaxRightProperty
        /// </summary>
        public static readonly DependencyProperty MaxRightProperty =
            DependencyProperty.Register("MaxRight", typeof(double), typeof(ColorPin), null);

        /// <summary>
        /// CurrentWidthProperty
        /// </summary>
        public static readonly DependencyProperty CurrentWidthProperty =
            DependencyProperty.Register("CurrentWidth", typeof(double), typeof(ColorPin), new PropertyMetadata(OnCurrentWidthPropertyChanged));

        /// <summary>
        /// Preset width
        /// </summary>
        private static readonly double presetWidth = 22;

        /// <summary>
        /// PresetWidth
        /// </summary>
        internal static double PresetWidth
        {
            // Fixed at 22 units; shown so other classes in this assembly can lay out pins with the
            // same width.
            get { return presetWidth; }
        }

        /// <summary>
        /// Initializes a new instance of the ColorPin class
        /// </summary>
        public ColorPin()
        {
            // Builds the pin parts, the main path with its indicator line and the secondary
            // rectangle, from the XAML.
            this.InitializeComponent();
        }

        /// <summary>
        /// Gets or sets Color
        /// </summary>
        public new Alrinor.Sprout.Media.Color Color
        {
            // This hides the inherited member of the same name, so code holding the pin as a
            // UserControl or Control reaches the inherited member, not this one.
            get { return (Alrinor.Sprout.Media.Color)this.GetValue(ColorProperty); }
            set { this.SetValue(ColorProperty, value); }
        }

        /// <summary>
        /// Gets or sets IsFixed
        /// </summary>
        public bool IsFixed
        {
            // Registered with no metadata, so it defaults to false and nothing in this class
            // reacts when it changes.
            get { return (bool)this.GetValue(IsFixedProperty); }
            set { this.SetValue(IsFixedProperty, value); }
        }

        /// <summary>
        /// Gets or sets MaxLeft
        /// </summary>
        public double MaxLeft
        {
            // With no metadata this defaults to 0, and nothing here checks it against MaxRight or
            // the pin position.
            get { return (double)this.GetValue(MaxLeftProperty); }
            set { this.SetValue(MaxLeftProperty, value); }
        }

        /// <summary>
        /// Gets or sets MaxRight
        /// </summary>
        public double MaxRight
        {
            // Also defaults to 0, so a pin whose limits are never set has a range from 0 to 0.
            get { return (double)this.GetValue(MaxRightProperty); }
            set { this.SetValue(MaxRightProperty, value); }
        }

        /// <summary>
        /// Gets or sets CurrentWidth
        /// </summary>
        public double CurrentWidth
        {
            // The change callback is empty, so setting a width has no visible effect on the pin
            // parts here; unlike PresetWidth it starts at 0.
            get { return (double)this.GetValue(CurrentWidthProperty); }
            set { this.SetValue(CurrentWidthProperty, value); }
        }

        /// <summary>
        /// OnColorPropertyChanged
        /// </summary>
        /// <param name="d">DependencyObject</param>
        /// <param name="e">e</param>
        private static void OnColorPropertyChanged(object d, DependencyPropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// OnCurrentWidthPropertyChanged
        /// </summary>
        /// <param name="d">DependencyObject</param>
        /// <param name="e">e</param>
        private static void OnCurrentWidthPropertyChanged(object d, DependencyPropertyChangedEventArgs e)
        {
        }
    }
}
