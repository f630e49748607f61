/*
 * Displays a palette as a horizontal colour ramp: one linear gradient stop per palette colour,
 * plus a draggable thumb for each colour on the selector canvas. Setting Palette unhooks the old
 * palette and calls ResetColorPins. That method rebuilds one ColorPin per colour, binds each
 * stop's offset to its pin's NormalizedValue and lays the thumbs out in the same order.
 * SelectedColor and SelectedPaletteColor each map a colour to the first matching pin and pass it
 * to SelectColorPin. SelectColorPin raises that thumb and writes the matching palette entry back
 * to SelectedPaletteColor. DragState keeps the drag flag and pressed element for a mouse drag.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using Alrinor.Sprout.Windows.Controls.Media.Utilities;
using Color = Alrinor.Sprout.Media.Color;

namespace Alrinor.Sprout.Windows.Controls.Media
{
    /// <summary>
    /// Interaction logic for ColorRamp.xaml.
    /// </summary>
    public partial class ColorRamp
    {
        #region Constants and Fields

        /// <summary>
        ///     The palette property.
        /// </summary>
        public static readonly DependencyProperty PaletteProperty = DependencyProperty.Register("Palette", typeof(Palette), typeof(ColorRamp), new PropertyMetadata(null, (d, e) =>
        {
            if (d != null)
            {
                // Only the old palette's handlers are removed here; ResetColorPins subscribes to
                // the new palette, so switching palettes leaves the old one without handlers from
                // this ramp.
                var oldPalette = e.OldValue as Palette;
                if (oldPalette != null)
                {
                    oldPalette.ColorsObservableCollection.CollectionChanged -= ((ColorRamp)d).OnPaletteColorsChanged;
                    oldPalette.PropertyChanged -= ((ColorRamp)d).OnPalettePropertyChanged;
                }
                ((ColorRamp)d).ResetColorPins();
            }
        }));

        /// <summary>
        ///     The selected color property.
        /// </summary>
        public static readonly DependencyProperty SelectedColorProperty = DependencyProperty.Register("SelectedColor", typeof(Color), typeof(ColorRamp), new PropertyMetadata((d, e) =>
        {
            if (d != null)
            {
                var ramp = (ColorRamp)d;
                // colorPins stays null until a palette has been set, so a colour assigned before
                // then selects nothing.
                if (e.NewValue is Color && ramp.colorPins != null)
                {
                    var color = (Color)e.NewValue;
                    // With duplicate colours the first pin wins. An unmatched colour yields null,
                    // which SelectColorPin ignores, so the current selection stays as it is.
                    ramp.SelectColorPin(ramp.colorPins.FirstOrDefault(q => q.Color == color));
                }
            }
        }));

        /// <summary>
        ///     The selected palette color property.
        /// </summary>
        public static readonly DependencyProperty SelectedPaletteColorProperty = DependencyProperty.Register("SelectedPaletteColor", typeof(PaletteColor), typeof(ColorRamp), new PropertyMetadata((d, e) =>
        {
            if (d != null)
            {
                var ramp = (ColorRamp)d;
                if (e.NewValue is PaletteColor && ramp.colorPins != null)
                {
                    var color = (PaletteColor)e.NewValue;
                    // Matched by the entry's Color, so a different PaletteColor object with the
                    // same colour still selects that pin.
                    ramp.SelectColorPin(ramp.colorPins.FirstOrDefault(q => q.Color == color.Color));
                }
            }
        }));

        /// <summary>
        /// One brush instance for the control's lifetime: resets only clear and refill its stops,
        /// so anything bound to Gradient keeps the same object.
        /// </summary>
        private readonly LinearGradientBrush gradient = new LinearGradientBrush();

        /// <summary>
        /// Holds one pin per palette colour in palette order, and index i matches child i of
        /// selectorPresenter. SelectColorPin relies on that match to find a pin's thumb.
        /// </summary>
        private IList<ColorPin> colorPins;

        private bool initialized;

        #endregion

        public ColorRamp()
        {
            InitializeComponent();
        }

        #region Public Properties

        /// <summary>
        /// To get or set the palette
        /// </summary>
        public Palette Palette
        {
            get { return (Palette)GetValue(PaletteProperty); }
            set { SetValue(PaletteProperty, value); }
        }

        /// <summary>
        /// To get or set the selected color value.
        /// </summary>
        public Color SelectedColor
        {
            get { return (Color)GetValue(SelectedColorProperty); }
            set { SetValue(SelectedColorProperty, value); }
        }

        /// <summary>
        /// To get or set the selected palette color.
        /// </summary>
        public PaletteColor SelectedPaletteColor
        {
            get { return (PaletteColor)GetValue(SelectedPaletteColorProperty); }
            set { SetValue(SelectedPaletteColorProperty, value); }
        }

        /// <summary>
        /// The gradient for the ramp.
        /// </summary>
        public LinearGradientBrush Gradient
        {
            get
            {
                return gradient;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// This method resets the color pins for current palette.
        /// </summary>
        private void ResetColorPins()
        {
            // Unhooks the previous pins before they are replaced, so discarded pins can no longer
            // call back into this ramp.
            if (colorPins != null)
            {
                foreach (var pin in colorPins)
                    pin.PropertyChanged -= OnColorPinPropertyChanged;
            }
            // Both are cleared before the null check, so removing the palette leaves an empty ramp
            // with no stops or thumbs.
            gradient.GradientStops.Clear();
            selectorPresenter.Children.Clear();
            if (Palette == null)
                return;
            // These handlers are detached and attached again on every reset, so the current
            // palette holds a single subscription.
            Palette.ColorsObservableCollection.CollectionChanged -= new NotifyCollectionChangedEventHandler(OnPaletteColorsChanged);
            Palette.PropertyChanged -= new PropertyChangedEventHandler(OnPalettePropertyChanged);
            Palette.ColorsObservableCollection.CollectionChanged += new NotifyCollectionChangedEventHandler(OnPaletteColorsChanged);
            Palette.PropertyChanged += new PropertyChangedEventHandler(OnPalettePropertyChanged);
            this.colorPins = new ObservableCollection<ColorPin>();
            using (IEnumerator<PaletteColor> enumerator = Palette.Colors.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    PaletteColor paletteColor = enumerator.Current;
                    // Each pin gets the palette's normalization range, which its NormalizedValue
                    // is worked out against.
                    this.colorPins.Add(new ColorPin(paletteColor, Palette.NormalizationMinimumValue, Palette.NormalizationMaximumValue));
                }
            }
            foreach (var pin in colorPins)
            {
                Binding binding = new Binding();
                binding.Source = pin;
                binding.Path = new PropertyPath("NormalizedValue");
                binding.Mode = BindingMode.OneWay;
                // The stop's colour is fixed from ActualColor here. Only its offset follows the
                // pin: the one-way binding replaces the initial 0.0 with NormalizedValue.
                GradientStop gradientStop = new GradientStop(pin.ActualColor, 0.0);
                BindingOperations.SetBinding(gradientStop, GradientStop.OffsetProperty, binding);
                this.gradient.GradientStops.Add(gradientStop);
            }
            foreach (var pin in colorPins)
            {
                Thumb thumb = new Thumb();
                thumb.Width = 7.0;
                thumb.Height = 10.0;
                // The -3 left margin pulls the 7-wide thumb back so it sits about centred on its
                // position, and the -10 top lifts it above the ramp.
                thumb.Margin = new Thickness(-3.0, -10.0, 0.0, 0.0);
                thumb.Background = Brushes.Transparent;
                thumb.Cursor = Cursors.Arrow;
                thumb.BorderThickness = new Thickness(1.0);
                thumb.BorderBrush = Brushes.Black;
                thumb.DataContext = pin;
                thumb.DragDelta += (s, args) => OnThumbDragDelta();
                thumb.DragCompleted += (s, args) => OnThumbDragCompleted();
                ContentControl contentControl = new ContentControl();
                contentControl.Content = thumb;
                // Width is truncated to whole pixels first: NormalizedValue 0.5 and ActualWidth
                // 200.7 place the thumb at 100. Before layout ActualWidth is 0, so every thumb
                // starts at 0.
                Canvas.SetLeft(contentControl, pin.NormalizedValue * (int)this.selectorPresenter.ActualWidth);
                Canvas.SetTop(contentControl, -2.0);
                this.selectorPresenter.Children.Add(contentControl);
            }
            // Entering the root, component or selector area makes the thumbs fully opaque. These
            // handlers are added on each reset.
            this.root.MouseEnter += (s, args) =>
            {
                this.selectorPresenter.Opacity = 1.0;
            };
            this.componentPresenter.MouseEnter += (s, args) =>
            {
                this.selectorPresenter.Opacity = 1.0;
            };
            this.selectorPresenter.MouseEnter += (s, args) =>
            {
                this.selectorPresenter.Opacity = 1.0;
            };
        }

        /// <summary>
        /// This method is used for selecting color pin.
        /// </summary>
        /// <param name="colorPin"></param>
        private void SelectColorPin(ColorPin colorPin)
        {
            // A null pin comes from a colour with no matching pin; without a palette there is
            // nothing to select from.
            if (colorPin == null || Palette == null)
                return;
            // Passing null removes any running animation on StartPoint, and the brush goes back to
            // its base value.
            gradient.BeginAnimation(LinearGradientBrush.StartPointProperty, null);
            // The selected thumb gets Z-index 10 and all others get 5, so it draws above any
            // overlapping thumbs.
            var selectedthumb = (ContentControl)selectorPresenter.Children[colorPins.IndexOf(colorPin)];
            Canvas.SetZIndex(selectedthumb, 10);

            foreach (var cp in colorPins)
            {
                if (cp.Equals(colorPin))
                    continue;
                var tb = (ContentControl)selectorPresenter.Children[colorPins.IndexOf(cp)];
                Canvas.SetZIndex(tb, 5);
            }
            // SelectedPaletteColor is looked up from the selected pin's colour unless it already
            // holds an entry of that colour.
            if (SelectedPaletteColor == null || SelectedPaletteColor.Color != colorPin.Color)
                SelectedPaletteColor = Palette.Colors.FirstOrDefault(q => q.Color == colorPin.Color);
        }

        #endregion

        /// <summary>
        /// Per-drag mouse state: OnMouseDown arms a drag and remembers the pressed element, and
        /// OnMouseUp ends it.
        /// </summary>
        private sealed class DragState
        {
            public bool drag;
            public ColorRamp owner;
            public IInputElement element;

            /// <summary>
            /// Ends the drag, restores the owner's arrow cursor and releases mouse capture on the
            /// remembered element, if there is one.
            /// </summary>
            public void OnMouseUp(object s, MouseButtonEventArgs args)
            {
                this.drag = false;
                this.owner.Cursor = Cursors.Arrow;
                if (this.element != null)
                    this.element.ReleaseMouseCapture();
            }

            public void OnMouseDown(object s, MouseButtonEventArgs args)
            {
                // A drag only starts while a palette colour is selected; otherwise the press is
                // ignored and drag stays false.
                if (this.owner.SelectedPaletteColor == null)
                    return;
                this.drag = true;
                this.element = (IInputElement)s;
            }
        }
    }
}
