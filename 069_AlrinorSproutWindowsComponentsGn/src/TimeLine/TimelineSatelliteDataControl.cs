/*
 * Shows one satellite's row inside a timeline. It takes its satellite view model from DataContext
 * and passes it to a template part that draws the background. The background is redrawn when the
 * view model's color view or its parent's show state changes, and when SetSpacer recomputes the
 * left and right padding from the position the enclosing TimelineControl reports. Before
 * OnApplyTemplate runs, there is no background part, so events only subscribe.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Alrinor.Sprout.Windows.Components.Contracts;
using Telerik.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Gnss.TimeLine
{
	public sealed class TimelineSatelliteDataControl : Control
	{
		public static readonly DependencyProperty CycleSlipBrushProperty = DependencyProperty.Register("CycleSlipBrush", typeof(Brush), typeof(TimelineSatelliteDataControl), new PropertyMetadata(Brushes.LightGray));

		public static readonly DependencyProperty ElevationLineBrushProperty = DependencyProperty.Register("ElevationLineBrush", typeof(Brush), typeof(TimelineSatelliteDataControl), new PropertyMetadata(Brushes.LightGray));

		public static readonly DependencyProperty HighlightedBackgroundProperty = DependencyProperty.Register("HighlightedBackground", typeof(Brush), typeof(TimelineSatelliteDataControl), new PropertyMetadata(Brushes.Yellow));

		public static readonly DependencyProperty IsIconProperty = DependencyProperty.Register("IsIcon", typeof(bool), typeof(TimelineSatelliteDataControl), new PropertyMetadata(default(bool)));

		/// <summary>
		/// Both spacers default to zero width. SetSpacer sets them.
		/// </summary>
		public static readonly DependencyProperty LeftSpacerProperty = DependencyProperty.Register("LeftSpacer", typeof(GridLength), typeof(TimelineSatelliteDataControl), new PropertyMetadata(new GridLength(0.0)));

		public static readonly DependencyProperty RightSpacerProperty = DependencyProperty.Register("RightSpacer", typeof(GridLength), typeof(TimelineSatelliteDataControl), new PropertyMetadata(new GridLength(0.0)));

		public static readonly DependencyProperty TimelineProperty = DependencyProperty.Register("Timeline", typeof(TimelineControl), typeof(TimelineSatelliteDataControl), new PropertyMetadata(null));

		/// <summary>
		/// This is the template part named "background". It stays null until OnApplyTemplate finds
		/// it, so every use checks for null first.
		/// </summary>
		private SatelliteBackground background;

		public TimelineSatelliteDataControl()
		{
			// The handler is hooked in the constructor so view model events are wired even if
			// DataContext is set before the template is applied.
			DataContextChanged += OnDataContextChanged;
		}

		public Brush CycleSlipBrush
		{
			get
			{
				return (Brush)GetValue(CycleSlipBrushProperty);
			}
			set
			{
				SetValue(CycleSlipBrushProperty, value);
			}
		}

		public Brush ElevationLineBrush
		{
			get
			{
				return (Brush)GetValue(ElevationLineBrushProperty);
			}
			set
			{
				SetValue(ElevationLineBrushProperty, value);
			}
		}

		public Brush HighlightedBackground
		{
			get
			{
				return (Brush)GetValue(HighlightedBackgroundProperty);
			}
			set
			{
				SetValue(HighlightedBackgroundProperty, value);
			}
		}

		public bool IsIcon
		{
			get
			{
				return (bool)GetValue(IsIconProperty);
			}
			set
			{
				SetValue(IsIconProperty, value);
			}
		}

		public GridLength LeftSpacer
		{
			get
			{
				return (GridLength)GetValue(LeftSpacerProperty);
			}
			set
			{
				SetValue(LeftSpacerProperty, value);
			}
		}

		public GridLength RightSpacer
		{
			get
			{
				return (GridLength)GetValue(RightSpacerProperty);
			}
			set
			{
				SetValue(RightSpacerProperty, value);
			}
		}

		public TimelineControl Timeline
		{
			get
			{
				return (TimelineControl)GetValue(TimelineProperty);
			}
			set
			{
				SetValue(TimelineProperty, value);
			}
		}

		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();

			// GetTemplateChild gives null when the part is missing. A part of another type makes
			// this cast throw.
			background = (SatelliteBackground)GetTemplateChild("background");

			Timeline = this.ParentOfType<TimelineControl>();

			if (background != null)
			{
				// DataContext may already hold a view model from before the template existed, so
				// it is handed over here.
				background.SatelliteViewModel = DataContext as ISatelliteInfoViewModel;
			}
		}

		internal void SetSpacer()
		{
			// Timeline must already be set, which OnApplyTemplate does; otherwise this call
			// throws.
			var positionInfo = Timeline.GetPositionInItemsPanel(this);

			// If X is -40, the item starts 40 units left of the panel, so LeftSpacer becomes 40.
			// An X of zero or more gives 0.
			LeftSpacer = new GridLength(positionInfo.X < 0 ? 0 - positionInfo.X : 0);

			var spacer = (positionInfo.PanelWidth - positionInfo.ItemWidth - positionInfo.X);
			// With a panel width of 500, an item width of 600 and an X of -40, the result is 500 -
			// 600 + 40 = -60, giving a RightSpacer of 60. This is the amount the item overhangs
			// the panel's right edge.
			spacer = spacer < 0 ? 0 - spacer : 0;
			RightSpacer = new GridLength(spacer);

			var background = this.background;
			if (background == null)
			{
				return;
			}

			background.InvalidateVisual();
		}

		/// <summary>
		/// This handler serves both ColorViewChanged and ShowChanged, and only triggers a redraw.
		/// </summary>
		private void InvalideBackground(object sender, EventArgs e)
		{
			var background = this.background;
			if (background == null)
			{
				return;
			}

			background.InvalidateVisual();
		}

		private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			// The old model is unhooked first so a reused control stops redrawing on its events
			// and is no longer held by them.
			var oldViewmodel = e.OldValue as ISatelliteInfoViewModel;
			if (oldViewmodel != null)
			{
				((ITimelineItem)oldViewmodel).ColorViewChanged -= InvalideBackground;
				// The view model must implement ITimelineItem and have a non-null Parent, or this
				// throws.
				oldViewmodel.Parent.ShowChanged -= InvalideBackground;
			}

			var viewmodel = e.NewValue as ISatelliteInfoViewModel;

			if (viewmodel != null)
			{
				((ITimelineItem)viewmodel).ColorViewChanged += InvalideBackground;
				viewmodel.Parent.ShowChanged += InvalideBackground;
			}

			if (background != null)
			{
				// A DataContext that is not a satellite view model clears the background's model
				// to null.
				background.SatelliteViewModel = viewmodel;
			}
		}
	}
}
