#pragma warning disable 1591

namespace Alrinor.Sprout.Windows.Controls.Media
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// ColorPickerPlus
    /// </summary>
    public partial class ColorPickerPlus : UserControl
    {
        /// <summary>
        /// SelectedColorProperty
        /// </summary>
        public static readonly DependencyProperty SelectedColorProperty =
            DependencyProperty.Register("SelectedColor", typeof(Color), typeof(ColorPickerPlus), new PropertyMetadata(OnSelectedColorPropertyChanged));

        /// <summary>
        /// IsOpenProperty
        /// </summary>
        public static readonly DependencyProperty IsOpenProperty =
            DependencyProperty.Register("IsOpen", typeof(bool), typeof(ColorPickerPlus), new PropertyMetadata(OnIsOpenPropertyChanged));

        /// <summary>
        /// ColorSelector
        /// </summary>
        private ColorSelector colorSelector;

        /// <summary>
        /// Initializes a new instance of the ColorPickerPlus class.
        /// </summary>
        public ColorPickerPlus()
        {
            // Builds the named parts from the XAML; Main must exist before the drop-down content
            // is set below.
            InitializeComponent();

            this.colorSelector = new ColorSelector();
            this.colorSelector.Margin = new Thickness(4);
            // The selector fills the drop-down body; nothing here links it to SelectedColor, so
            // picking a color in it leaves the property unchanged.
            this.Main.DropDownContent = this.colorSelector;

            // System Color
            var colorPicker = new TemplateColorPicker();
            // The negative side margins widen the template colors 6 units past each edge of the
            // extra content area.
            colorPicker.Margin = new Thickness(-6, 4, -6, -2);
            this.Main.AdditionalContent = colorPicker;
        }

        /// <summary>
        /// Gets or sets SelectedColor
        /// </summary>
        public Color SelectedColor
        {
            // Until set, this returns the default Color value, all channels zero.
            get { return (Color)this.GetValue(SelectedColorProperty); }
            set { this.SetValue(SelectedColorProperty, value); }
        }

        /// <summary>
        /// Gets or sets IsOpen
        /// </summary>
        public bool IsOpen
        {
            // The change callback is empty, so setting IsOpen neither opens nor closes the
            // drop-down.
            get { return (bool)this.GetValue(IsOpenProperty); }
            set { this.SetValue(IsOpenProperty, value); }
        }

        /// <summary>
        /// OnSelectedColorPropertyChanged
        /// </summary>
        /// <param name="d">DependencyObject</param>
        /// <param name="e">e</param>
        private static void OnSelectedColorPropertyChanged(object d, DependencyPropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// OnIsOpenPropertyChanged
        /// </summary>
        /// <param name="d">DependencyObject</param>
        /// <param name="e">e</param>
        private static void OnIsOpenPropertyChanged(object d, DependencyPropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// OnConfirm
        /// </summary>
        private void OnConfirm()
        {
        }
    }
}
#pragma warning restore 1591
