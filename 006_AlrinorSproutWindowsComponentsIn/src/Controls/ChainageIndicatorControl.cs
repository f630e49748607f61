/*
 * Provides a horizontal chainage slider for an alignment: dragging, clicking or typing a station
 * sets CurrentPosition, and external changes to the context's PositionOnBar move the control's
 * marker. Positions map linearly between the alignment's start-to-end range and the width of the
 * slider background, in both directions, and a NaN or near-zero alignmentLength disables every
 * interaction path. Setting CurrentPosition recomputes the chainage-equation value, repositions
 * the marker, recolours the label and writes the raw value back to the context. Unit and
 * station-label settings are re-applied on the UI thread whenever either settings aggregator
 * publishes a change.
 */
namespace Alrinor.Sprout.Windows.Components.Infrastructure.Controls
{
    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Automation.Peers;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Threading;

    using Caliburn.Micro;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Infrastructure;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Utility.Events;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Windows.Components.DocumentContext;
    using Alrinor.Sprout.Windows.Components.Infrastructure.Tools;
    using Alrinor.Sprout.Windows.Controls.UnitAwareControls;
    using Alrinor.Sprout.Workspace.Project;

    internal partial class ChainageIndicatorControl : Control,
        IWeakEventListener<ISettingsChangedEventArgs<UnitSettings>>, Alrinor.Sprout.Utility.Events.IWeakEventListener,
        IWeakEventListener<ISettingsChangedEventArgs<InfrastructureSettings>>
    {
        public static readonly DependencyProperty CurrentPositionProperty;
        public static readonly DependencyProperty ContextProperty;
        public static readonly DependencyProperty AutoHideProperty;
        /// <summary>
        /// Read-only to callers: the public field exposes the property for binding, while only the
        /// private key below can write it.
        /// </summary>
        public static readonly DependencyProperty CurrentPositionWithChainageEquationsProperty;
        public static readonly DependencyProperty LabelWithChainageEquationsBrushProperty;
        private static readonly DependencyPropertyKey CurrentPositionWithChainageEquationsKey;

        /// <summary>
        /// Supplies AdjustedDistanceAlong, which turns a raw position into its chainage-equation
        /// value.
        /// </summary>
        private IAlignment alignment;
        /// <summary>
        /// Span of the slider in distance units; NaN or a value almost equal to zero makes the
        /// mouse, double-click and marker code return early.
        /// </summary>
        private double alignmentLength;
        /// <summary>
        /// Distance at the left edge of the slider; positions are offsets from here.
        /// </summary>
        private double alignmentStart;
        private ChainageIndicatorSliderBackground background;
        private bool canShowTextBox;
        private DistanceTextBox distanceTextBox;
        private IHorizontalAlignment horizontalAlignment;
        private InfrastructureManagerContext infrastructureContext;
        private ChainageLabel label;
        /// <summary>
        /// Set by any mouse move and cleared on enter, left or right button release and leave, so
        /// OnMouseLeave can tell a drag in progress from a plain exit.
        /// </summary>
        private bool moved;
        private UIElement postionMarker;

        static ChainageIndicatorControl()
        {
            CurrentPositionProperty = DependencyProperty.Register(nameof(CurrentPosition), typeof(double), typeof(ChainageIndicatorControl), new PropertyMetadata(0.0, OnCurrentPositionChanged));
            ContextProperty = DependencyProperty.Register(nameof(Context), typeof(InfrastructureManagerContext), typeof(ChainageIndicatorControl), new PropertyMetadata(null, OnContextChanged));
            AutoHideProperty = DependencyProperty.Register(nameof(AutoHide), typeof(bool), typeof(ChainageIndicatorControl), new PropertyMetadata(true));

            CurrentPositionWithChainageEquationsKey = DependencyProperty.RegisterReadOnly(nameof(CurrentPositionWithChainageEquations), typeof(double), typeof(ChainageIndicatorControl), new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.None));
            CurrentPositionWithChainageEquationsProperty = CurrentPositionWithChainageEquationsKey.DependencyProperty;

            LabelWithChainageEquationsBrushProperty = DependencyProperty.Register(
                "LabelWithChainageEquationsBrush", typeof(Brush), typeof(ChainageIndicatorControl), new PropertyMetadata(Brushes.DarkOrange));
        }

        public bool AutoHide
        {
            get { return (bool)this.GetValue(AutoHideProperty); }
            set { this.SetValue(AutoHideProperty, value); }
        }

