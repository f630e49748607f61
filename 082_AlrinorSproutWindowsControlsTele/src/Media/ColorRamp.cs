/*
 * Draws a horizontal color ramp from a Palette and places one draggable ColorPin per palette color
 * over it. Refresh is the single redraw path: it paints the gradient with Draw, then builds or
 * recolors the pins with DrawColorPins. Refresh runs on load, on resize, when the template is
 * applied, when either selected-color property changes, and when the subscribed palette, its color
 * list or any of its colors changes. Dragging a pin moves it along the canvas and shifts the
 * gradient stop whose color matches the pin.
 */
namespace Alrinor.Sprout.Windows.Controls.Telerik.Media
{
	#region - Using Directives -

	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Collections.Specialized;
	using System.Linq;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Input;
	using System.Windows.Media;
	using System.Windows.Shapes;

	using Alrinor.Sprout.Media;
	using Alrinor.Sprout.Windows.Controls.Telerik.Media.Utilities;
	using Alrinor.Sprout.Windows.Controls.Media.Utilities;

	using AlrinorColor = Alrinor.Sprout.Media.Color;

	#endregion

	/// <summary>
	/// Defines a color ramp that indicates the maximum, intermediate, and minimum colors for a heat map.
	/// </summary>
	public class ColorRamp : Control
	{
		#region - Dependency Properties -

		/// <summary>
		/// Palette defaults to null; its callback moves palette event subscriptions from the old
		/// instance to the new one.
		/// </summary>
		public static readonly DependencyProperty PaletteProperty;
		/// <summary>
		/// SelectedColor and SelectedPaletteColor share one change callback, which only triggers
		/// Refresh.
		/// </summary>
		public static readonly DependencyProperty SelectedColorProperty;
		public static readonly DependencyProperty SelectedPaletteColorProperty;

		#endregion

		#region - Fields -

		/// <summary>
		/// Pins kept in palette order so DrawColorPins can recolor them by each palette color's
		/// Index instead of rebuilding them.
		/// </summary>
		private IList<ColorPin> colorPins;
		private Border componentContainer;
		private Rectangle componentPresenter;
		private Canvas selectorPresenter;

		#endregion

		#region - Constructors -

		/// <summary>
		/// Initializes the <see cref="ColorRamp"/> class.
		/// </summary>
		static ColorRamp()
		{
			PaletteProperty = DependencyProperty.Register("Palette", typeof(Palette), typeof(ColorRamp), new PropertyMetadata(null, OnPaletteChanged));
			SelectedColorProperty = DependencyProperty.Register("SelectedColor", typeof(AlrinorColor), typeof(ColorRamp), new PropertyMetadata(OnSelectedColorChanged));
			SelectedPaletteColorProperty = DependencyProperty.Register("SelectedPaletteColor", typeof(PaletteColor), typeof(ColorRamp), new PropertyMetadata(OnSelectedColorChanged));

			DefaultStyleKeyProperty.OverrideMetadata(typeof(ColorRamp), new FrameworkPropertyMetadata(typeof(ColorRamp)));
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ColorRamp"/> class.
		/// </summary>
		public ColorRamp()
		{
			// Both handlers are needed because Draw and DrawColorPins do nothing until the
			// template parts have a non-zero laid-out width.
			this.Loaded += (s, e) => this.Refresh();
			this.SizeChanged += (s, e) => this.Refresh();
		}

		#endregion

		#region - Properties -

		/// <summary>
		/// Gets the gradient used to draw the color ramp.
		/// </summary>
		public LinearGradientBrush Gradient
		{
			// Runs left to right through the vertical middle, so stop offsets 0 and 1 map to the
			// rectangle's left and right edges.
			get;
		} = new LinearGradientBrush { StartPoint = new Point(0, 0.5), EndPoint = new Point(1, 0.5) };

		/// <summary>
		/// Gets or sets the color palette used to extract the colors for the ColorRamp.
		/// </summary>
		public Palette Palette
		{
			get { return (Palette)GetValue(PaletteProperty); }
			set { SetValue(PaletteProperty, value);  }
		}

		/// <summary>
		/// Gets or sets the selected color of the ColorRamp.
		/// </summary>
		public AlrinorColor SelectedColor
		{
			get { return (AlrinorColor)GetValue(SelectedColorProperty); }
			set { SetValue(SelectedColorProperty, value); }
		}

		/// <summary>
		/// Gets or sets the selected palette color of the ColorRamp.
		/// </summary>
		public PaletteColor SelectedPaletteColor
		{
			get { return (PaletteColor)GetValue(SelectedPaletteColorProperty); }
			set { SetValue(SelectedPaletteColorProperty, value); }
		}

		#endregion

		#region - Methods -

		/// <summary>
		/// When overridden in a derived class, is invoked whenever application code or internal processes (such as a rebuilding layout pass) call
		/// the ApplyTemplate. In simplest terms, this means the method is called just before a UI element displays in an application.
		/// For more information, see Remarks.
		/// </summary>
		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();

			// A missing part gives null, which Draw and DrawColorPins treat as nothing to draw; a
			// part of another type makes the cast throw.
			this.componentContainer = (Border)this.GetTemplateChild("PART_Border");
			this.componentPresenter = (Rectangle)this.GetTemplateChild("PART_Rectangle");
			this.selectorPresenter = (Canvas)this.GetTemplateChild("PART_Canvas");

			this.Refresh();
		}

