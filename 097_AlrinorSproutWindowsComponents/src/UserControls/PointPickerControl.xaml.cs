/*
 * A WPF control that lets the user choose a 3D point from a flyout of technical points, and shows
 * how the current document perspective represents that point. Dependency properties carry the
 * bound inputs. Changes to the document context or the point raise PropertyChanged for
 * PointRepresentation so bindings read it again, and filter changes are pushed into the flyout
 * view model. Opening the flyout activates its view model and closing deactivates it. Accept
 * copies the view model's selected technical point into Point before closing, while cancel only
 * closes.
 */
namespace Alrinor.Sprout.Windows.Components.UserControls
{
  using System;
  using System.ComponentModel;
  using System.Windows;
  using System.Windows.Controls;
  using System.Windows.Input;

  using Alrinor.Sprout.Dom;
  using Alrinor.Sprout.Geometry.Contracts;
  using Alrinor.Sprout.Windows.Components.Contracts;
  using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;

  using Caliburn.Micro;
  using Alrinor.Sprout.Dom.Features;

  /// <summary>
  /// Interaction logic for PointPickerControl.xaml
  /// </summary>
  public partial class PointPickerControl : UserControl, INotifyPropertyChanged
  {
    #region Fields

    /// <summary>
    /// A new context can change the perspective that PointRepresentation reads, so its callback
    /// raises a change notification for that property.
    /// </summary>
    public static readonly DependencyProperty DocumentContextProperty = DependencyProperty.Register("DocumentContext", typeof(IDocumentContext), typeof(PointPickerControl), new PropertyMetadata(null, OnDocumentContextChagned));
    public static readonly DependencyProperty FlyoutDisplayNameProperty = DependencyProperty.Register("FlyoutDisplayName", typeof(string), typeof(PointPickerControl));
    public static readonly DependencyProperty IsPointRepresentationVisibleProperty = DependencyProperty.Register("IsPointRepresentationVisible", typeof(bool), typeof(PointPickerControl), new PropertyMetadata(true));
    public static readonly DependencyProperty PlacementTargetProperty = DependencyProperty.Register("PlacementTarget", typeof(UIElement), typeof(PointPickerControl), new PropertyMetadata(null));
    /// <summary>
    /// The metadata is given only a change callback, so the default value is null.
    /// </summary>
    public static readonly DependencyProperty PointProperty = DependencyProperty.Register("Point", typeof(IPoint3), typeof(PointPickerControl), new PropertyMetadata(OnSelectedPointChanged));
    /// <summary>
    /// Each new filter is forwarded to the flyout view model by OnTechnicalPointFilterChanged, with
    /// a default of null.
    /// </summary>
    public static readonly DependencyProperty TechnicalPointFilterProperty = DependencyProperty.Register("TechnicalPointFilter", typeof(Func<ITechnicalPoint, bool>), typeof(PointPickerControl), new PropertyMetadata(OnTechnicalPointFilterChanged));

    /// <summary>
    /// Defaults to false and is only stored here.
    /// </summary>
    public static readonly DependencyProperty IsReadOnlyProperty =
        DependencyProperty.Register("IsReadOnly", typeof(bool), typeof(PointPickerControl), new PropertyMetadata(false));
    
    /// <summary>
    /// IsFlyoutOpen is a plain CLR property with manual notification, so this field is its only
    /// storage.
    /// </summary>
    private bool isFlyoutOpen;
    
    #endregion
    
    #region ctor

    /// <summary>
    /// Initializes a new instance of the <see cref="PointPickerControl" /> class.
    /// </summary>
    public PointPickerControl()
    {
      this.AcceptFlyoutCommand = new DelegateCommand(OnAcceptFlyout);
      this.CancelFlyoutCommand = new DelegateCommand(OnCancelFlyout);
      // The filter read here is still the null default, because no binding has been applied yet,
      // so later values reach the view model only through OnTechnicalPointFilterChanged.
      this.FlyoutViewModel     = new SelectTechnicalPointFlyoutViewModel(this.TechnicalPointFilter);

      InitializeComponent();
    }
    #endregion

    #region Properties

    public ICommand AcceptFlyoutCommand  { get; private set; }
    public ICommand CancelFlyoutCommand  { get; private set; }
    public IDocumentContext DocumentContext
    {
      get { return (IDocumentContext)this.GetValue(PointPickerControl.DocumentContextProperty); }
      set { this.SetValue(PointPickerControl.DocumentContextProperty, value); }
    }
    public string FlyoutDisplayName
    {
      get
      {
        return (string)this.GetValue(PointPickerControl.FlyoutDisplayNameProperty);
      }

      set
      {
        this.SetValue(PointPickerControl.FlyoutDisplayNameProperty, value);
      }
    }

    public SelectTechnicalPointFlyoutViewModel FlyoutViewModel { get; private set; }

