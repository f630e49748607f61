/*
 * Shows an image with an overlay of markers for image observations and lets the user pick a pixel
 * position for the selected observation with the mouse. Items in ItemsSource that wrap an
 * ImageObservationGridViewModel become ImageObservationLocationViewModel entries in a private
 * collection that feeds the overlay. Measured observations appear at their stored pixel
 * coordinates, while projected or picked positions are kept as entries that do not forward
 * modifications. A left click picks at once, and a right click stores a position that a context
 * menu "Use point" command later picks at. Scale, wheel zoom and viewport changes keep the marker
 * render positions in step with the image, and PointMarkChangedCommand runs after each pick inside
 * the image and on each marker removal.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Comparer;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Windows.Components.Wizards.GroundControlPointsWizard.ViewModels;
using Alrinor.Sprout.Windows.Controls;
using Alrinor.Sprout.Windows.Controls.Converters;
using Alrinor.Sprout.Windows.Controls.Primitives;
using Alrinor.Sprout.Windows.Controls.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;
using Telerik.Windows.Controls;
#endregion

namespace Alrinor.Sprout.Windows.Components.Wizards.GroundControlPointsWizard.Views
{
  public partial class GroundControlPointsMarkingTool : IWeakEventListener<NotifyCollectionChangedEventArgs>
  {
    #region Dependency Property backers
    public static readonly DependencyProperty AncestorDataContextProperty =
        DependencyProperty.Register(
            "AncestorDataContext", 
            typeof(object), 
            typeof(GroundControlPointsMarkingTool));
        
    public static readonly DependencyProperty HighlightProperty =
        DependencyProperty.Register(
            "Highlight", 
            typeof(Brush), 
            typeof(GroundControlPointsMarkingTool));

    /// <summary>
    /// Changes go through OnImageModelChanged, which swaps the image provider and clears or
    /// rebuilds the markers.
    /// </summary>
    public static readonly DependencyProperty ImageModelProperty =
        DependencyProperty.Register(
            "ImageModel", 
            typeof(ImageGridViewModel), 
            typeof(GroundControlPointsMarkingTool), 
            new PropertyMetadata(null, OnImageModelChanged));


    /// <summary>
    /// Typed as Object so any value can be bound, but change tracking needs
    /// INotifyCollectionChanged, and the menu and markers are only built when the value is an
    /// IEnumerable&lt;NodeViewModel&gt;.
    /// </summary>
    public static readonly DependencyProperty ItemsSourceProperty =
      DependencyProperty.Register(
        "ItemsSource",
        typeof(Object),
        typeof(GroundControlPointsMarkingTool),
        new PropertyMetadata(null, OnItemsSourceChanged));

    /// <summary>
    /// Defaults to 1.0. OnScaleChanged ignores changes that
    /// MathPrecision.AlmostEqualInDecimalPlaces treats as equal at two decimal places, and
    /// otherwise pushes the value into Image.Zoom.
    /// </summary>
    public static readonly DependencyProperty ScaleProperty =
                DependencyProperty.Register(
                    "Scale",
                    typeof(double),
                    typeof(GroundControlPointsMarkingTool),
                    new PropertyMetadata(1.0, OnScaleChanged));

    /// <summary>
    /// Executed with a null parameter, and only when CanExecute(null) returns true, after a pick or
    /// a marker removal.
    /// </summary>
    public static readonly DependencyProperty PointMarkChangedCommandProperty =
                          DependencyProperty.Register(
                              nameof(PointMarkChangedCommand),
                              typeof(ICommand),
                              typeof(GroundControlPointsMarkingTool),
                              new PropertyMetadata(null));

    /// <summary>
    /// When true, wheel zooming writes Image.Zoom back into Scale; toggling it sets
    /// ZoomToCenterPoint and reapplies Scale to the image.
    /// </summary>
    public static readonly DependencyProperty  SyncZoomProperty =
                                                   DependencyProperty.Register(
                                                                               nameof(SyncZoom),
                                                                               typeof(bool),
                                                                               typeof(GroundControlPointsMarkingTool),
                                                                               new PropertyMetadata(false, OnSyncZoomChanged));

    /// <summary>
    /// Target of every pick; setting it to an unmeasured observation that has a projected position
    /// adds a projected marker for it.
    /// </summary>
    public static readonly DependencyProperty SelectedImageObservationProperty = 
        DependencyProperty.Register(nameof(SelectedImageObservation), 
        typeof(NodeViewModel), 
        typeof(GroundControlPointsMarkingTool), 
        new PropertyMetadata(null, OnSelectedImageObservationChanged));

    /// <summary>
    /// Defaults to true; when false, each new ImageModel has its provider's ZoomFactor reset to 1
    /// before it is shown.
    /// </summary>
    public static readonly DependencyProperty UsePersistedZoomProperty =
      DependencyProperty.Register(
        nameof(UsePersistedZoom),
        typeof(bool),
        typeof(GroundControlPointsMarkingTool),
        new PropertyMetadata(true));
    #endregion
    #region Fields
    /// <summary>
    /// Key looked up in an observation context's Expando to find the wizard context that can
    /// reproject a point after its marker is removed.
    /// </summary>
    private const string WizardContextKey = "GroundControlPointsWizardContext";
    /// <summary>
    /// Overlay source owned by this control. Every entry placed here has
    /// OnImageObservationLocationRemoved hooked to its RemovePosition event, so the handler is
    /// detached before entries are cleared or removed.
    /// </summary>
    private readonly BindableCollection<ImageObservationLocationViewModel> imageObservationLocations;
    private readonly Cursor panningCursor;
    private readonly Cursor pickCursor;
    /// <summary>
    /// Last right-click position in control coordinates, consumed by Select when a context menu
    /// item is chosen; it stays at (0,0) until the first right click.
    /// </summary>
    private Point point;
    #endregion
    #region Constructors
    public GroundControlPointsMarkingTool()
    {
            imageObservationLocations = new BindableCollection<ImageObservationLocationViewModel>();
      InitializeComponent();

      // The cursors come from FrameworkElements in a shared resource dictionary; the casts throw
      // if the keys are missing or are not elements.
      var sharedResourceDictionary = new SharedResourceDictionary();
      sharedResourceDictionary.Source = new Uri("/Alrinor.Sprout.Windows.Components.Wizards;component/GroundControlPointsWizard/Views/Resources/GroundControlPointsMarkingTool.Resources.xaml", UriKind.Relative);
      panningCursor = ((FrameworkElement)sharedResourceDictionary["panningCursor"]).Cursor;
      pickCursor = ((FrameworkElement)sharedResourceDictionary["pickCursor"]).Cursor;

      // The control starts in picking mode.
      Cursor = pickCursor;

      // Bind the overlay item container
      this.OverlayContainer.ItemsSource = this.imageObservationLocations;

      // Subscribe to Image zoom changing events
      this.Image.MouseWheel += this.Image_MouseWheel;

      // Panning or zooming the image moves the markers through RefreshImageObservationLocations.
      this.Image.ViewportChanged += this.Image_ViewportChanged;

      // Loaded and Unloaded attach and detach the ItemsSource and marker handlers, so the control
      // can be unloaded and loaded again.
      this.Loaded += this.GroundControlPointsMarkingTool_Loaded;
      this.Unloaded += this.GroundControlPointsMarkingTool_Unloaded;
    }
    #endregion
    #region Properties

    public object AncestorDataContext
    {
      get => GetValue(AncestorDataContextProperty);
      set => SetValue(AncestorDataContextProperty, value);
    }

    public Brush Highlight
    {
      get => (Brush)GetValue(HighlightProperty);
      set => SetValue(HighlightProperty, value);
    }

    /// <summary>
    /// The model object to display.
    /// </summary>
    public ImageGridViewModel ImageModel
    {
      get => (ImageGridViewModel)GetValue(ImageModelProperty);
      set => SetValue(ImageModelProperty, value);
    }

    /// <summary>
    /// Gets or sets an item source which is iterated when rendering the tool's overlay. The items in the source should all be NodeViewModels with an ImageObservationGridViewModel as the Value.
    /// </summary>
    public Object ItemsSource
    {
      get => GetValue(ItemsSourceProperty);
      set => SetValue(ItemsSourceProperty, value);
    }

    public ICommand PointMarkChangedCommand
    {
      get => (ICommand)GetValue(PointMarkChangedCommandProperty);
      set => SetValue(PointMarkChangedCommandProperty, value);

    }
    public double Scale
    {
      get => (double)GetValue(ScaleProperty);
      set => SetValue(ScaleProperty, value);
    }
    public NodeViewModel SelectedImageObservation
    {
      get => (NodeViewModel)this.GetValue(SelectedImageObservationProperty);
      set => this.SetValue(SelectedImageObservationProperty, value);
    }

    public bool SyncZoom
    {
      get => (bool)GetValue(SyncZoomProperty);
      set => SetValue(SyncZoomProperty, value);
    }

    public bool UsePersistedZoom
    {
      get => (bool)this.GetValue(UsePersistedZoomProperty);
      set => this.SetValue(UsePersistedZoomProperty, value);
    }

    #endregion
    #region Public Methods and Operators
    /// <summary>
    /// <see cref="IWeakEventListener"/>
    /// Parameters:
    ///   sender:
    ///     Provides information about the subscriber.
    ///
    ///   message:
    ///     Event data to be used within event handler.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="message"></param>
    public void Listen(object sender, NotifyCollectionChangedEventArgs message)
    {
      // Only notifications from the current ItemsSource are handled, so events from a replaced
      // source are ignored.
      if (sender == this.ItemsSource)
      {
        this.ItemsSourceOnCollectionChanged(sender, message);
      }
    }
    #endregion
    #region Methods
    /// <summary>
    /// Re-maps each marker from its stored pixel coordinates to render coordinates and offsets the
    /// center by 8 in both axes. For example, a render position of (100, 50) gives CenterX 92 and
    /// CenterY 42; X and Y are left untouched.
    /// </summary>
    internal void RefreshImageObservationLocations()
    {
      foreach (var point in this.imageObservationLocations)
      {
        var imagePos = this.Image.OriginalToRenderPosition(new Point(point.PixelX, point.PixelY));

        point.CenterY = imagePos.Y - 8;
        point.CenterX = imagePos.X - 8;
      }
    }
    #endregion
    #region Operations
    /// <summary>
    /// A left click picks at once; a right click only records the position, and the context menu's
    /// commands pick there later through Select.
    /// </summary>
    protected override void OnMouseDown(MouseButtonEventArgs e)
    {
      if (e.ChangedButton == MouseButton.Left)
      {
        // Add a pick position on left click
        AddPickPosition(e);
      }
      else if (e.ChangedButton == MouseButton.Right)
      {
        // Figure out where on the image the mouse is 
        this.point = e.GetPosition(this);
      }
    }
    #endregion
    #region Methods
    /// <summary>
    /// Builds one menu item per image observation node, ordered by Name with NaturalStringComparer,
    /// each bound to a command that calls Select for its node. Returns null when the argument is
    /// not this control type or the items are not an IEnumerable&lt;NodeViewModel&gt;.
    /// </summary>
    private static IEnumerable<ContextMenuItemViewModel> CreateContextMenuItems(object groundControlPointsMarkingTool)
    {
      if (!(groundControlPointsMarkingTool is GroundControlPointsMarkingTool instance && instance.ItemsSource is IEnumerable<NodeViewModel> nodeViewModels))
      {
        return null;
      }

      var result = new List<ContextMenuItemViewModel>();

      // Nodes of other types are skipped, so they never appear in the menu.
      foreach (var nodeViewModel in nodeViewModels.OfType<NodeViewModel<ImageObservationGridViewModel>>().OrderBy(n => n.Value.Name, NaturalStringComparer.DefaultInstance))
      {
        result.Add(new ContextMenuItemViewModel(
          nodeViewModel.Value.Name,
          "Use point: " + nodeViewModel.Value.Name,
          nodeViewModel.Value.ImageKey,
          new DelegateCommand(o => Select(instance, nodeViewModel)),
          nodeViewModel.Value));
      }

      return result;
    }

    /// <summary>
    /// Rebuilds the marker collection from ItemsSource. Handlers are detached first, then
    /// unforwarded entries are kept by observation reference, where ToDictionary throws if two of
    /// them share one observation. The list is then cleared and refilled. Finally the overlay is
    /// rebound and the view is centered on the selected observation.
    /// </summary>
    private static void CreateImageObservationLocations(object groundControlPointsMarkingTool)
    {
      if (groundControlPointsMarkingTool is GroundControlPointsMarkingTool instance && instance.ItemsSource is IEnumerable<NodeViewModel> vms)
      {
        // Detach before clearing so the discarded entries no longer call back into this control.
        foreach (var location in instance.imageObservationLocations)
        {
          location.RemovePosition -= instance.OnImageObservationLocationRemoved;
        }

        // Keep the locations that were picked but not yet measured
        var pickedLocations = instance.imageObservationLocations
          .Where(p => !p.CanForwardModifications)
          .ToDictionary(v => v.ImageObservationGridViewModel, v => v, IdentityComparer<ImageObservationGridViewModel>.Instance);

        // Clearing and refilling go through the appender that wraps the collection, and it is
        // disposed when the block ends.
        using (var nodeViewModels = new BindableCollectionAppender<ImageObservationLocationViewModel>(instance.imageObservationLocations))
        {
          nodeViewModels.Clear();

          foreach (var nodeViewModel in vms.OfType<NodeViewModel<ImageObservationGridViewModel>>())
          {
            // Both coordinates set means measured, shown at the stored pixels and forwarding
            // changes. Otherwise an earlier unforwarded marker for the same observation object is
            // carried over, and any other unmeasured observation gets no marker.
            if (!double.IsNaN(nodeViewModel.Value.PixelX) && !double.IsNaN(nodeViewModel.Value.PixelY))
            {
              nodeViewModels.Add(CreateImageObservationLocationViewModel(instance, nodeViewModel, nodeViewModel.Value.PixelX, nodeViewModel.Value.PixelY, true));
            }
            else if (pickedLocations.TryGetValue(nodeViewModel.Value, out var pickedLocation))
            {
              nodeViewModels.Add(CreateImageObservationLocationViewModel(instance, nodeViewModel, pickedLocation.PixelX, pickedLocation.PixelY, false));
            }
          }
        }

        // Assigning null first makes the second assignment a real property change, because setting
        // the same collection again would not raise one.
        instance.OverlayContainer.ItemsSource = null;
        instance.OverlayContainer.ItemsSource = instance.imageObservationLocations;

        // A null or differently typed selection still centers on the first marker, because
        // CenterToPoint falls back to the first entry.
        var pars = instance.SelectedImageObservation as NodeViewModel<ImageObservationGridViewModel>;
        instance.CenterToPoint(pars?.Value);
      }
    }

    /// <summary>
    /// X and Y hold the render position, PixelX and PixelY the original pixels, and the center is
    /// offset by 8. For example, pixels (1000, 500) rendered at (250, 125) give a center of (242,
    /// 117). The RemovePosition handler is hooked here, so the caller must put the result into the
    /// collection, where later detaching finds it. The cast throws if the argument is not this
    /// control type.
    /// </summary>
    private static ImageObservationLocationViewModel CreateImageObservationLocationViewModel(object groundControlPointsMarkingTool, NodeViewModel<ImageObservationGridViewModel> nodeViewModel, double pixelX, double pixelY, bool canForwardModifications)
    {
      var imagePoint = new Point(pixelX, pixelY);
      var imagePos = ((GroundControlPointsMarkingTool)groundControlPointsMarkingTool).Image.OriginalToRenderPosition(imagePoint);

      ImageObservationLocationViewModel imageObservationLocation = new ImageObservationLocationViewModel(nodeViewModel.Value, canForwardModifications)
      {
        X = imagePos.X,
        Y = imagePos.Y,
        PixelX = pixelX,
        PixelY = pixelY,
        CenterX = imagePos.X - 8,
        CenterY = imagePos.Y - 8
      };

      imageObservationLocation.RemovePosition += ((GroundControlPointsMarkingTool)groundControlPointsMarkingTool).OnImageObservationLocationRemoved;
      return imageObservationLocation;
    }

    /// <summary>
    /// A null model clears the provider and every marker. Any other model becomes the image
    /// provider, and markers are rebuilt only when ItemsSource is non-empty; with an empty source
    /// the existing markers stay.
    /// </summary>
    private static void OnImageModelChanged(object d, DependencyPropertyChangedEventArgs e)
    {
      var groundControlPointsMarkingTool = d as GroundControlPointsMarkingTool;
      if (groundControlPointsMarkingTool == null)
      {
        return;
      }

      var imageModel = e.NewValue as ImageGridViewModel;

      if (imageModel == null)
      {
        groundControlPointsMarkingTool.Image.ImageProvider = null;
        foreach (var point in groundControlPointsMarkingTool.imageObservationLocations)
        {
          point.RemovePosition -= groundControlPointsMarkingTool.OnImageObservationLocationRemoved;
        }

        groundControlPointsMarkingTool.imageObservationLocations.Clear();
        return;
      }

      if (!groundControlPointsMarkingTool.UsePersistedZoom)
      {
        // The reset happens before the provider is assigned, so the image opens at factor 1.
        imageModel.ResolutionImageProvider.ZoomFactor = 1;
      }

      groundControlPointsMarkingTool.Image.ImageProvider = imageModel.ResolutionImageProvider;

      if (groundControlPointsMarkingTool.ItemsSource is IEnumerable<NodeViewModel>
              nodeViewModels
            && nodeViewModels.Any())
      {
        CreateImageObservationLocations(groundControlPointsMarkingTool);
      }
    }

    /// <summary>
    /// Moves the collection-changed handler from the old source to the new one. A source without
    /// INotifyCollectionChanged only clears the menu and leaves the current markers in place.
    /// </summary>
    private static void OnItemsSourceChanged(object d, DependencyPropertyChangedEventArgs e)
    {
      if (!(d is GroundControlPointsMarkingTool instance))
      {
        return;
      }

      if (e.OldValue is INotifyCollectionChanged oldItemsSource)
      {
        oldItemsSource.CollectionChanged -= instance.ItemsSourceOnCollectionChanged;
      }

      if (e.NewValue is INotifyCollectionChanged newItemsSource)
      {
        newItemsSource.CollectionChanged += instance.ItemsSourceOnCollectionChanged;
        instance.ToolContextMenu.ItemsSource = CreateContextMenuItems(instance);
        CreateImageObservationLocations(instance);
      }
      else
      {
        instance.ToolContextMenu.ItemsSource = null;
      }
    }

    private static void OnScaleChanged(object d, DependencyPropertyChangedEventArgs e)
    {
      // A value that is not a double, or a change too small to count, stops here before any zoom
      // or marker work.
      if (!(e.OldValue is double oldValue) || !(e.NewValue is double newValue) || MathPrecision.AlmostEqualInDecimalPlaces(oldValue,newValue, 2))
        return;

      if (!(d is GroundControlPointsMarkingTool instance))
        return;

      if (instance.Image != null && instance.Image.Zoom != (double)e.NewValue)
      {
        instance.Image.Zoom = (double)e.NewValue;
      }

      // Markers are re-mapped even when the zoom was already equal, since Scale changed.
      instance.RefreshImageObservationLocations();
    }

    /// <summary>
    /// Adds a projected, unforwarded marker when the newly selected observation has no pixel
    /// position yet. An existing unforwarded marker with the same Id blocks a duplicate, and a NaN
    /// projection adds nothing. An observation with only one NaN coordinate is not handled here.
    /// For example, pixels (NaN, NaN) with projection (120, 80) add a marker at pixel (120, 80) and
    /// center on it.
    /// </summary>
    private static void OnSelectedImageObservationChanged(object d, DependencyPropertyChangedEventArgs e)
    {
      if (!(d is GroundControlPointsMarkingTool instance))
      {
        return;
      }

      if (e.NewValue is NodeViewModel<ImageObservationGridViewModel> nodeViewModel && nodeViewModel.Value != null)
      {
        if (instance.imageObservationLocations.Any(p => !p.CanForwardModifications && string.Equals(p.Id, nodeViewModel.Id)))
          return;

        ImageObservationGridViewModel selectedPoint = nodeViewModel.Value;

        if(selectedPoint.ProjectedPosition.IsNaN)
          return;

        if (double.IsNaN(selectedPoint.PixelX) && double.IsNaN(selectedPoint.PixelY))
        {
          instance.imageObservationLocations.Add(CreateImageObservationLocationViewModel(instance, nodeViewModel, selectedPoint.ProjectedPosition.X, selectedPoint.ProjectedPosition.Y, false));
          instance.CenterToPoint(selectedPoint);
        }
      }
    }

    /// <summary>
    /// Enabling SyncZoom makes the image zoom toward its center; in both cases Scale is reapplied
    /// to Image.Zoom.
    /// </summary>
    private static void OnSyncZoomChanged(object d, DependencyPropertyChangedEventArgs e)
    {
      var instance = (GroundControlPointsMarkingTool)d;

      if (instance.Image == null)
        return;

      instance.Image.ZoomToCenterPoint = (bool)e.NewValue;
      instance.Image.Zoom = instance.Scale;
    }

    /// <summary>
    /// Command target for a context menu item. The selection is set first, which may add a
    /// projected marker through its change callback, and then a pick is made at the stored
    /// right-click position. That order matters, because AddPickPosition reads
    /// SelectedImageObservation.
    /// </summary>
    private static void Select(object groundControlPointsMarkingTool, object o)
    {
      if (groundControlPointsMarkingTool == null)
      {
        return;
      }

      // If this is an image observation node view model, select it
      if (!(o is NodeViewModel<ImageObservationGridViewModel> imageObservationNodeViewModel))
      {
        return;
      }

      ImageObservationGridViewModel selectedPoint = imageObservationNodeViewModel.Value;

      if (selectedPoint is null)
      {
        return;
      }
      ((GroundControlPointsMarkingTool)groundControlPointsMarkingTool).SelectedImageObservation = imageObservationNodeViewModel;
      ((GroundControlPointsMarkingTool)groundControlPointsMarkingTool).AddPickPosition(((GroundControlPointsMarkingTool)groundControlPointsMarkingTool).point);
      }


    /// <summary>
    /// Converts the render position to original pixels and ignores points outside the image. It
    /// then replaces every marker with the selected Id, projected or picked, with one forwarding
    /// marker centered 8 units up and left of the click. After that it runs the command, moves the
    /// zoom origin to the picked pixel and notifies the data context.
    /// </summary>
    private void AddPickPosition(Point newPoint)
    {
      var originalPoint = this.Image.RenderToOriginalPosition(newPoint);
      var x = originalPoint.X;
      var y = originalPoint.Y;

      if (this.Contains(x, y))
      {
            
        if (!(this.SelectedImageObservation.ValueViewModel is ImageObservationGridViewModel selectedPoint))
        {
          return;
        }

        // Removal by Id means a projected marker for this observation disappears when the real
        // pick is placed.
        this.imageObservationLocations.RemoveWhere(p => string.Equals(p.Id, this.SelectedImageObservation.Id));

        var newPosition = new ImageObservationLocationViewModel(selectedPoint, true)
        {
          X = x,
          Y =y,
          PixelX = x,
          PixelY = y,
          CenterX = newPoint.X - 8,
          CenterY = newPoint.Y - 8
        };

        newPosition.RemovePosition += this.OnImageObservationLocationRemoved;

        this.imageObservationLocations.Add(newPosition);

        // Execute pick mark changed command, also used to validate.
        var command = this.PointMarkChangedCommand;

        if (command != null && command.CanExecute(null))
        {
          command.Execute(null);
        }

        this.Image.UpdateZoomOriginPoint(originalPoint);
        (this.DataContext as ImageNodeViewModel)?.NotifyOfPropertyChange("LarPassthroughImageProvider");
      }
    }

    /// <summary>
    /// With nothing selected a left click does nothing; otherwise the position relative to this
    /// control is picked.
    /// </summary>
    private void AddPickPosition(MouseButtonEventArgs mouseButtonEventArgs)
    {

      if (this.SelectedImageObservation is null)
      {
        return;
      }

      var newPoint = mouseButtonEventArgs.GetPosition(this);
      this.AddPickPosition(newPoint);
    }
    /// <summary>
    /// Matches the marker by observation reference and falls back to the first marker. With no
    /// markers it does nothing, and centering uses original pixel coordinates.
    /// </summary>
    private void CenterToPoint(ImageObservationGridViewModel selectedPoint)
    {
      ImageObservationLocationViewModel point = this.imageObservationLocations?.Where(p => p.ImageObservationGridViewModel == selectedPoint).FirstOrDefault();
      if (point is null)
      {
        point = this.imageObservationLocations?.FirstOrDefault();
      }
      if (point != null)
      {
        this.Image.CenterToPoint(new Point(point.PixelX, point.PixelY));
      }
    }
    /// <summary>
    /// Bounds are inclusive at both ends. With a width of 4000, x = 0 and x = 4000 are accepted
    /// while x = -0.1 and x = 4000.5 are rejected, and no ImageModel means false.
    /// </summary>
    private bool Contains(double posX, double posY)
    {
      if (this.ImageModel == null)
      {
        return false;
      }

      if (posX < 0 || posX > this.ImageModel.Image.Width)
      {
        return false;
      }

      if (posY < 0 || posY > this.ImageModel.Image.Height)
      {
        return false;
      }

      return true;
    }
    /// <summary>
    /// Each handler is removed before it is added, so a Loaded that follows a property-change
    /// subscription never registers it twice; the menu is rebuilt for the current items.
    /// </summary>
    private void GroundControlPointsMarkingTool_Loaded(object sender, RoutedEventArgs e)
    {
      if (this.ItemsSource is INotifyCollectionChanged items)
      {
        items.CollectionChanged -= this.ItemsSourceOnCollectionChanged;
        items.CollectionChanged += this.ItemsSourceOnCollectionChanged;
        this.ToolContextMenu.ItemsSource = CreateContextMenuItems(this);
      }

      foreach (var location in this.imageObservationLocations)
      {
        location.RemovePosition -= this.OnImageObservationLocationRemoved;
        location.RemovePosition += this.OnImageObservationLocationRemoved;
      }
    }

    /// <summary>
    /// Only handlers are detached; the markers and the menu are kept so a later Loaded can hook
    /// them again.
    /// </summary>
    private void GroundControlPointsMarkingTool_Unloaded(object sender, RoutedEventArgs e)
    {
            var itemsccc = this.ItemsSource as INotifyCollectionChanged;
            if (itemsccc != null)
            {
                itemsccc.CollectionChanged -= this.ItemsSourceOnCollectionChanged;
            }
            if (this.imageObservationLocations != null)
            {
                foreach (var point in this.imageObservationLocations)
                {
                    point.RemovePosition -= this.OnImageObservationLocationRemoved;
                }
            }
        }

        private void Image_MouseWheel(object sender, MouseWheelEventArgs e)
    {
      if (this.SyncZoom)
      {
        // Copies the zoom the wheel produced into Scale, whose callback then re-maps the markers.
        this.Scale = this.Image.Zoom;
      }

      // To prevent the scrollviewer from zooming we skip the scrollviewer in the eventrouting
      // by setting the event to handled. This does make the mousewheel not working on this
      // control when using drag n'drop functionality.
      e.Handled = true;
    }
    private void Image_ViewportChanged(object sender, EventArgs e)
    {
      this.RefreshImageObservationLocations();
    }
    /// <summary>
    /// Any change to the source rebuilds the whole menu; markers are not rebuilt here.
    /// </summary>
    private void ItemsSourceOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      this.ToolContextMenu.ItemsSource = CreateContextMenuItems(this);
    }
    /// <summary>
    /// Runs when a marker asks to be removed. The command runs first, even if the sender is not
    /// found. The marker with the same Id is unhooked and removed, and the data context is
    /// notified. For a forwarding marker it then shows the observation's projected position again
    /// as an unforwarded marker, after first trying the wizard context's TryProjectPoint when no
    /// projection is known.
    /// </summary>
    private void OnImageObservationLocationRemoved(object sender, EventArgs e)
    {
      // Execute pick mark changed command, also used to validate.
      var command = this.PointMarkChangedCommand;

      if (command != null && command.CanExecute(null))
      {
        command.Execute(null);
      }

      var removedLocation = sender as ImageObservationLocationViewModel;
      if (removedLocation == null)
      {
        return;
      }

      var imageObservationLocation = this.imageObservationLocations.FirstOrDefault(p => string.Equals(p.Id, removedLocation.Id));
      if (imageObservationLocation == null)
      {
        return;
      }

      imageObservationLocation.RemovePosition -= this.OnImageObservationLocationRemoved;
      this.imageObservationLocations.Remove(imageObservationLocation);

      // Fire the property changed event on the model
      (this.DataContext as ImageNodeViewModel)?.NotifyOfPropertyChange("LarPassthroughImageProvider");

      var imageObservationVM = removedLocation.ImageObservationGridViewModel;

      // A marker that does not forward modifications is already only a projection or a pick, so
      // nothing is put back in its place.
      if (imageObservationVM == null || !imageObservationLocation.CanForwardModifications)
      {
        return;
      }

      if (imageObservationVM.ProjectedPosition.IsNaN
          && imageObservationVM.Context != null
          && ((DomainItemViewModelContext)imageObservationVM.Context).Expando.TryGetValue(WizardContextKey, out var value))
      {
        // A failed projection, or a stored value that is not a wizard context, leaves the
        // observation with no marker.
        if (!(value is GroundControlPointsWizardContext wizardContext) || !wizardContext.TryProjectPoint(imageObservationVM))
        {
          return;
        }
      }

      // Show the projected position again
      this.imageObservationLocations.Add(CreateImageObservationLocationViewModel(
        this,
        new NodeViewModel<ImageObservationGridViewModel>(imageObservationVM, Array.Empty<string>()),
        imageObservationVM.ProjectedPosition.X,
        imageObservationVM.ProjectedPosition.Y,
        false));
    }


    #endregion
  }
}