		static void OnPaletteChanged(DependencyObject source, DependencyPropertyChangedEventArgs e)
		{
			// Skips the swap when the same palette instance is assigned again, so handlers are not
			// attached twice.
			if (e.OldValue == e.NewValue)
				return;

			var colorRamp = source as ColorRamp;

			if (colorRamp == null)
				return;

			// The old palette is unsubscribed before the new one is subscribed, so a replaced
			// palette no longer triggers redraws.
			var oldPalette = e.OldValue as Palette;

			if (oldPalette != null)
				colorRamp.UnsubscribeFromPalette(oldPalette);

			if (colorRamp.Palette != null)
				colorRamp.SubscribeToPalette();

			colorRamp.DrawColorPins();
		}

		static void OnSelectedColorChanged(DependencyObject source, DependencyPropertyChangedEventArgs e)
		{
			if (e.OldValue == e.NewValue)
				return;

			var colorRamp = source as ColorRamp;

			if (colorRamp == null)
				return;

			colorRamp.Refresh();
		}

		void ColorCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			// Moves the per-color PropertyChanged handler onto added colors and off removed ones,
			// keeping subscriptions in step with the list.
			if (e.OldItems != null)
				foreach (PaletteColor color in e.OldItems)
					color.PropertyChanged -= this.ColorPropertyChanged;

			if (e.NewItems != null)
				foreach (PaletteColor color in e.NewItems)
					color.PropertyChanged += this.ColorPropertyChanged;

			this.Refresh();
		}

