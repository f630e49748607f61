/*
 * Shows one interval or track on a timeline and lets the user expand it into a satellite view. The
 * data context's view model holds the expanded state: clicks on the template's open/close
 * container call OpenSatelliteView or CloseSatelliteView, which set IsExpanded, and the
 * ExpanderChanged event then reaches SetExpander to switch the template parts' visibility. Opening
 * starts a one-time background load from the context's GNSS data provider, and the result is
 * applied on the UI thread. Shrinking the control below MinSizeForSatelliteView closes the view,
 * and SetSpacer pads the parts of the item that lie outside the items panel.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Caliburn.Micro;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Windows.Components.Gnss.Properties;
using Telerik.Windows.Controls;


namespace Alrinor.Sprout.Windows.Components.Gnss.TimeLine
{
  public class TimeLineItemControl : Control
  {
    #region Dependency Properties

    public static readonly DependencyProperty IsFadedOutProperty = DependencyProperty.Register(
        "IsFadedOut",
        typeof(bool),
        typeof(TimeLineItemControl),
        new PropertyMetadata(false));

    public static readonly DependencyProperty LeftSpacerProperty = DependencyProperty.Register(
        "LeftSpacer",
        typeof(GridLength),
        typeof(TimeLineItemControl),
        new PropertyMetadata(new GridLength(0)));

    public static readonly DependencyProperty RightSpacerProperty = DependencyProperty.Register(
       "RightSpacer",
       typeof(GridLength),
       typeof(TimeLineItemControl),
       new PropertyMetadata(new GridLength(0)));

    public static readonly DependencyProperty TimelineProperty = DependencyProperty.Register(
        "Timeline",
        typeof(TimelineControl),
        typeof(TimeLineItemControl));

    /// <summary>
    /// Brush for the time window area, white unless set otherwise.
    /// </summary>
    public static readonly DependencyProperty TimeWindowBackgroundProperty = DependencyProperty.Register(
       "TimeWindowBackground",
       typeof(Brush),
       typeof(TimeLineItemControl),
       new PropertyMetadata(Brushes.White));

    public static readonly DependencyProperty WindowsTooltipDataTemplateProperty = DependencyProperty.Register(
              "WindowsTooltipDataTemplate",
              typeof(DataTemplate),
              typeof(TimeLineItemControl),
              new PropertyMetadata(null));

    #endregion //Dependency Properties


    /// <summary>
    /// Width threshold in device-independent units: OpenSatelliteView refuses below it, and
    /// OnSizeChange closes the view when the width drops to it or below.
    /// </summary>
    internal static readonly double MinSizeForSatelliteView = 90;

    private UIElement closedElement;
    private CheckBox cnoCheckBox;
    private CheckBox elevationCheckBox;
    private IntervalBackground intervalBackground;
    private UIElement openClosedElementContainer;
    private UIElement openedElement;
    /// <summary>
    /// Guards LoadSatelitteInfos so each data context starts at most one load; it is reset on a
    /// data context change or a failed load.
    /// </summary>
    private bool satelittesLoadedOrLoading;


    public TimeLineItemControl()
    {
      this.DataContextChanged += OnDataContextChanged;
      this.SizeChanged += OnSizeChange;
    }


    public bool IsFadedOut
    {
      get { return (bool)GetValue(IsFadedOutProperty); }
      set { SetValue(IsFadedOutProperty, value); }
    }

    public GridLength LeftSpacer
    {
      get { return (GridLength)GetValue(LeftSpacerProperty); }
      set { SetValue(LeftSpacerProperty, value); }
    }

    public GridLength RightSpacer
    {
      get { return (GridLength)GetValue(RightSpacerProperty); }
      set { SetValue(RightSpacerProperty, value); }
    }

    public TimelineControl Timeline
    {
      get { return (TimelineControl)GetValue(TimelineProperty); }
      set { SetValue(TimelineProperty, value); }
    }

    public Brush TimeWindowBackground
    {
      get { return (Brush)GetValue(TimeWindowBackgroundProperty); }
      set { SetValue(TimeWindowBackgroundProperty, value); }
    }

    public DataTemplate WindowsTooltipDataTemplate
    {
      get { return (DataTemplate)GetValue(WindowsTooltipDataTemplateProperty); }
      set { SetValue(WindowsTooltipDataTemplateProperty, value); }
    }


    /// <summary>
    /// GetTemplateChild returns null for a missing part, and the other methods check each field for
    /// null; an explicit cast still throws if a part has the wrong type. The parent TimelineControl
    /// is resolved here, so SetSpacer and LoadSatelitteInfos need the template applied first.
    /// </summary>
    public override void OnApplyTemplate()
    {
      intervalBackground = (IntervalBackground)GetTemplateChild("PART_IntervalBackground");

      closedElement = (UIElement)GetTemplateChild("PART_UIElementClosed");
      openedElement = (UIElement)GetTemplateChild("PART_UIElementOpened");

      cnoCheckBox = (CheckBox)GetTemplateChild("PART_CnoCheckBox");
      elevationCheckBox = (CheckBox)GetTemplateChild("PART_ElevationCheckBox");

      openClosedElementContainer = (UIElement)GetTemplateChild("PART_OpenClosedElementContainer");
      if (openClosedElementContainer != null)
        openClosedElementContainer.MouseDown += OnOpenOrCloseMouseDown;

      base.OnApplyTemplate();

      Timeline = this.ParentOfType<TimelineControl>();

      // SetExpander returns early while closedElement is null, so it runs again here once the
      // parts exist.
      SetExpander();
    }

    /// <summary>
    /// Clears ExtraItemCount together with IsExpanded; it does nothing if the view is already
    /// closed.
    /// </summary>
    internal void CloseSatelliteView()
    {
      IIntervalOrTrackViewModel trackInterval = this.DataContext as IIntervalOrTrackViewModel;
      if (trackInterval == null)
        return;

      if (!trackInterval.IsExpanded)
        return;

      trackInterval.ExtraItemCount = null;
      trackInterval.IsExpanded = false;
    }

    /// <summary>
    /// The load is asynchronous, so the values set below reflect only SatelliteInfo already
    /// present. On a first open this is usually null, which leaves IsExpanded false until the
    /// background load sets it true on the UI thread.
    /// </summary>
    internal void OpenSatelliteView()
    {
      IIntervalOrTrackViewModel trackInterval = this.DataContext as IIntervalOrTrackViewModel;
      if (trackInterval == null)
        return;

      if (ActualWidth < MinSizeForSatelliteView)
        return;

      LoadSatelitteInfos();

      trackInterval.ExtraItemCount = trackInterval.SatelliteInfo == null ? null : (int?)(trackInterval.SatelliteInfo.Length);
      trackInterval.IsExpanded = trackInterval.SatelliteInfo != null;
    }

    /// <summary>
    /// Measures how much of the item lies outside the panel. For example, X = -30 gives LeftSpacer
    /// 30; X = 400 with ItemWidth 200 and PanelWidth 500 gives rightSpace -100, so RightSpacer is
    /// 100.
    /// </summary>
    internal void SetSpacer()
    {
      var panelPositionInfo = (ItemPanelPositionInfo)Timeline.GetPositionInItemsPanel(this);

      var leftSpacer = panelPositionInfo.X < 0 ? 0 - panelPositionInfo.X : 0.0;
      LeftSpacer = new GridLength(leftSpacer);

      var rightSpace = panelPositionInfo.PanelWidth - panelPositionInfo.ItemWidth - panelPositionInfo.X;
      var rightSpacer = rightSpace < 0 ? 0 - rightSpace : 0.0;
      RightSpacer = new GridLength(rightSpacer);
    }

    /// <summary>
    /// Forces the interval background to re-render so it picks up changed colors; a template
    /// without that part is skipped.
    /// </summary>
    protected virtual void RefreshColorMarker()
    {
      IntervalBackground marker = intervalBackground;
      if (null == marker) return;
      marker.InvalidateVisual();
    }

    private void ClosedElementMouseDown(MouseButtonEventArgs e)
    {
      if (e.LeftButton != MouseButtonState.Pressed)
        return;

      OpenSatelliteView();
    }

    /// <summary>
    /// An interval view model takes precedence over a track view model when the data context is
    /// both. The load needs a context and a provider, so it exits without setting the flag when
    /// either is missing.
    /// </summary>
    private void LoadSatelitteInfos()
    {
      var trackVm = this.DataContext as ITrackViewModel;
      var intervalVm = this.DataContext as IIntervalViewModel;

      DomainItemViewModelContext context = this.DataContext is IIntervalOrTrackViewModel
               ? ((IIntervalOrTrackViewModel)this.DataContext).Context
               : null;

      if (intervalVm == null && trackVm == null)
        return;
      if (context == null)
        return;

      IGNSSIntervalDataProvider dataProvider = context.GNSSIntervalDataProvider();
      if (dataProvider == null)
        return;
      if (satelittesLoadedOrLoading)
        return;

      satelittesLoadedOrLoading = true;

      // The interval is read here on the UI thread, and the busy manager is taken from the parent
      // timeline, which must already be set.
      var interval = (IGNSSInterval)(intervalVm != null ? intervalVm.GNSSInterval : trackVm.SingleGNSSInterval);
      var busyManager = Timeline.BusyManagerInstance;

      // Runs on a worker thread so the provider call does not block the UI. The flag was set
      // first, so repeated clicks or expands start at most one load for this control. The flag is
      // only cleared when the load fails or the item changes, so a later close and reopen does not
      // start another load.
      Task.Factory.StartNew(() => LoadSatelitteInfosInternal(intervalVm ?? (IIntervalOrTrackViewModel)trackVm, interval, busyManager, dataProvider))
          .ContinueWithErrorLogging();
    }

    /// <summary>
    /// The busy ticket is disposed by the using block, so it is released even when the provider
    /// call throws.
    /// </summary>
    private void LoadSatelitteInfosInternal(IIntervalOrTrackViewModel vm, IGNSSInterval interval, BusyManager busyManager, IGNSSIntervalDataProvider dataProvider)
    {
      using (BusyTicket ticket = busyManager.GetTicket(this.GetType(), "LoadSatelitteInfos", Properties.Resources.TimeLineItemControl_LoadSatelitteInformation))
      {
        GNSSIntervalData intervalData;
        try
        {
          intervalData = dataProvider.GetSatelliteInfo(interval);
        }
        catch
        {
          // Reset before rethrowing so a later open can retry the load.
          satelittesLoadedOrLoading = false;
          throw;
        }

        // The view model is updated on the UI thread because this method runs on a worker thread.
        Execute.OnUIThread(() =>
                              {
                                vm.SetIntervalData(intervalData);
                                vm.ExtraItemCount = intervalData.SatelliteData.Count();
                                vm.IsExpanded = true;
                              });
      }
    }

    private void OnColorViewChanged(object sender, EventArgs eventArgs)
    {
      RefreshColorMarker();
    }

    /// <summary>
    /// Handlers are removed from the old view model before they are added to the new one, so a
    /// reused control neither keeps the old item alive nor receives its events.
    /// </summary>
    private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
      if (e.OldValue is IIntervalOrTrackViewModel)
      {
        ((IIntervalOrTrackViewModel)e.OldValue).ColorViewChanged -= OnColorViewChanged;
        ((IIntervalOrTrackViewModel)e.OldValue).ExpanderChanged -= OnExpanderChanged;
      }

      if (e.NewValue is IIntervalOrTrackViewModel)
      {
        ((IIntervalOrTrackViewModel)e.NewValue).ColorViewChanged += OnColorViewChanged;
        ((IIntervalOrTrackViewModel)e.NewValue).ExpanderChanged += OnExpanderChanged;
      }

      // A new item has not loaded its satellite data yet.
      satelittesLoadedOrLoading = false;

      SetExpander();

      RefreshColorMarker();
    }

    private void OnExpanderChanged(object sender, EventArgs e)
    {
      SetExpander();
    }

    /// <summary>
    /// If the template has no closed part, every click is treated as a click on the opened view.
    /// Only the opening path marks the event handled.
    /// </summary>
    private void OnOpenOrCloseMouseDown(object sender, MouseButtonEventArgs e)
    {
      if (closedElement == null)
      {
        OpendElementMouseDown(e);
      }
      else if (closedElement.Visibility == Visibility.Visible)
      {
        ClosedElementMouseDown(e);
        e.Handled = true;
      }
      else
      {
        OpendElementMouseDown(e);
      }
    }

    /// <summary>
    /// Closes only when the width crosses the threshold downward: 120 to 80 closes, 120 to exactly
    /// 90 also closes, and 80 to 70 does nothing because the view could not have been opened there.
    /// </summary>
    private void OnSizeChange(object sender, SizeChangedEventArgs e)
    {
      if (!e.WidthChanged)
        return;

      var newSize = e.NewSize;
      var oldSize = e.PreviousSize;

      if (oldSize.Width <= MinSizeForSatelliteView)
        return;

      if (newSize.Width > MinSizeForSatelliteView)
        return;

      CloseSatelliteView();
    }

    private void OpendElementMouseDown(MouseButtonEventArgs e)
    {
      if (e.LeftButton != MouseButtonState.Pressed)
        return;

      CloseSatelliteView();
    }

    /// <summary>
    /// Shows the closed element only when a provider exists, the item can expand and it is not
    /// expanded. The opened element and both check boxes use the opposite expanded test, so the two
    /// groups are never visible at the same time.
    /// </summary>
    private void SetExpander()
    {
      var item = this.DataContext as ITimelineItem;

      if (item == null || item.Context == null)
        return;

      if (closedElement == null)
        return;

      var interval = item.Context.GNSSIntervalDataProvider();

      closedElement.Visibility = interval == null || !item.CanExpand || item.IsExpanded
          ? Visibility.Collapsed
          : Visibility.Visible;

      if (openedElement != null)
        openedElement.Visibility = interval == null || !item.CanExpand || !item.IsExpanded
                              ? Visibility.Collapsed
                              : Visibility.Visible;

      if (cnoCheckBox != null)
        cnoCheckBox.Visibility = interval == null || !item.CanExpand || !item.IsExpanded
                              ? Visibility.Collapsed
                              : Visibility.Visible;

      if (elevationCheckBox != null)
        elevationCheckBox.Visibility = interval == null || !item.CanExpand || !item.IsExpanded
                              ? Visibility.Collapsed
                              : Visibility.Visible;
    }
  }
}
