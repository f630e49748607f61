/*
 * Edits a color through a ColorWheel and a RadColorSelector taken from its template, and reports
 * the chosen color through the SelectedColor dependency property. Each SelectedColor change goes
 * through Refresh, which copies the channels into the Color property and the wheel. Apply commits
 * the wheel's selected palette color, and Cancel calls Close, which commits the RadColorSelector's
 * color. Both then raise ColorSelectorClosed. The constructor builds a Palette, and
 * OnPaletteChanged rewires the wheel's palette subscription. Expander and representation state
 * live in plain fields that announce changes through PropertyChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Windows.Controls.Telerik.Media.Utilities;
using Alrinor.Sprout.Windows.Controls.Media.Utilities;
using Telerik.Windows.Controls;
using color = Alrinor.Sprout.Media.Color;

namespace Alrinor.Sprout.Windows.Controls.Telerik.Media
{
    /// <summary>
    /// Acts as its own view model: template bindings read the dependency properties and the
    /// INotifyPropertyChanged members alike.
    /// </summary>
    public class ColorSelector : Control, INotifyPropertyChanged
    {
        #region Static Fields

        /// <summary>
        /// Defaults to true; the value is only stored here for the template to read.
        /// </summary>
        public static readonly DependencyProperty IsNoColorVisibleProperty =
            DependencyProperty.Register(nameof(IsNoColorVisible), typeof(bool), typeof(ColorSelector), new PropertyMetadata(true));

        /// <summary>
        /// Defaults to null; OnPaletteChanged re-subscribes the wheel whenever another palette
        /// instance is assigned.
        /// </summary>
        public static readonly DependencyProperty PaletteProperty =
            DependencyProperty.Register(
                nameof(Palette),
                typeof(Palette),
                typeof(ColorSelector),
                new PropertyMetadata(null, OnPaletteChanged));

        /// <summary>
        /// Every change runs OnColorChanged, which calls Refresh to update Color and the wheel.
        /// </summary>
        public static readonly DependencyProperty SelectedColorProperty =
            DependencyProperty.Register(nameof(SelectedColor), typeof(System.Windows.Media.Color), typeof(ColorSelector), new PropertyMetadata(OnColorChanged));

        #endregion Static Fields

        #region Fields

        /// <summary>
        /// Lists the ColorRepresentationType values with Argb as its initial choice;
        /// ColorRepresentations reads its Values.
        /// </summary>
        private readonly EnumViewModel colorRepresentationViewModel = new EnumViewModel(typeof(ColorRepresentationType), ColorRepresentationType.Argb);

        /// <summary>
        /// Channel copy of SelectedColor, written by Refresh and exposed through Color.
        /// </summary>
        private color color;

        private ColorWheel colorWheel;

        /// <summary>
        /// Backs IsExpanded and decides which resource string ExpanderHeader returns.
        /// </summary>
        private bool isExpanded;

        private RadColorSelector radColorSelector;

        /// <summary>
        /// Starts at the enum's default value until SelectedColorRepresentation is set; IsRgbMode
        /// and IsHsbMode are computed from it.
        /// </summary>
        private ColorRepresentationType selectedColorRepresentation;

        #endregion Fields

        #region Constructors  and Destructors

        static ColorSelector()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
                typeof(ColorSelector),
                new FrameworkPropertyMetadata(typeof(ColorSelector)));
        }

        public ColorSelector()
        {
            // At this point the color field still holds its default, so the palette is built from
            // that color. The template is not applied yet, so OnPaletteChanged finds no wheel and
            // only the value is stored.
            this.Palette = Palette.Create(new RYGBColorWheel(), this.Color, ColorSchemaType.Monochromatic, 1, 0.8, 1);
        }

        #endregion Constructors  and Destructors

        #region Public  Events

        /// <summary>
        /// The empty initial handler means the event is never null, so it can be invoked without a
        /// null check.
        /// </summary>
        public event EventHandler ColorSelectorClosed = (sender, args) =>
        {
        };

        /// <summary>
        /// Also starts with an empty handler, which lets RaisePropertyChangedEvent invoke it
        /// directly.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = (sender, e) =>
        {
        };

        #endregion Public  Events

        #region Public  Properties

        public color Color
        {
            get
            {
                return this.color;
            }

            set
            {
                // Skips the notification when Refresh writes a color equal to the current one.
                if (this.color == value)
                {
                    return;
                }

                this.color = value;
                this.RaisePropertyChangedEvent(nameof(this.Color));
            }
        }

        /// <summary>
        /// Builds a new list on each read.
        /// </summary>
        public IList<EnumValue> ColorRepresentations => this.colorRepresentationViewModel.Values.ToList();

        public string ExpanderHeader
        {
            get
            {
                return this.isExpanded
                    ? Properties.Resources.ColorPickerPlus_HideCustomColor
                    : Properties.Resources.ColorPickerPlus_ShowCustomColor;
            }
        }

        public bool IsExpanded
        {
            get
            {
                return this.isExpanded;
            }

            set
            {
                // There is no equality check, so each assignment raises IsExpanded and the
                // dependent ExpanderHeader.
                this.isExpanded = value;
                this.RaisePropertyChangedEvent(nameof(this.IsExpanded));
                this.RaisePropertyChangedEvent(nameof(this.ExpanderHeader));
            }
        }

        public bool IsHsbMode => this.selectedColorRepresentation == ColorRepresentationType.Ahsb;

        public bool IsNoColorVisible
        {
            get { return (bool)this.GetValue(IsNoColorVisibleProperty); }

            set { this.SetValue(IsNoColorVisibleProperty, value); }
        }

        public bool IsRgbMode => this.selectedColorRepresentation == ColorRepresentationType.Argb;

        public Palette Palette
        {
            get => (Palette)this.GetValue(PaletteProperty);
            set
            {
                if (value == null)
                {
                    // If the user tries to bind this value to a dependency property and the binding can't be resolved, the value willen be passed as ‘null’
                    // The Core interprets null as “needs referenced/ local defaulting” , and looks for the next possible value. In the end, it will end with the “default default”.
                    return;
                }

                this.SetValue(PaletteProperty, value);
            }
        }

        public System.Windows.Media.Color SelectedColor
        {
            get => (System.Windows.Media.Color)this.GetValue(SelectedColorProperty);
            set => this.SetValue(SelectedColorProperty, value);
        }

        public ColorRepresentationType SelectedColorRepresentation
        {
            get
            {
                return this.selectedColorRepresentation;
            }

            set
            {
                // Raises only the two derived mode flags; no notification is raised under the
                // SelectedColorRepresentation name itself.
                this.selectedColorRepresentation = value;
                this.RaisePropertyChangedEvent(nameof(this.IsRgbMode));
                this.RaisePropertyChangedEvent(nameof(this.IsHsbMode));
            }
        }
        #endregion Public  Properties

        #region Public  Methods and Operators

        /// <summary>
        /// Commits the RadColorSelector's current color as SelectedColor and raises
        /// ColorSelectorClosed; without that template part it does nothing, not even raise the
        /// event.
        /// </summary>
        public void Close()
        {
            if (this.radColorSelector != null)
            {
                this.SelectedColor = this.radColorSelector.SelectedColor;
                this.OnColorSelectorClosed();
            }
        }

        /// <summary>
        /// The direct casts throw if a part exists with the wrong type; a missing part yields null.
        /// The button handlers are attached to MouseLeftButtonDown.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            this.radColorSelector = (RadColorSelector)this.GetTemplateChild("PART_RadColorSelector");
            this.colorWheel = (ColorWheel)this.GetTemplateChild("PART_ColorWheel");

            var cancelButton = (FrameworkElement)this.GetTemplateChild("PART_Cancel");
            var applyButton = (FrameworkElement)this.GetTemplateChild("PART_Apply");

            if (cancelButton != null)
            {
                cancelButton.MouseLeftButtonDown += this.OnCancel;
            }

            if (applyButton != null)
            {
                applyButton.MouseLeftButtonDown += this.OnApply;
            }

            // The wheel subscribes to the palette and redraws here, because a palette set before
            // the template existed had no wheel to reach.
            if (this.Palette != null)
            {
                this.colorWheel.SubscribeToPalette();
                this.colorWheel.Refresh();
            }

            // Pushes the current SelectedColor into Color and the newly found wheel.
            this.Refresh();
        }
		#endregion Public  Methods and Operators

		#region Methods

		/// <summary>
		/// Virtual, so a derived selector can act on closing as well as raise the event.
		/// </summary>
		protected virtual void OnColorSelectorClosed()
		    => this.ColorSelectorClosed?.Invoke(this, EventArgs.Empty);

		/// <summary>
		/// Delegates all work to Refresh; the null-conditional call ignores senders that are not a
		/// ColorSelector.
		/// </summary>
		private static void OnColorChanged(DependencyObject source, DependencyPropertyChangedEventArgs e)
        {
            if (e.OldValue == e.NewValue)
            {
                return;
            }

            var selector = source as ColorSelector;

            selector?.Refresh();
        }

        /// <summary>
        /// Before the template is applied there is no wheel, so only the property value changes.
        /// Afterwards the wheel drops any palette subscription it holds, subscribes again and
        /// redraws.
        /// </summary>
        private static void OnPaletteChanged(DependencyObject source, DependencyPropertyChangedEventArgs e)
        {
            if (e.OldValue == e.NewValue)
            {
                return;
            }

            var selector = source as ColorSelector;

            if (selector == null)
            {
                return;
            }

            var oldPalette = selector.colorWheel?.Palette;
            if (oldPalette != null)
            {
                selector.colorWheel.UnsubscribeFromPalette();
            }

            if (selector.colorWheel != null)
            {
                selector.colorWheel.SubscribeToPalette();
                selector.colorWheel.Refresh();
            }
        }

        /// <summary>
        /// Converts the wheel's selected palette color with ToColor, stores it as SelectedColor,
        /// then raises ColorSelectorClosed; with no wheel nothing happens.
        /// </summary>
        private void OnApply(object sender, MouseButtonEventArgs e)
        {
            if (this.colorWheel != null)
            {
                this.SelectedColor = this.colorWheel.SelectedPaletteColor.Color.ToColor();
                this.OnColorSelectorClosed();
            }
        }

        /// <summary>
        /// Uses Close, so the RadColorSelector's current color is written to SelectedColor before
        /// the closed event.
        /// </summary>
        private void OnCancel(object sender, MouseButtonEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Rejects a null or empty name with ArgumentNullException before notifying.
        /// </summary>
        private void RaisePropertyChangedEvent(string propertyName)
        {
            if (string.IsNullOrEmpty(propertyName))
            {
                throw new System.ArgumentNullException(nameof(propertyName));
            }

            this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        private void Refresh()
        {
            // Copies the four channels one by one; for example, a SelectedColor with A=128, R=255,
            // G=0 and B=0 gives a Color with the same four values.
            this.Color = new color { A = this.SelectedColor.A, R = this.SelectedColor.R, G = this.SelectedColor.G, B = this.SelectedColor.B };

            if (this.colorWheel != null)
            {
                this.colorWheel.SelectedColor = this.Color;
            }
        }
        #endregion Methods
    }
}