        public InfrastructureManagerContext Context
        {
            get { return (InfrastructureManagerContext)this.GetValue(ContextProperty); }
            set { this.SetValue(ContextProperty, value); }
        }

        public double CurrentPosition
        {
            get { return (double)this.GetValue(CurrentPositionProperty); }
            set { this.SetValue(CurrentPositionProperty, value); }
        }

        public double CurrentPositionWithChainageEquations
        {
            get { return (double)this.GetValue(CurrentPositionWithChainageEquationsProperty); }
            private set { this.SetValue(CurrentPositionWithChainageEquationsKey, value); }
        }

        public Brush LabelWithChainageEquationsBrush
        {
            get { return (Brush)this.GetValue(LabelWithChainageEquationsBrushProperty); }
            set { this.SetValue(LabelWithChainageEquationsBrushProperty, value); }
        }

        public bool ShowModifiedStationColor { get; set; }

        /// <summary>
        /// Settings events may arrive on any thread, so the label and text box are updated through
        /// the UI dispatcher.
        /// </summary>
        void IWeakEventListener<ISettingsChangedEventArgs<InfrastructureSettings>>.Listen(
            object sender, 
            ISettingsChangedEventArgs<InfrastructureSettings> message)
        {
            Execute.OnUIThreadAsync(SetPositionUnits);
        }
        
        void IWeakEventListener<ISettingsChangedEventArgs<UnitSettings>>.Listen(
            object sender, ISettingsChangedEventArgs<UnitSettings> message)
        {
            Execute.OnUIThreadAsync(SetPositionUnits);
        }

        /// <summary>
        /// Gets the end distance of the last portion of the partition: its starting distance plus
        /// its XY curve length, e.g. a last portion starting at 400 with a curve length of 100
        /// gives 500. Returns NaN when the partition is empty.
        /// </summary>
        internal static double GetLength(object horizontalAlignment)
        {
            var lastPortion = ((IHorizontalAlignment)horizontalAlignment).Partition().LastOrDefault();
            if (lastPortion != null)
            {
                return lastPortion.First + ((ICurve)lastPortion.Second.Shape).GetLength(DimensionKind.XY);
            }

            return double.NaN;
        }

        protected override AutomationPeer OnCreateAutomationPeer()
        {
            return new FrameworkElementAutomationPeer(this);
        }
        
        /// <summary>
        /// Clears any drag state left from before the pointer entered, so a leave right after an
        /// enter does not snap the position.
        /// </summary>
        protected override void OnMouseEnter(MouseEventArgs e)
        {
            base.OnMouseEnter(e);
            this.moved = false;
        }

        /// <summary>
        /// When a left-button drag leaves the control through its right or left side, the position
        /// snaps to that end of the alignment, because mouse moves stop arriving past the edges and
        /// the last sampled point may be short of the end.
        /// </summary>
        protected override void OnMouseLeave(MouseEventArgs e)
        {
            base.OnMouseLeave(e);
            if (double.IsNaN(this.alignmentLength))
            {
                return;
            }

            if (MathPrecision.AlmostEqual(this.alignmentLength, 0))
            {
                return;
            }

            if (this.moved
                && e.LeftButton == MouseButtonState.Pressed
                && !double.IsNaN(this.alignmentStart)
                && this.alignmentLength > 0)
            {
                var position = e.GetPosition(this);
                // Only horizontal exits count; leaving through the top or bottom keeps the last
                // dragged position.
                if (position.Y > 0 && position.Y <= this.ActualHeight)
                {
                    if (position.X >= this.ActualWidth)
                    {
                        // the mouse left the control at its right end
                        this.CurrentPosition = this.alignmentStart + this.alignmentLength;
                    }
                    else if (position.X <= 0)
                    {
                        // the mouse left the control at its left end
                        this.CurrentPosition = this.alignmentStart;
                    }
                }
            }

            this.moved = false;
        }
        
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (double.IsNaN(this.alignmentLength))
            {
                return;
            }

            if (MathPrecision.AlmostEqual(this.alignmentLength, 0))
            {
                return;
            }

            if (e.MouseDevice.LeftButton == MouseButtonState.Pressed)
            {
                var maybePosition = this.GetXPostionOverBackground(e.MouseDevice);
                if (maybePosition != null)
                {
                    // Linear map from pixels to distance, e.g. start 1000, length 500, background
                    // width 250 and x 100 give 1000 + 500 × 0.4 = 1200. Points outside the
                    // background yield null and leave the position unchanged.
                    this.CurrentPosition = this.alignmentStart + this.alignmentLength * (maybePosition.Value / this.background.ActualWidth);
                }
            }

