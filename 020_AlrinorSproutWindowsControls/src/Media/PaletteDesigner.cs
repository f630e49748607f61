namespace Alrinor.Sprout.Windows.Controls.Media
{
    #region using

    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq.Expressions;
    using System.Windows;
    using System.Windows.Controls;

    using Caliburn.Micro;

    using Alrinor.Sprout.Media;
    using Alrinor.Sprout.ComponentModel.ViewModels;
    using Alrinor.Sprout.Windows.Controls.Media.Utilities;

    #endregion

    /// <summary>
    /// Designer interface to compose a new palette.
    /// </summary>
    public partial class PaletteDesigner : INotifyPropertyChanged
    {
        #region Dependency properties

        /// <summary>
        /// Dependency property of <see cref="Palette"/>.
        /// </summary>
        public static readonly DependencyProperty PaletteProperty = DependencyProperty.Register("Palette", typeof(Palette), typeof(PaletteDesigner));

        /// <summary>
        /// Dependency property of <see cref="PaintMethod"/>.
        /// </summary>
        public static readonly DependencyProperty PaintMethodProperty = DependencyProperty.Register("PaintMethod", typeof(WheelPaintMethod), typeof(PaletteDesigner), new PropertyMetadata(WheelPaintMethod.Saturation));

        /// <summary>
        /// Dependency property of <see cref="SelectedColor"/>.
        /// </summary>
        public static readonly DependencyProperty SelectedColorProperty = DependencyProperty.Register("SelectedColor", typeof(Color), typeof(PaletteDesigner));

        /// <summary>
        /// Dependency property of <see cref="SelectedPaletteColor"/>.
        /// </summary>
        public static readonly DependencyProperty SelectedPaletteColorProperty = DependencyProperty.Register("SelectedPaletteColor", typeof(PaletteColor), typeof(PaletteDesigner));

        #endregion

        #region EnumViewModel view helper

        /// <summary>
        /// Stores the available color representation types.
        /// </summary>
        private readonly EnumViewModel colorRepresentations = new EnumViewModel(typeof(ColorRepresentationType));

        /// <summary>
        /// Occurs after the value of a property was changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        /// <summary>
        /// The palette which shall be edited.
        /// </summary>
        public Palette Palette

        {
            get
            {
                // The CLR wrappers of a dependency property should only call GetValue and
                // SetValue, because XAML bindings and styles read and write the property store
                // directly and skip these accessors.
                return (Palette)this.GetValue(PaletteProperty);
            }

            set
            {
                // Any extra logic placed here would not run when the value arrives through a
                // binding.
                this.SetValue(PaletteProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the paint method used by the color picker.
        /// </summary>
        public WheelPaintMethod PaintMethod
        {
            get
            {
                // Returns WheelPaintMethod.Saturation until set, as given by the registration
                // metadata.
                return (WheelPaintMethod)this.GetValue(PaintMethodProperty);
            }

            set
            {
                this.SetValue(PaintMethodProperty, value);
            }
        }

        /// <summary>
        /// The currently selected color.
        /// </summary>
        public Color SelectedColor
        {
            get
            {
                // The cast assumes the stored value is a Color. Registration without metadata
                // leaves the default of the Color type.
                return (Color)this.GetValue(SelectedColorProperty);
            }

            set
            {
                this.SetValue(SelectedColorProperty, value);
            }
        }

        /// <summary>
        /// The currently selected palette color.
        /// </summary>
        public PaletteColor SelectedPaletteColor
        {
            get
            {
                // Returns null until a palette color has been assigned, since PaletteColor is
                // registered without a default.
                return (PaletteColor)this.GetValue(SelectedPaletteColorProperty);
            }

            set
            {
                this.SetValue(SelectedPaletteColorProperty, value);
            }
        }

        /// <summary>
        /// Dependency property of <see cref="SelectorDiameter"/>.
        /// </summary>
        public static readonly DependencyProperty SelectorDiameterProperty = DependencyProperty.Register("SelectorDiameter", typeof(double), typeof(PaletteDesigner));

        /// <summary>
        /// Dependency property of <see cref="SelectedSelectorDiameter"/>.
        /// </summary>
        public static readonly DependencyProperty SelectedSelectorDiameterProperty = DependencyProperty.Register("SelectedSelectorDiameter", typeof(double), typeof(PaletteDesigner));

        /// <summary>
        /// The diameter of the color selector.
        /// </summary>
        public double SelectorDiameter
        {
            get
            {
                // Registered without metadata, so the value is 0 until set by XAML or code.
                return (double)this.GetValue(SelectorDiameterProperty);
            }

            set
            {
                this.SetValue(SelectorDiameterProperty, value);
            }
        }

        /// <summary>
        /// The diameter of the color selector.
        /// </summary>
        public double SelectedSelectorDiameter
        {
            get
            {
                // Also registered without a default, so the value is 0 until set.
                return (double)this.GetValue(SelectedSelectorDiameterProperty);
            }

            set
            {
                this.SetValue(SelectedSelectorDiameterProperty, value);
            }
        }

        /// <summary>
        /// Dependency property of <see cref="SelectorBorderBrush"/>.
        /// </summary>
        public static readonly DependencyProperty SelectorBorderBrushProperty = DependencyProperty.Register("SelectorBorderBrush", typeof(System.Windows.Media.Brush), typeof(PaletteDesigner));

        /// <summary>
        /// The brush used to draw the border of the selector.
        /// </summary>
        public System.Windows.Media.Brush SelectorBorderBrush
        {
            get
            {
                // Null until a brush is assigned.
                return (System.Windows.Media.Brush)this.GetValue(SelectorBorderBrushProperty);
            }

            set
            {
                this.SetValue(SelectorBorderBrushProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the color representation which shall be used to display the currently selected color.
        /// </summary>
        public ColorRepresentationType SelectedColorRepresentation
        {
            get
            {
                return this.selectedColorRepresentation;
            }

            set
            {
                // The notification is raised on every assignment, even when the value is
                // unchanged.
                this.selectedColorRepresentation = value;
                // IsRgbMode and IsHsbMode are derived from it on each read, so they are
                // announced as well.
                this.NotifyOfPropertyChange(() => this.SelectedColorRepresentation);
                this.NotifyOfPropertyChange(() => this.IsRgbMode);
                this.NotifyOfPropertyChange(() => this.IsHsbMode);
            }
        }
        /// <summary>
        /// The selected color representation type.
        /// </summary>
        private ColorRepresentationType selectedColorRepresentation;
        
        /// <summary>
        /// The list of available color representation types.
        /// </summary>
        public IList<EnumValue> ColorRepresentations
        {
            get
            {
                // Exposes the values held by the EnumViewModel built from ColorRepresentationType
                // when the control is constructed.
                return this.colorRepresentations.EnumValues;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the current color representation is RGB.
        /// </summary>
        /// <returns>
        /// If the current color representation is RGB the return value is <c>true</c>.
        /// </returns>
        public bool IsRgbMode
        {
            get
            {
                // Exactly one of IsRgbMode and IsHsbMode is true only while the selection is Rgb
                // or Hsb.
                return ColorRepresentationType.Rgb == this.SelectedColorRepresentation;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the current color representation is HSB.
        /// </summary>
        /// <returns>
        /// If the current color representation is HSB the return value is <c>true</c>.
        /// </returns>
        public bool IsHsbMode
        {
            get
            {
                return ColorRepresentationType.Hsb == this.SelectedColorRepresentation;
            }
        }

        #endregion

        #region NotifyOfPropertyChange

        /// <summary>
        /// Notifies the subscribers that the value for a property was updated.
        /// </summary>
        /// <typeparam name="TProperty">The type of the property.</typeparam>
        /// <param name="propertyLambda">The property which has been changed.</param>
        private void NotifyOfPropertyChange<TProperty>(Expression<Func<TProperty>> propertyLambda)
        {
            // PropertyChanged starts with an empty delegate and so is never null here. The
            // property name comes from the lambda, so it follows renames.
            this.PropertyChanged(this, new PropertyChangedEventArgs(propertyLambda.GetMemberInfo().Name));
        }

        #endregion
    }
}
