/*
 * Hosts content in a popup that is positioned next to a target element, draws a pointer toward
 * that target, and closes according to a chosen closing behavior. OnApplyTemplate fetches the
 * template parts and switches the popup to custom placement, so CustomPopupPlacementCallback picks
 * the side and queues SetIndicator to aim the border's pointer. When the popup opens,
 * WindowedFlyoutOpened hooks a FlyoutMessageFilter into the target's window chain and the main
 * window, and subscribes to their move and resize events so the popup is repositioned. PopupClosed
 * undoes those hooks. The filter closes the flyout through CloseFlyout, which clears IsOpen.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media.Animation;
using Caliburn.Micro;
using Alrinor.Sprout.Windows.Controls.Properties;
using NLog;
using LogManager = NLog.LogManager;

using Alrinor.Sprout.Utility;
using Action = System.Action;

namespace Alrinor.Sprout.Windows.Controls
{
  public class EnhancedFlyout : ContentControl
  {
    public static readonly DependencyProperty AcceptButtonTextProperty = DependencyProperty.Register("AcceptButtonText", typeof(string), typeof(EnhancedFlyout), new PropertyMetadata(Alrinor.Sprout.Windows.Controls.Properties.Resources.Ok));

    public static readonly DependencyProperty AcceptCommandProperty = DependencyProperty.Register("AcceptCommand", typeof(ICommand), typeof(EnhancedFlyout), new PropertyMetadata((PropertyChangedCallback) null));

    public static readonly DependencyProperty AllowTargetMoveAndResizeProperty = DependencyProperty.Register("AllowTargetMoveAndResize", typeof(bool), typeof(EnhancedFlyout), new PropertyMetadata(true, OnAllowTargetMoveAndResizeChanged));

    public static readonly DependencyProperty CancelButtonTextProperty = DependencyProperty.Register("CancelButtonText", typeof(string), typeof(EnhancedFlyout), new PropertyMetadata(Alrinor.Sprout.Windows.Controls.Properties.Resources.Cancel));

    public static readonly DependencyProperty CancelCommandProperty = DependencyProperty.Register("CancelCommand", typeof(ICommand), typeof(EnhancedFlyout), new PropertyMetadata(null, OnCancelCommandChanged));

    public static readonly DependencyProperty CloseOnButtonClickProperty = DependencyProperty.Register("CloseOnButtonClick", typeof(bool), typeof(EnhancedFlyout), new PropertyMetadata(false));

    public static readonly DependencyProperty ClosingBehaviorProperty = DependencyProperty.Register("ClosingBehavior", typeof(FlyoutClosingBehavior), typeof(EnhancedFlyout), new PropertyMetadata(FlyoutClosingBehavior.Default, OnClosingBehaviorChanged));

    public static readonly DependencyProperty IsOpenProperty = DependencyProperty.Register("IsOpen", typeof(bool), typeof(EnhancedFlyout), new PropertyMetadata(false));

    /// <summary>
    /// The value is in seconds: WindowedFlyoutOpened passes it to TimeSpan.FromSeconds, and zero or
    /// less skips the fade-in.
    /// </summary>
    public static readonly DependencyProperty OpenAnimationDuractionProperty = DependencyProperty.Register("OpenAnimationDuraction", typeof(double), typeof(EnhancedFlyout), new PropertyMetadata(0d));

    public static readonly DependencyProperty PlacementProperty = DependencyProperty.Register("Placement", typeof(FlyoutPlacement), typeof(EnhancedFlyout), new PropertyMetadata(FlyoutPlacement.Bottom, OnPlacementPropertyChanged));

    public static readonly DependencyProperty PlacementTargetProperty = DependencyProperty.Register("PlacementTarget", typeof(UIElement), typeof(EnhancedFlyout), new PropertyMetadata(null, OnPlacementTargetChanged));

    public static readonly DependencyProperty TitleProperty = DependencyProperty.Register("Title", typeof(string), typeof(EnhancedFlyout), new PropertyMetadata(null));

    private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

    /// <summary>
    /// Filled once by the static constructor from Popup's non-public UpdatePosition method; it
    /// stays null if that method is not found.
    /// </summary>
    private static readonly Action<Popup> UpdatePositionAction;

    /// <summary>
    /// Holds the closing flags, the popup and the parent window handle, and it is the hook added to
    /// each parent window's message loop while the popup is open.
    /// </summary>
    private readonly FlyoutMessageFilter messageFilter;

    /// <summary>
    /// Windows whose LocationChanged and SizeChanged events and message hooks were attached on
    /// open, so PopupClosed can detach exactly those and then empty the list.
    /// </summary>
    private readonly List<Window> parentWindows;

    private ButtonBase acceptButton;

    private ButtonBase cancelButton;

    private FlyoutBorder flyoutBorder;

    /// <summary>
    /// Set when the pointer enters the popup and cleared by the next mouse down that finds Content
    /// to be an IInputElement.
    /// </summary>
    private bool forceActiveWindowOnNextClick;

    private Popup popup;

    /// <summary>
    /// Coalesces the several placement callbacks of one layout pass into a single queued
    /// SetIndicator call.
    /// </summary>
    private bool setIndicatorPending;

    [SuppressMessage("Maintainability", "Sprout0201:MethodTooLong", Justification = "<Pending>")]
    static EnhancedFlyout()
    {
      // Popup exposes no public way to recompute its position, so the instance method is looked up
      // by name and bound as an open delegate taking the popup as its first argument.
      MethodInfo method = typeof(Popup).GetMethod("UpdatePosition", BindingFlags.Instance | BindingFlags.NonPublic);
      if ((MethodInfo) null == method)
      {
        return;
      }

      UpdatePositionAction = (Action < Popup > ) method.CreateDelegate(typeof(Action < Popup >));
    }

    public EnhancedFlyout()
    {
      this.parentWindows = new List<Window>();
      // AllowTargetMoveAndResize is read here while it still has its default of true; later
      // changes reach the filter through OnAllowTargetMoveAndResizeChanged.
      this.messageFilter = new FlyoutMessageFilter {
        CloseFlyout = new Action(this.CloseFlyout),
        AllowTargetMoveAndResize = this.AllowTargetMoveAndResize
      };
      // Applies the default ClosingBehavior to the filter, because the property callback only runs
      // when the value changes.
      this.SetMessageFiler();
      this.KeyDown += this.EnhancedFlyoutKeyDown;
    }

    public string AcceptButtonText
    {
      get
      {
        return (string) this.GetValue(EnhancedFlyout.AcceptButtonTextProperty);
      }

      set
      {
        this.SetValue(EnhancedFlyout.AcceptButtonTextProperty, (object) value);
      }
    }

    public ICommand AcceptCommand
    {
      get
      {
        return (ICommand) this.GetValue(EnhancedFlyout.AcceptCommandProperty);
      }

      set
      {
        this.SetValue(EnhancedFlyout.AcceptCommandProperty, (object) value);
      }
    }

    public bool AllowTargetMoveAndResize
    {
      get
      {
        return (bool) this.GetValue(EnhancedFlyout.AllowTargetMoveAndResizeProperty);
      }

      set
      {
        this.SetValue(EnhancedFlyout.AllowTargetMoveAndResizeProperty, value);
      }
    }

    public string CancelButtonText
    {
      get
      {
        return (string) this.GetValue(EnhancedFlyout.CancelButtonTextProperty);
      }

      set
      {
        this.SetValue(EnhancedFlyout.CancelButtonTextProperty, value);
      }
    }

    public ICommand CancelCommand
    {
      get
      {
        return (ICommand) this.GetValue(EnhancedFlyout.CancelCommandProperty);
      }

      set
      {
        this.SetValue(EnhancedFlyout.CancelCommandProperty, value);
      }
    }

    public bool CloseOnButtonClick
    {
      get
      {
        return (bool) this.GetValue(EnhancedFlyout.CloseOnButtonClickProperty);
      }

      set
      {
        this.SetValue(EnhancedFlyout.CloseOnButtonClickProperty, value);
      }
    }

    public FlyoutClosingBehavior ClosingBehavior
    {
      get
      {
        return (FlyoutClosingBehavior) this.GetValue(EnhancedFlyout.ClosingBehaviorProperty);
      }

      set
      {
        this.SetValue(EnhancedFlyout.ClosingBehaviorProperty, value);
      }
    }

    public bool IsOpen
    {
      get
      {
        return (bool) this.GetValue(EnhancedFlyout.IsOpenProperty);
      }

      set
      {
        this.SetValue(EnhancedFlyout.IsOpenProperty, value);
      }
    }

    public double OpenAnimationDuraction
    {
      get
      {
        return (double) this.GetValue(EnhancedFlyout.OpenAnimationDuractionProperty);
      }

      set
      {
        this.SetValue(EnhancedFlyout.OpenAnimationDuractionProperty, value);
      }
    }

    public FlyoutPlacement Placement
    {
      get
      {
        return (FlyoutPlacement) this.GetValue(EnhancedFlyout.PlacementProperty);
      }

      set
      {
        this.SetValue(EnhancedFlyout.PlacementProperty, value);
      }
    }

    public UIElement PlacementTarget
    {
      get
      {
        return (UIElement) this.GetValue(EnhancedFlyout.PlacementTargetProperty);
      }

      set
      {
        this.SetValue(EnhancedFlyout.PlacementTargetProperty, value);
      }
    }

    public string Title
    {
      get
      {
        return (string) this.GetValue(EnhancedFlyout.TitleProperty);
      }

      set
      {
        this.SetValue(EnhancedFlyout.TitleProperty, value);
      }
    }

    internal FlyoutBorder Border
    {
      get
      {
        return this.flyoutBorder;
      }
    }

    /// <summary>
    /// Falls back to the logical parent when no explicit target is set, and is null when that
    /// parent is not a UIElement.
    /// </summary>
    internal UIElement InternalPlacementTarget
    {
      get
      {
        return this.PlacementTarget ?? this.Parent as UIElement;
      }
    }

    /// <summary>
    /// Reports whether the static constructor found Popup's UpdatePosition, which UpdatePosition
    /// calls through the delegate.
    /// </summary>
    internal bool IsUpdateDelegateCreated
    {
      get
      {
        return EnhancedFlyout.UpdatePositionAction != null;
      }
    }

    internal Popup Popup
    {
      get
      {
        return this.popup;
      }
    }

    /// <summary>
    /// Caliburn.Micro finds the view for the view model, binds the two, and makes the view this
    /// control's content.
    /// </summary>
    public void Bind(PropertyChangedBase viewmodel)
    {
      var uiElement = ViewLocator.LocateForModel(viewmodel, null, null);
      ViewModelBinder.Bind(viewmodel, uiElement, null);
      Content = uiElement;
    }

    public override void OnApplyTemplate()
    {
      base.OnApplyTemplate();
      // Detaching from the previous template parts first keeps a re-applied template from leaving
      // handlers on old elements or running them twice.
      if (null != this.popup)
      {
        this.popup.Opened -= this.WindowedFlyoutOpened;
        this.popup.PlacementTarget = null;
        this.popup.CustomPopupPlacementCallback = null;
      }

      if (null != this.acceptButton)
      {
        this.acceptButton.Click -= this.AcceptButtonClick;
      }

      if (null != this.cancelButton)
      {
        this.cancelButton.Click -= this.CancelButtonClick;
      }

      // Each part is optional and is null when missing, but a part with that name and a different
      // type makes the cast throw.
      this.popup = (Popup) GetTemplateChild("PART_Popup");
      this.flyoutBorder = (FlyoutBorder) GetTemplateChild("PART_Border");
      this.acceptButton = (ButtonBase) GetTemplateChild("PART_AcceptButton");
      this.cancelButton = (ButtonBase) GetTemplateChild("PART_CancelButton");
      if (null != this.acceptButton)
      {
        this.acceptButton.Click += this.AcceptButtonClick;
      }

      if (null != this.cancelButton)
      {
        this.cancelButton.Click += this.CancelButtonClick;
        // The cancel button only shows when a CancelCommand exists; OnCancelCommandChanged keeps
        // this in step afterwards.
        this.cancelButton.Visibility = null == this.CancelCommand ? Visibility.Collapsed : Visibility.Visible;
      }

      // Without a popup the flyout cannot open, so no placement or filter setup is done.
      if (null == this.popup)
      {
        return;
      }

      this.popup.Opened += this.WindowedFlyoutOpened;
      this.popup.PlacementTarget = this.InternalPlacementTarget;
      this.popup.CustomPopupPlacementCallback = this.CustomPopupPlacementCallback;
      // Custom mode makes the popup ask CustomPopupPlacementCallback for candidate positions
      // instead of using a built-in placement.
      this.popup.Placement = PlacementMode.Custom;
      this.messageFilter.Popup = this.popup;
    }

    
    private static void OnAllowTargetMoveAndResizeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      ((EnhancedFlyout) d).OnAllowTargetMoveAndResizeChanged(e);
    }

    private static void OnCancelCommandChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      ((EnhancedFlyout) d).OnCancelCommandChanged(e);
    }

    private static void OnClosingBehaviorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      ((EnhancedFlyout) d).OnClosingBehaviorChanged(e);
    }

    private static void OnPlacementPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      ((EnhancedFlyout) d).OnPlacementPropertyChanged(e);
    }

    private static void OnPlacementTargetChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      ((EnhancedFlyout) d).OnPlacementTargetChanged(e);
    }

    /// <summary>
    /// The click only closes the flyout when CloseOnButtonClick is set; any AcceptCommand is
    /// assumed to be run by the button's own binding.
    /// </summary>
    private void AcceptButtonClick(object sender, RoutedEventArgs e)
    {
      if (!this.CloseOnButtonClick)
      {
        return;
      }

      this.IsOpen = false;
    }

    private void CancelButtonClick(object sender, RoutedEventArgs e)
    {
      if (!this.CloseOnButtonClick)
      {
        return;
      }

      this.IsOpen = false;
    }

    /// <summary>
    /// Returns candidate offsets relative to the target, in order of preference; the popup uses the
    /// first one that fits on screen and moves on to the next otherwise.
    /// </summary>
    private CustomPopupPlacement[] CustomPopupPlacementCallback(Size popupSize, Size targetSize, Point offset)
    {
      // SetIndicator is queued at Render priority so that it runs after the popup has been placed
      // and can measure screen positions; the flag stops repeated callbacks from queueing more
      // than one call.
      if (!this.setIndicatorPending)
      {
        this.setIndicatorPending = true;
        this.popup.Dispatcher.BeginInvoke(new Action(this.SetIndicator), System.Windows.Threading.DispatcherPriority.Render);
      }

      // The offsets are the popup's top-left corner with a one-pixel gap from the target. For a
      // 100×40 target and a 200×80 popup, the variable named top is (-50, 41), just below the
      // target; bottom is (-50, -81), just above it; left is (-201, -20); right is (101, -20).
      var top    = new CustomPopupPlacement(new Point(targetSize.Width / 2 - popupSize.Width / 2, targetSize.Height + 1), PopupPrimaryAxis.Horizontal);
      var bottom = new CustomPopupPlacement(new Point(targetSize.Width / 2 - popupSize.Width / 2, -popupSize.Height - 1), PopupPrimaryAxis.Horizontal);
      var left   = new CustomPopupPlacement(new Point(-popupSize.Width - 1, targetSize.Height / 2 - popupSize.Height / 2), PopupPrimaryAxis.Vertical);
      var right  = new CustomPopupPlacement(new Point(targetSize.Width + 1, targetSize.Height / 2 - popupSize.Height / 2), PopupPrimaryAxis.Vertical);
      switch (this.Placement)
      {
        case FlyoutPlacement.Top:
          return new[]
          {
            bottom, top, right, left
          };
        // With Placement set to Bottom, the offset below the target is tried first, then the one
        // above it, then the side offsets.
        case FlyoutPlacement.Bottom:
          return new[]
          {
            top, bottom, right, left
          };
        case FlyoutPlacement.Right:
          return new[]
          {
            right, left, bottom, top
          };
        case FlyoutPlacement.Left:
          return new[]
          {
            left, right, bottom, top
          };
        // Any other placement value gets the same order as Top, trying the offset above the target
        // first.
        default:
          return new[]
          {
            bottom, top, right, left
          };
      }
    }

    private void EnhancedFlyoutKeyDown(object sender, KeyEventArgs e)
    {
      // CloseOnEscape is only true under the Default closing behavior, so Modal and CloseByUser
      // flyouts ignore Escape.
      if (e.Key == Key.Escape && this.messageFilter.CloseOnEscape)
      {
        this.messageFilter.CloseFlyout();
      }
    }

    private void OnAllowTargetMoveAndResizeChanged(DependencyPropertyChangedEventArgs e)
    {
      this.messageFilter.AllowTargetMoveAndResize = (bool) e.NewValue;
    }

    private void OnCancelCommandChanged(DependencyPropertyChangedEventArgs e)
    {
      if (null == this.cancelButton)
      {
        return;
      }

      this.cancelButton.Visibility = null == e.NewValue ? Visibility.Collapsed : Visibility.Visible;
    }

    private void OnClosingBehaviorChanged(DependencyPropertyChangedEventArgs e)
    {
      this.SetMessageFiler();
    }

    /// <summary>
    /// Marks that the pointer is over the popup, so that the next mouse down can move activation to
    /// the parent window.
    /// </summary>
    private void OnMouseEnter(object sender, MouseEventArgs e)
    {
      this.forceActiveWindowOnNextClick = true;
    }

    private void OnPlacementPropertyChanged(DependencyPropertyChangedEventArgs e)
    {
      // A closed popup is positioned again when it next opens, so nothing needs to be done here.
      if (!this.IsOpen)
      {
        return;
      }

      this.UpdatePosition();
    }

    private void OnPlacementTargetChanged(DependencyPropertyChangedEventArgs e)
    {
      if (null != this.popup)
      {
        // UpdatePosition returns early unless the popup is open, so a new target set while closed
        // only takes effect on the next open.
        this.popup.PlacementTarget = (UIElement) e.NewValue;
      }

      this.UpdatePosition();
    }

    private void OnPreviewMouseDown(object sender, MouseButtonEventArgs e)
    {
      if (!this.forceActiveWindowOnNextClick)
      {
        return;
      }

      // If Content is not an input element, the flag stays set and the check runs again on the
      // next click.
      if (!(this.Content is IInputElement inputElement))
      {
        return;
      }

      // Activating the parent window only when focus is outside the content avoids pulling focus
      // away from a control the user is already typing in.
      if (!inputElement.IsKeyboardFocusWithin)
      {
        this.messageFilter.ActivateParentWindow();
      }

      this.forceActiveWindowOnNextClick = false;
    }

    /// <summary>
    /// Runs when the popup closes. Events are detached from every recorded window, but the message
    /// hook is only removed from a window that still has a handle and an HwndSource.
    /// </summary>
    private void PopupClosed(object sender, EventArgs e)
    {
      foreach (var window in this.parentWindows)
      {
        window.LocationChanged -= this.WindowPositionOrSizeChange;
        window.SizeChanged -= this.WindowPositionOrSizeChange;
        this.popup.Closed -= this.PopupClosed;
        var wndHelper = new WindowInteropHelper(window);
        if (IntPtr.Zero == wndHelper.Handle)
        {
          continue;
        }

        var source = HwndSource.FromHwnd(wndHelper.Handle);
        if (null == source)
        {
          continue;
        }

        source.RemoveHook(this.messageFilter.WndProc);
      }

      this.parentWindows.Clear();
    }

    /// <summary>
    /// Aims the border's pointer at the target by comparing the screen rectangles of both elements
    /// once the popup has been placed.
    /// </summary>
    private void SetIndicator()
    {
      this.setIndicatorPending = false;
      var borderElement = this.flyoutBorder;
      // PointToScreen needs both elements attached to a presentation source; otherwise the pointer
      // is left unchanged.
      if (!(this.InternalPlacementTarget is FrameworkElement targetElement) || null == borderElement || null == PresentationSource.FromVisual(targetElement) || null == PresentationSource.FromVisual(borderElement))
      {
        return;
      }

      var borderPoint = borderElement.PointToScreen(new Point(0d, 0d));
      var targetPoint = targetElement.PointToScreen(new Point(0d, 0d));
      var borderRect  = new Rect(borderPoint, new Size(borderElement.ActualWidth, borderElement.ActualHeight));
      var targetRect  = new Rect(targetPoint, new Size(targetElement.ActualWidth, targetElement.ActualHeight));
      // A border lying entirely above the target points down and one entirely below points up;
      // otherwise the horizontal edges decide between left and right.
      if (borderRect.Bottom < targetRect.Top)
      {
        this.flyoutBorder.PointerDirection = PointerDirection.Down;
      }
      else if (borderRect.Top > targetRect.Bottom)
      {
        this.flyoutBorder.PointerDirection = PointerDirection.Up;
      }
      else if (targetRect.Left < borderRect.Right)
      {
        this.flyoutBorder.PointerDirection = PointerDirection.Left;
      }
      else if (borderRect.Left < targetRect.Right)
      {
        this.flyoutBorder.PointerDirection = PointerDirection.Right;
      }
      else
      {
        this.flyoutBorder.PointerDirection = PointerDirection.None;
      }
    }

    /// <summary>
    /// Maps ClosingBehavior to the filter flags. Default closes on target clicks, on Escape and
    /// when the target's window is deactivated; Modal only filters target clicks; CloseByUser turns
    /// every flag off. Values not listed here leave the flags as they were.
    /// </summary>
    private void SetMessageFiler()
    {
      switch (this.ClosingBehavior)
      {
        case FlyoutClosingBehavior.Default:
          this.messageFilter.CloseAnTargetClick       = true;
          this.messageFilter.CloseOnEscape            = true;
          this.messageFilter.FilterTargetClicks       = true;
          this.messageFilter.CloseAndTargetDeactivated = true;
          return;
        case FlyoutClosingBehavior.Modal:
          this.messageFilter.CloseAnTargetClick       = false;
          this.messageFilter.CloseOnEscape            = false;
          this.messageFilter.FilterTargetClicks       = true;
          this.messageFilter.CloseAndTargetDeactivated = false;
          return;
        case FlyoutClosingBehavior.CloseByUser:
          this.messageFilter.CloseAnTargetClick       = false;
          this.messageFilter.CloseOnEscape            = false;
          this.messageFilter.FilterTargetClicks       = false;
          this.messageFilter.CloseAndTargetDeactivated = false;
          return;
      }
    }

    /// <summary>
    /// The reflected method only makes sense on an open popup, so calls for a missing or closed
    /// popup are ignored.
    /// </summary>
    private void UpdatePosition()
    {
      if (null == this.popup)
      {
        return;
      }


      if (!this.popup.IsOpen)
      {
        return;
      }

      EnhancedFlyout.UpdatePositionAction(this.popup);
    }

    private void WindowedFlyoutOpened(object sender, EventArgs e)
    {
      // Fades the border in from transparent to opaque over the configured number of seconds.
      var openAnimationDuration = this.OpenAnimationDuraction;
      if (openAnimationDuration > 0)
      {
        this.flyoutBorder.BeginAnimation(OpacityProperty, new DoubleAnimation(0, 1, new Duration(TimeSpan.FromSeconds(openAnimationDuration))));
      }

      this.parentWindows.Clear();
      var targetElement   = this.InternalPlacementTarget;
      var currentWindow = (null != targetElement ? Window.GetWindow(targetElement) : null);
      // When Window.GetWindow cannot resolve the target, the logical parents are walked up to the
      // first one whose type name is exactly "Panel", and the window is taken from that element.
      if (null != targetElement && null == currentWindow)
      {
        var internalPlacementTarget = targetElement as DependencyObject;
        while (null != (internalPlacementTarget = LogicalTreeHelper.GetParent(internalPlacementTarget)))
        {
          if (internalPlacementTarget.GetType().Name == "Panel")
          {
            currentWindow = Window.GetWindow(internalPlacementTarget);
            break;
          }
        }
      }
      
      // Cleared before each open so that the first window that gets a hook below, the one nearest
      // the target, becomes the filter's parent window.
      this.messageFilter.ParentWindow = IntPtr.Zero;
      if (null != targetElement && null == currentWindow)
      {
        EnhancedFlyout.Logger.Warn(CultureInfo.InvariantCulture, "Parent target Window was not found. Window o Element: {0}", targetElement);
      }

      // Walks from the target's window through its logical Window parents, attaching repositioning
      // handlers and the message hook to each, and records every window for PopupClosed.
      while (null != currentWindow)
      {
        currentWindow.LocationChanged += this.WindowPositionOrSizeChange;
        currentWindow.SizeChanged += this.WindowPositionOrSizeChange;
        this.popup.Closed += this.PopupClosed;
        var wndHelper = new WindowInteropHelper(currentWindow);
        var source    = HwndSource.FromHwnd(wndHelper.Handle);
        if (null != source)
        {
          source.AddHook(this.messageFilter.WndProc);
          if (IntPtr.Zero == this.messageFilter.ParentWindow)
          {
            this.messageFilter.ParentWindow = source.Handle;
          }
        }

        this.parentWindows.Add(currentWindow);
        currentWindow = currentWindow.Parent as Window;
      }

      // The main window is also watched and hooked when it is not already in the chain, but its
      // handle never becomes the filter's ParentWindow.
      var mainWindow = Application.Current.MainWindow;
      if (mainWindow != null && !this.parentWindows.Contains(mainWindow))
      {
        mainWindow.LocationChanged += this.WindowPositionOrSizeChange;
        mainWindow.SizeChanged     += this.WindowPositionOrSizeChange;
        this.popup.Closed          += this.PopupClosed;
        var wndHelper = new WindowInteropHelper(mainWindow);
        var source    = HwndSource.FromHwnd(wndHelper.Handle);
        if (null != source)
        {
          source.AddHook(this.messageFilter.WndProc);
        }

        this.parentWindows.Add(mainWindow);
      }

      this.popup.PreviewMouseDown += this.OnPreviewMouseDown;
      this.popup.MouseEnter      += this.OnMouseEnter;
    }

    /// <summary>
    /// Keeps the popup next to its target when any watched window moves or resizes.
    /// </summary>
    private void WindowPositionOrSizeChange(object sender, EventArgs e)
    {
      this.UpdatePosition();
    }

    /// <summary>
    /// Given to the message filter as its close callback and also used for Escape, so every
    /// automatic close goes through IsOpen.
    /// </summary>
    private void CloseFlyout()
    {
      this.IsOpen = false;
    }
  }
}