            this.moved = true;
        }
        
        /// <summary>
        /// Uses the preview event so the release is handled even when a child element would consume
        /// the normal MouseUp.
        /// </summary>
        protected override void OnPreviewMouseUp(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseUp(e);
            if (double.IsNaN(this.alignmentLength))
            {
                return;
            }

            if (MathPrecision.AlmostEqual(this.alignmentLength, 0))
            {
                return;
            }

            // A left release selects a nearby cross section or jumps to the clicked point; a right
            // release only ends the drag state.
            if (e.ChangedButton == MouseButton.Left)
            {
                this.SelectCrossSectionIfUnderMouse(e);
                this.moved = false;
            }
            else if (e.ChangedButton == MouseButton.Right)
            {
                this.moved = false;
            }
        }

        private static void OnContextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((ChainageIndicatorControl)d).OnContextChanged(e);
        }

        private static void OnCurrentPositionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((ChainageIndicatorControl)d).OnCurrentPositionChanged(e);
        }

        /// <summary>
        /// Returns the cross-section bar nearest to the pointer within 3 pixels horizontally, or
        /// null when the pointer is outside the background or no bar is that close; with bars at 98
        /// and 101 and the pointer at 100, the bar at 101 wins.
        /// </summary>
        private CrossSectionPostionInfo GetCrossSectionUnderMouse(MouseButtonEventArgs e)
        {
            if (this.background == null)
            {
                return null;
            }

            var position = e.MouseDevice.GetPosition(this.background);
            if (position.X < 0)
            {
                return null;
            }

            if (position.X > this.background.ActualWidth)
            {
                return null;
            }

            if (position.Y < 0)
            {
                return null;
            }

            if (position.Y > this.background.ActualHeight)
            {
                return null;
            }

            return ((ChainageIndicatorSliderBackground)this.background)
                .CrossSectionPostions
                .Where(csp => Math.Abs(csp.BarX - position.X) < 3)
                .OrderBy(csp => Math.Abs(csp.BarX - position.X))
                .FirstOrDefault();
        }

        /// <summary>
        /// Returns the pointer's x relative to the background, or null when the pointer lies
        /// outside its bounds or the background is absent.
        /// </summary>
        private double? GetXPostionOverBackground(MouseDevice device)
        {
            if (this.background == null)
            {
                return null;
            }

            var position = device.GetPosition(this.background);

            if (position.X < 0)
            {
                return null;
            }

            if (position.X > this.background.ActualWidth)
            {
                return null;
            }

            if (position.Y < 0)
            {
                return null;
            }

            if (position.Y > this.background.ActualHeight)
            {
                return null;
            }

            return position.X;
        }

        /// <summary>
        /// Undoes ShowTextBox: swaps the label back in and removes the three handlers it added. The
        /// early return stops a second call from running the swap and removals again.
        /// </summary>
        private void HideTextBox()
        {
            if (this.distanceTextBox.Visibility == Visibility.Hidden)
            {
                return;
            }

            this.distanceTextBox.Visibility = Visibility.Hidden;
            this.label.Visibility = Visibility.Visible;

            this.distanceTextBox.PreviewKeyDown -= this.OnTextBoxPreviewKeyDown;
            this.distanceTextBox.EnterPressed -= this.OnTextBoxEnterPressed;
            this.distanceTextBox.LostFocus -= this.OnTextBoxLostFocus;
        }

        /// <summary>
        /// The Updated event is not assumed to be raised on the UI thread, so re-reading the
        /// context is queued to the dispatcher.
        /// </summary>
        private void InfrastructureContextOnUpdated(object sender, EventArgs eventArgs)
        {
            Execute.BeginOnUIThread(
                () =>
                    {
                        this.ReadFromContext();
                    });
        }

        /// <summary>
        /// Moves the slider to the context's PositionOnBar when it lies within the alignment range.
        /// A value almost equal to CurrentPosition is skipped, which stops a round trip if this
        /// event is raised for the value OnCurrentPositionChanged wrote.
        /// </summary>
        private void InfrastructurePositionOnBarChanged(object sender, EventArgs e)
        {
            if (this.postionMarker == null)
            {
                return;
            }

            Execute.BeginOnUIThread(() =>
            {
                var position = this.Context.PositionOnBar;
                if (MathPrecision.AlmostEqual(this.CurrentPosition, position))
                {
                    return;
                }

                if (this.alignmentStart <= position 
                    && this.alignmentStart + this.alignmentLength >= position)
                {
                    this.CurrentPosition = position;
                    this.distanceTextBox.Value = position;
                }
            });
        }
        
        private void OnBackgroundSizeChanged(object sender, EventArgs args)
        {
            this.SetMarker();
        }

        /// <summary>
        /// Detaches the handlers and settings subscriptions from the old context before taking the
        /// new one, so events from a replaced context no longer reach this control; a null new
        /// value just leaves it detached.
        /// </summary>
        private void OnContextChanged(DependencyPropertyChangedEventArgs e)
        {
            if (this.infrastructureContext != null)
            {
                this.infrastructureContext.Updated -= this.InfrastructureContextOnUpdated;
                this.infrastructureContext.PositionOnBarChanged -= this.InfrastructurePositionOnBarChanged;

                ((DocumentContext)this.infrastructureContext.ProjectDocumentContext).UnitSettings.EventAggregator.Unsubscribe(this);
                ((ProjectPerspective)this.infrastructureContext.Perspective).InfrastructureSettings.EventAggregator.Unsubscribe(this);
            }

            this.infrastructureContext = (InfrastructureManagerContext)e.NewValue;
            // Runs before subscribing, so the control holds the new context's state before any of
            // its events arrive.
            this.ReadFromContext();

            if (this.infrastructureContext != null)
            {
                this.infrastructureContext.Updated += this.InfrastructureContextOnUpdated;
                this.infrastructureContext.PositionOnBarChanged += this.InfrastructurePositionOnBarChanged;

                ((DocumentContext)this.infrastructureContext.ProjectDocumentContext).UnitSettings.EventAggregator.Subscribe(this);
                ((ProjectPerspective)this.infrastructureContext.Perspective).InfrastructureSettings.EventAggregator.Subscribe(this);
            }
        }

        /// <summary>
        /// Both the raw value and its chainage-equation value come from the new property value; the
        /// label takes LabelWithChainageEquationsBrush only when ShowModifiedStationColor is set
        /// and the two differ.
        /// </summary>
        private void OnCurrentPositionChanged(DependencyPropertyChangedEventArgs e)
        {
            var oldPosition = (double)e.NewValue;
            var newPosition = this.alignment.AdjustedDistanceAlong(oldPosition);

            this.CurrentPositionWithChainageEquations = newPosition;
            this.SetMarker();
            if (this.ShowModifiedStationColor && !MathPrecision.AlmostEqual(newPosition, oldPosition))
            {
                this.label.Background = LabelWithChainageEquationsBrush;
            }
            else
            {
                this.label.ClearValue(BackgroundProperty);
            }

            // Writes the raw position, not the adjusted one, back to the shared context.
            if (this.infrastructureContext != null)
            {
                this.infrastructureContext.PositionOnBar =
                    (double)e.NewValue;
            }
        }

        private void OnLabelMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (double.IsNaN(this.alignmentLength))
            {
                return;
            }

            if (MathPrecision.AlmostEqual(this.alignmentLength, 0))
            {
                return;
            }

            // Besides needing a usable alignment, editing must be allowed by canShowTextBox.
            if (!this.canShowTextBox)
            {
                return;
            }

            this.ShowTextBox();
        }

        /// <summary>
        /// Values outside the start-to-end range are ignored and the box stays open, e.g. 1600 with
        /// start 1000 and length 500 does nothing.
        /// </summary>
        private void OnTextBoxEnterPressed(object sender, EventArgs e)
        {
            var newChainageValue = this.distanceTextBox.Value;
            if (newChainageValue < this.alignmentStart)
            {
                return;
            }

            if (newChainageValue > this.alignmentStart + this.alignmentLength)
            {
                return;
            }

            this.CurrentPosition = this.distanceTextBox.Value;
        }

        private void OnTextBoxLostFocus(object sender, RoutedEventArgs e)
        {
            this.HideTextBox();
        }

        private void OnTextBoxPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                this.HideTextBox();
            }
        }
        
        /// <summary>
        /// With AutoHide on, the control is hidden; zeroing alignmentLength makes every mouse and
        /// double-click handler return early until a new length is set.
        /// </summary>
        private void ResetLayout()
        {
            if (this.AutoHide)
            {
                this.Visibility = Visibility.Hidden;
            }

            this.alignmentLength = 0;
            this.postionMarker.SetValue(Canvas.LeftProperty, 0.0);
        }

        /// <summary>
        /// A click near a cross-section bar selects that cross section in the document's selection
        /// manager and jumps to its station; otherwise the click position is mapped to a distance
        /// as in OnMouseMove. Both paths close an open text box.
        /// </summary>
        private void SelectCrossSectionIfUnderMouse(MouseButtonEventArgs e)
        {
            var crossSection = this.GetCrossSectionUnderMouse(e);
            if (crossSection != null)
            {
                ((DocumentContext)this.infrastructureContext.ProjectDocumentContext).SelectionManager.Select(
                    this, new SelectedItem(crossSection.CrossSectionReference));

                this.CurrentPosition = crossSection.Position;
                this.HideTextBox();
                return;
            }

            var position = this.GetXPostionOverBackground(e.MouseDevice);
            if (position != null)
            {
                this.CurrentPosition = this.alignmentStart +
                                       this.alignmentLength * (position.Value / this.background.ActualWidth);
                this.HideTextBox();
            }
        }

        /// <summary>
        /// Inverse of the pixel-to-distance map: position 1200 with start 1000, length 500 and
        /// width 250 gives (200 / 500) × 250 = 100 pixels. The marker is hidden while start is NaN
        /// or the length is unusable.
        /// </summary>
        private void SetMarker()
        {
            if (this.postionMarker == null)
            {
                return;
            }

            if (double.IsNaN(this.alignmentStart))
            {
                this.postionMarker.Visibility = Visibility.Hidden;
                return;
            }

            if (double.IsNaN(this.alignmentLength) || MathPrecision.AlmostEqual(this.alignmentLength, 0))
            {
                this.postionMarker.Visibility = Visibility.Hidden;
                return;
            }

            this.postionMarker.Visibility = Visibility.Visible;
            var left = (this.CurrentPosition - this.alignmentStart) / this.alignmentLength * this.background.ActualWidth;
            Canvas.SetLeft(this.postionMarker, left);            
        }

        /// <summary>
        /// Falls back to default infrastructure settings and a new UnitSettings when there is no
        /// context or it supplies none; the label and text box are each skipped while null.
        /// </summary>
        private void SetPositionUnits()
        {
            IInfrastructureSettings settings = null;
            if (this.infrastructureContext != null)
            {
                settings = this.infrastructureContext.InfrastructureSettings;
            }
            if (settings == null)
            {
                settings = InfrastructureSettings.Default;
            }

            IUnitSettings unitSettings = null;
            if (this.infrastructureContext != null)
            {
                unitSettings = this.infrastructureContext.UnitSettings;
            }
            if (unitSettings == null)
            {
                unitSettings = new UnitSettings();
            }

            if (this.label != null)
            {
                this.label.Unit = unitSettings.DistanceUnit;
                this.label.Precision = settings.StationLabelPrecision;
                this.label.FormatKind = settings.StationLabelFormat;
                this.label.Character = settings.StationLabelCharacter;
            }

            if (this.distanceTextBox == null)
            {
                return;
            }

            this.distanceTextBox.Unit = unitSettings.DistanceUnit;
            this.distanceTextBox.Precision = settings.StationLabelPrecision;
        }

        /// <summary>
        /// Limits the editor to the alignment range and hides the label in its place. SelectAll is
        /// queued at Background priority so it runs after the box has become visible and received
        /// its value, selecting the whole text.
        /// </summary>
        private void ShowTextBox()
        {
            this.distanceTextBox.MinValue = this.alignmentStart;
            this.distanceTextBox.MaxValue = this.alignmentStart + this.alignmentLength;

            this.label.Visibility = Visibility.Hidden;
            Execute.BeginOnUIThread(
                () =>
                    {
                        this.distanceTextBox.SelectAll();
                    },
                DispatcherPriority.Background);

            // These handlers are removed again in HideTextBox; Escape or losing focus closes the
            // editor, and Enter applies the value.
            this.distanceTextBox.LostFocus += this.OnTextBoxLostFocus;
            this.distanceTextBox.PreviewKeyDown += this.OnTextBoxPreviewKeyDown;
            this.distanceTextBox.EnterPressed += this.OnTextBoxEnterPressed;

            this.distanceTextBox.Visibility = Visibility.Visible;
            this.distanceTextBox.Value = this.CurrentPosition;
        }
    }
}