		void ColorPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			this.Refresh();
		}

		void Draw()
		{
			if (componentContainer == null || componentPresenter == null)
				return;

			// Both sizes are truncated to whole pixels; the rectangle is narrowed by one pin width
			// to leave room for pins at the right end.
			int w = (int)componentContainer.ActualWidth;
			int h = (int)componentContainer.ActualHeight;

			if ((int)componentContainer.ActualWidth == 0)
				return;

			componentPresenter.Height = h;
			componentPresenter.Width = w - ColorPin.PresetWidth;

			if (Palette != null)
			{
				// A change in color count discards all stops; otherwise the existing stops are
				// kept and only recolored, so offsets moved by dragging survive a refresh.
				if (Gradient.GradientStops.Count != Palette.Colors.Count)  Gradient.GradientStops.Clear();

				if (Gradient.GradientStops.Count == 0)
				{
					foreach (var stop in Palette.Colors)
						Gradient.GradientStops.Add(new GradientStop(stop.Color.ToColor(), ((double)stop.Index / (Palette.Colors.Count - 1))));
				}
				else
				{
					for (int i = 0; i < Palette.Colors.Count; i++)
						Gradient.GradientStops[i].Color = Palette.Colors[i].Color.ToColor();
				}
			}

			componentPresenter.Fill = Gradient;
		}

		void DrawColorPins()
		{
			if (componentPresenter == null || selectorPresenter == null)
				return;

			// Uses the rectangle's width, which Draw has already reduced by one pin width.
			double w = componentPresenter.ActualWidth;

			// Pins are not drawn until the presenter has a laid-out width, a palette is set and a
			// palette color is selected.
			if (SelectedPaletteColor == null || Palette == null || w == 0)
				return;

			// Clear all the color pins if the number of colors has changed.
			if (colorPins != null && colorPins.Count != Palette.Colors.Count)
			{
				// Pins are removed from the canvas as well as from the list, so the rebuild below
				// does not leave stale pins behind.
				foreach (var colorPin in colorPins)
					selectorPresenter.Children.Remove(colorPin);
				
				colorPins = null;
			}

			if (colorPins == null)
			{
				colorPins = new List<ColorPin>();

				foreach (var paletteColor in Palette.Colors)
				{
					var colorPin = new ColorPin
					{
						CurrentWidth = 0,
						MaxLeft = 0,
						MaxRight = w - ColorPin.PresetWidth,
						IsFixed = false,
						Color = paletteColor.Color,
						Cursor = Cursors.Hand,
						ToolTip = paletteColor.Color.ToColor().ToString()
					};

					// Pins are spaced evenly by Index: if w minus PresetWidth is 200 and there are
					// five colors, index 2 sits at 200 / 4 * 2 = 100.
					colorPin.SetValue(Canvas.LeftProperty, ((w - ColorPin.PresetWidth) / (Palette.Colors.Count - 1)) * paletteColor.Index);

					this.colorPins.Add(colorPin);
					this.selectorPresenter.Children.Add(colorPin);

					this.SetMouseEvents(colorPin);
				}
			}
			else
			{
				foreach (var paletteColor in Palette.Colors)
					colorPins[paletteColor.Index].Color = paletteColor.Color;
			}
		}

		void OnPalettePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			this.Refresh();
		}

		void Refresh()
		{
			this.Draw();
			this.DrawColorPins();
		}

		void SetMouseEvents(IInputElement e)
		{
			// Each pin gets its own drag flag, captured by the three handlers below.
			var drag = false;

			e.MouseLeftButtonDown += (s, args) =>
			{
				drag = true;
				// Capturing the mouse keeps MouseMove and the button-up event arriving while the
				// pointer is outside the pin.
				e.CaptureMouse();
			};

			e.MouseLeftButtonUp += (s, args) =>
			{
				drag = false;
				e.ReleaseMouseCapture();
			};

			e.MouseMove += (s, args) =>
			{
				if (!drag)
					return;

				var colorPin = s as ColorPin;

				if (colorPin == null)
					return;

				if (selectorPresenter == null)
					return;

				double mousePosition = args.GetPosition(selectorPresenter).X;

				// The pin's position is clamped to its MaxLeft and MaxRight range.
				if (mousePosition < colorPin.MaxLeft)
					colorPin.SetValue(Canvas.LeftProperty, colorPin.MaxLeft);
				else if (mousePosition > colorPin.MaxRight)
					colorPin.SetValue(Canvas.LeftProperty, colorPin.MaxRight);
				else
					colorPin.SetValue(Canvas.LeftProperty, mousePosition);

				// The stop is found by comparing colors, so when two stops share a color the first
				// one is moved.
				var stop = this.Gradient.GradientStops.FirstOrDefault(gs => gs.Color == colorPin.Color.ToColor());

				if (stop != null)
				{
					if (componentPresenter != null)
					{
						// The offset is the pointer's x over the gradient width; a pointer at 100
						// over a width of 200 gives 0.5.
						stop.Offset = (mousePosition / (componentPresenter.ActualWidth - ColorPin.PresetWidth));
						// Assigning Fill again after changing the stop's offset makes the
						// rectangle show the new position.
						this.componentPresenter.Fill = this.Gradient;
					}
				}
			};
		}

		void SubscribeToPalette()
		{
			this.Palette.PropertyChanged += OnPalettePropertyChanged;
			this.Palette.Colors.CollectionChanged += ColorCollectionChanged;

			// Colors already in the list are subscribed here, and later additions are handled by
			// ColorCollectionChanged.
			foreach (var color in this.Palette.Colors)
				color.PropertyChanged += ColorPropertyChanged;
		}

		/// <summary>
		/// Takes the palette as a parameter because, during a change, the Palette property already
		/// holds the new value.
		/// </summary>
		void UnsubscribeFromPalette(Palette palette)
		{
			palette.PropertyChanged -= OnPalettePropertyChanged;
			palette.Colors.CollectionChanged -= ColorCollectionChanged;

			foreach (var color in palette.Colors)
				color.PropertyChanged -= ColorPropertyChanged;
		}

		#endregion
	}
}
