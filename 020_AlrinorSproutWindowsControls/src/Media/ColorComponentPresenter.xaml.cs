using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Alrinor.Sprout.Windows.Controls.Media.Utilities;
using Alrinor.Sprout.Media;
using Color = Alrinor.Sprout.Media.Color;

namespace Alrinor.Sprout.Windows.Controls.Media
{
    /// <summary>
    /// A control for presenting the colors.
    /// </summary>
    public partial class ColorComponentPresenter : UserControl, IDisposable
    {
        /// <summary>
        /// Identifies the <see cref="PaletteColor"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty PaletteColorProperty = DependencyProperty.Register(
            "PaletteColor", typeof(PaletteColor), typeof(ColorComponentPresenter),
            new PropertyMetadata(PaletteColorChanged));

        /// <summary>
        /// Identifies the <see cref="Color"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ColorProperty =
            DependencyProperty.Register("Color", typeof(Color), typeof(ColorComponentPresenter),
                new PropertyMetadata(PaletteColorChanged));

        /// <summary>
        /// Identifies the <see cref="ColorComponentType"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ColorComponentTypeProperty =
            DependencyProperty.Register("ColorComponentType", typeof(ColorComponentType), typeof(ColorComponentPresenter),
                new PropertyMetadata(PaletteColorChanged));

        /// <summary>
        /// Identifies the <see cref="AmountBrush"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty AmountBrushProperty = 
            DependencyProperty.Register("AmountBrush", typeof(Brush), typeof(ColorComponentPresenter),
                new PropertyMetadata(PaletteColorChanged));

        /// <summary>
        /// Identifies the <see cref="ColorWheel"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ColorWheelProperty = DependencyProperty.Register(
            "ColorWheel", typeof(ColorWheel), typeof(ColorComponentPresenter),
            new PropertyMetadata(PaletteColorChanged));

        private bool updatingText;

        /// <summary>
        /// Creates a new instance of the <see cref="ColorComponentPresenter"/> class.
        /// </summary>
        public ColorComponentPresenter()
        {
            // This builds the tree from the XAML and wires the TextChanged, KeyDown, MouseWheel
            // and SizeChanged handlers named there. The named elements are null until it has run.
            InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the palette color.
        /// </summary>
        /// <remarks>
        /// This is an ambient property. Ambient properties are set at the top-level (window)
        /// and inherited implicitly by the nested controls. The on-screen appearance and behavior
        /// of a control is influenced by an ambient property, but are not logically children of
        /// the control. 
        /// </remarks>
        public PaletteColor PaletteColor
        {
            // WPF bindings, styles and animations call SetValue directly and skip this wrapper, so
            // any reaction to a change belongs in the property callback, not in these accessors.
            get { return (PaletteColor) GetValue(PaletteColorProperty); }
            set { SetValue(PaletteColorProperty, value); }
        }

        /// <summary>
        /// Gets or sets the color.
        /// </summary>
        public Color Color
        {
            get { return (Color) GetValue(ColorProperty); }
            set { SetValue(ColorProperty, value); }
        }

        /// <summary>
        /// Gets or sets the color component type.
        /// </summary>
        public ColorComponentType ColorComponentType
        {
            get { return (ColorComponentType) GetValue(ColorComponentTypeProperty); } 
            set { SetValue(ColorComponentTypeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the amount brush.
        /// </summary>
        public Brush AmountBrush
        {
            get { return (Brush) GetValue(AmountBrushProperty); }
            set { SetValue(AmountBrushProperty, value); }
        }

        /// <summary>
        /// Gets or sets the color wheel.
        /// </summary>
        public ColorWheel ColorWheel
        {
            get { return (ColorWheel) GetValue(ColorWheelProperty); }
            set { SetValue(ColorWheelProperty, value); }
        }

        /// <summary>
        /// The setter is private, so only this class can replace the bitmap. Other code in the
        /// assembly can only read it.
        /// </summary>
        internal WriteableBitmap Bitmap { get; private set; }

        /// <summary>
        /// Releases all resources used by the <see cref="ColorComponentPresenter"/>.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// All five dependency properties register this same callback, so a change to any one of
        /// them arrives here, and a single handler must cover every property.
        /// </summary>
        private static void PaletteColorChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
        }

        private static double Clamp(double current, double min, double max, double step, double delta)
        {
            return 0;
        }

        private void UpdateTextBox()
        {
        }

        private void OnTextBoxTextChanged(object sender, TextChangedEventArgs e)
        {
        }

        private void OnTextBoxKeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// This handler is attached to the outer grid. Because MouseWheel bubbles, turning the
        /// wheel over the label, the bar or the value box also reaches it.
        /// </summary>
        private void OnMouseWheel(object sender, MouseWheelEventArgs e)
        {
        }

        /// <summary>
        /// This handler is attached to the border that holds the gradient image, so it fires when
        /// that strip's size changes, not when the whole control's size does.
        /// </summary>
        private void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
        }
    }
}