    public bool IsFlyoutOpen
    {
      get { return this.isFlyoutOpen; }
      set
      {
        // Repeated sets of the same value return early, so the view model is never activated or
        // deactivated twice in a row and no duplicate notification is raised.
        if (this.isFlyoutOpen == value)
        {
          return;
        }

        this.isFlyoutOpen = value;
        // Deactivate(false) deactivates the Caliburn screen without closing it, so the same view
        // model can be activated again the next time the flyout opens.
        if (this.isFlyoutOpen)
        {
          ((IActivate)this.FlyoutViewModel).Activate();
        }
        else
        {
          ((IDeactivate)this.FlyoutViewModel).Deactivate(false);
        }

        NotifyOfPropertyChange("IsFlyoutOpen");
      }
    }
    /// <summary>
    /// Property selector for IsPointRepresentationVisible dependency property.
    /// </summary>
    public bool IsPointRepresentationVisible
    {
      get { return (bool)this.GetValue(PointPickerControl.IsPointRepresentationVisibleProperty); }
      set { this.SetValue(PointPickerControl.IsPointRepresentationVisibleProperty, value); }
    }

    public bool IsReadOnly
    {
        get { return (bool)GetValue(IsReadOnlyProperty); }
        set { SetValue(IsReadOnlyProperty, value); }
    }
    public UIElement PlacementTarget
    {
      get { return (UIElement)this.GetValue(PointPickerControl.PlacementTargetProperty); }
      set { this.SetValue(PointPickerControl.PlacementTargetProperty, value); }
    }
    /// <summary>
    /// Property selector for Point dependency property.
    /// </summary>
    public IPoint3 Point
    {
      get { return (IPoint3)this.GetValue(PointPickerControl.PointProperty); }
      set { this.SetValue(PointPickerControl.PointProperty, value); }
    }

    /// <summary>
    /// This is recomputed on every read and never cached. It stays current only because the
    /// DocumentContext and Point callbacks raise its notification.
    /// </summary>
    public EntityRepresentation PointRepresentation
    {
      get
      {
        return GetPointRepresentation(this.Point);
      }
    }

    public Func<ITechnicalPoint, bool> TechnicalPointFilter
    {
      get { return (Func<ITechnicalPoint, bool>)GetValue(PointPickerControl.TechnicalPointFilterProperty); }
      set { SetValue(PointPickerControl.TechnicalPointFilterProperty, value); }
    }
    #endregion Properties

    #region Events

    /// <summary>
    /// Occurs when a property value changes.
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged;
    #endregion Events

    #region Methods

    /// <summary>
    /// The handler is copied to a local first, so an unsubscribe between the null check and the
    /// call cannot cause a null invocation.
    /// </summary>
    protected void NotifyOfPropertyChange(string propertyName)
    {
        var handler = this.PropertyChanged;
        if (handler != null)
        {
            handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    private static void OnDocumentContextChagned(object d, DependencyPropertyChangedEventArgs e)
    {
      // The null guard ignores any object that is not this control type.
      var control = d as PointPickerControl;
      if (control == null)
      {
        return;
      }

      control.NotifyOfPropertyChange("PointRepresentation");
    }

    private static void OnSelectedPointChanged(object d, DependencyPropertyChangedEventArgs e)
    {
      var control = d as PointPickerControl;
      if (control == null)
      {
        return;
      }

      control.NotifyOfPropertyChange("PointRepresentation");
    }

    private static void OnTechnicalPointFilterChanged(object d, DependencyPropertyChangedEventArgs e)
    {
      var control = d as PointPickerControl;
      if (control == null)
      {
        return;
      }

      // This keeps the view model's filter equal to the bound filter after construction.
      control.FlyoutViewModel.TechnicalPointFilter = control.TechnicalPointFilter;
    }

    /// <summary>
    /// The null-conditional handles both a missing context and a missing perspective, and a
    /// disposed perspective is also treated as Undefined. Only a live perspective's
    /// RepresentationProvider is asked for the representation.
    /// </summary>
    private EntityRepresentation GetPointRepresentation(IPoint3 point)
    {
      if (this.DocumentContext?.Perspective == null)
      {
        return EntityRepresentation.Undefined;
      }

      if (this.DocumentContext.Perspective.IsDisposed)
      {
        return EntityRepresentation.Undefined;
      }

      return this.DocumentContext.Perspective.RepresentationProvider.GetPointRepresentation(point);
    }

    /// <summary>
    /// Point is set first, which raises PointRepresentation through OnSelectedPointChanged. The
    /// selection is therefore read while the view model is still active, before closing deactivates
    /// it.
    /// </summary>
    private void OnAcceptFlyout(object obj)
    { 
      this.Point = this.FlyoutViewModel.SelectedTechnicalPoint;
      this.IsFlyoutOpen = false;
    }

    /// <summary>
    /// Cancelling leaves Point unchanged and only closes the flyout, which deactivates its view
    /// model.
    /// </summary>
    private void OnCancelFlyout(object obj)
    { 
      this.IsFlyoutOpen = false;
    }
    #endregion Methods
  }
}
