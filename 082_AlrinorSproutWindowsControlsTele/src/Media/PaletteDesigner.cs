/*
 * Holds the settings for a palette-editing template as dependency properties. These include the
 * palette, the selected Sprout color and palette color, the wheel paint method (Saturation by
 * default) and the selector diameters and border brush. None of these properties has a change
 * callback, so the control only stores the values for template bindings. The ARGB/AHSB mode is a
 * plain field that raises PropertyChanged for the IsRgbMode and IsHsbMode flags.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Windows.Controls.Media.Utilities;
using Alrinor.Sprout.Windows.Controls.Telerik.Media.Utilities;
using WheelPaintMethod = Alrinor.Sprout.Windows.Controls.Telerik.Media.Utilities.WheelPaintMethod;

namespace Alrinor.Sprout.Windows.Controls.Telerik.Media
{
    /// <summary>
    /// Serves as its own view model, exposing both dependency properties and INotifyPropertyChanged
    /// members to its template.
    /// </summary>
    public class PaletteDesigner : Control, INotifyPropertyChanged
    {
        #region Static Fields

        /// <summary>
        /// Defaults to WheelPaintMethod.Saturation, the only property here with an explicit
        /// default.
        /// </summary>
        public static readonly DependencyProperty PaintMethodProperty =
            DependencyProperty.Register(
                nameof(PaintMethod),
                typeof(WheelPaintMethod),
                typeof(PaletteDesigner), new PropertyMetadata(WheelPaintMethod.Saturation));

        /// <summary>
        /// Registered without metadata, so it defaults to null and has no change callback.
        /// </summary>
        public static readonly DependencyProperty PaletteProperty =
            DependencyProperty.Register(
                nameof(Palette),
                typeof(Palette),
                typeof(PaletteDesigner));

        /// <summary>
        /// Holds a Sprout color, not a WPF one, and starts at that type's default value.
        /// </summary>
        public static readonly DependencyProperty SelectedColorProperty =
            DependencyProperty.Register(
                nameof(SelectedColor),
                typeof(Alrinor.Sprout.Media.Color),
                typeof(PaletteDesigner));

        /// <summary>
        /// Defaults to null until a palette color is assigned.
        /// </summary>
        public static readonly DependencyProperty SelectedPaletteColorProperty =
            DependencyProperty.Register(
                nameof(SelectedPaletteColor),
                typeof(PaletteColor),
                typeof(PaletteDesigner));

        /// <summary>
        /// Registered with a string literal rather than nameof, so renaming the property requires
        /// editing this string too; the default is 0.
        /// </summary>
        public static readonly DependencyProperty SelectedSelectorDiameterProperty =
            DependencyProperty.Register("SelectedSelectorDiameter", typeof(double), typeof(PaletteDesigner));

        /// <summary>
        /// Defaults to null, so no selector border is drawn until a brush is set.
        /// </summary>
        public static readonly DependencyProperty SelectorBorderBrushProperty =
            DependencyProperty.Register(
                nameof(SelectorBorderBrush),
                typeof(Brush),
                typeof(PaletteDesigner));

        /// <summary>
        /// Also registered by literal name with a default of 0.
        /// </summary>
        public static readonly DependencyProperty SelectorDiameterProperty =
            DependencyProperty.Register("SelectorDiameter", typeof(double), typeof(PaletteDesigner));
        #endregion Static Fields

        #region Fields

        /// <summary>
        /// Lists the ColorRepresentationType values with Argb initially selected;
        /// ColorRepresentations reads its Values.
        /// </summary>
        private readonly EnumViewModel colorRepresentationViewModel =
            new EnumViewModel(
                typeof(ColorRepresentationType),
                ColorRepresentationType.Argb);

        /// <summary>
        /// Starts at the enum default until SelectedColorRepresentation is set.
        /// </summary>
        private ColorRepresentationType selectedColorRepresentation;

        #endregion Fields

        #region Constructors  and Destructors

        /// <summary>
        /// Makes the theme style keyed by this type supply the template.
        /// </summary>
        static PaletteDesigner()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
                typeof(PaletteDesigner),
                new FrameworkPropertyMetadata(typeof(PaletteDesigner)));
        }

        #endregion Constructors  and Destructors

        #region Public  Events

        /// <summary>
        /// The empty initial handler keeps the event non-null, so RaisePropertyChangedEvent invokes
        /// it without a check.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = (sender, e) =>
        {
        };

        #endregion Public  Events

        #region Public  Properties

        /// <summary>
        /// Builds a new list from the view model on each read.
        /// </summary>
        public IList<EnumValue> ColorRepresentations =>
            this.colorRepresentationViewModel.Values.ToList();

        public bool IsHsbMode => this.selectedColorRepresentation == ColorRepresentationType.Ahsb;

        public bool IsRgbMode => this.selectedColorRepresentation == ColorRepresentationType.Argb;

        public WheelPaintMethod PaintMethod
        {
            get => (WheelPaintMethod)this.GetValue(PaintMethodProperty);
            set => this.SetValue(PaintMethodProperty, value);
        }

        public Palette Palette
        {
            get => (Palette)this.GetValue(PaletteProperty);
            set => this.SetValue(PaletteProperty, value);
        }

        public Alrinor.Sprout.Media.Color SelectedColor
        {
            get => (Alrinor.Sprout.Media.Color)this.GetValue(SelectedColorProperty);
            set => this.SetValue(SelectedColorProperty, value);
        }

        /// <summary>
        /// Each assignment raises both mode flags, even when the value has not changed.
        /// </summary>
        public ColorRepresentationType SelectedColorRepresentation
        {
            get { return this.selectedColorRepresentation; }

            set
            {
                this.selectedColorRepresentation = value;
                this.RaisePropertyChangedEvent(nameof(this.IsRgbMode));
                this.RaisePropertyChangedEvent(nameof(this.IsHsbMode));
            }
        }

        public PaletteColor SelectedPaletteColor
        {
            get => (PaletteColor)this.GetValue(SelectedPaletteColorProperty);
            set => this.SetValue(SelectedPaletteColorProperty, value);
        }

        public double SelectedSelectorDiameter
        {
            get => (double)this.GetValue(SelectedSelectorDiameterProperty);
            set => this.SetValue(SelectedSelectorDiameterProperty, value);
        }

        public Brush SelectorBorderBrush
        {
            get => (Brush)this.GetValue(SelectorBorderBrushProperty);
            set => this.SetValue(SelectorBorderBrushProperty, value);
        }

        public double SelectorDiameter
        {
            get => (double)this.GetValue(SelectorDiameterProperty);
            set => this.SetValue(SelectorDiameterProperty, value);
        }

        #endregion Public  Properties

        #region Methods

        /// <summary>
        /// Rejects a null or empty name with ArgumentNullException before raising PropertyChanged.
        /// </summary>
        private void RaisePropertyChangedEvent(string propertyName)
        {
            if (string.IsNullOrEmpty(propertyName))
            {
                throw new System.ArgumentNullException(nameof(propertyName));
            }

            this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion Methods
    }
}
