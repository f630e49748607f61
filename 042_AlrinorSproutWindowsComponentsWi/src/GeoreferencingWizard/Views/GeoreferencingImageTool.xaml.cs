/*
 * Shows an image inside a zoomable, pannable view and lets the user place one pick marker per
 * control point pair on it. The middle button pans (double-click fits the image again), the wheel
 * zooms, a left click places a marker for SelectedControlPointPair, and a right click stores the
 * position that a context-menu pick later uses. Each marker keeps its position in image units (X,
 * Y) and in pixel terms (SourcePositionX/Y). RefreshPickLocations turns those into screen
 * positions after every change to ScaleTransform or TranslateTransform. When TransformationParam
 * is a full affine transform, mouse moves show the map coordinates under the cursor.
 */
using System;
using System.Collections.Specialized;
using System.Windows;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;

namespace Alrinor.Sprout.Windows.Components.Wizards.GeoreferencingWizard.Views
{
    using System.Collections.Generic;
    using System.Globalization;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;
    using Dom.CoordinateSystems.Transformations;
    using Dom.Persistence.Settings;
    using Sprout.Extensions;
    using Math;
    using Math.Units;
    using Telerik.Windows.Controls;
    using Wizards.ViewModels;
    using ComponentModel;
    using GeoreferencingWizard.ViewModels;
    using Windows.ViewModels;

    /// <summary>
    /// Interaction logic for GeoreferencingImageTool.xaml.
    /// </summary>
    public partial class GeoreferencingImageTool : UserControl
    {
        #region Constants

        public const int DefaultPrecision = 2;

        #endregion Constants

        #region Properties

        /// <summary>
        /// Decides whether the coordinate readout lists northing or easting first.
        /// </summary>
        public static readonly DependencyProperty CoordinateOrderProperty =
            DependencyProperty.Register(
                "CoordinateOrder",
                typeof(CoordinateOrder),
                typeof(GeoreferencingImageTool));

        public CoordinateOrder CoordinateOrder
        {
            get { return (CoordinateOrder)GetValue(CoordinateOrderProperty); }
            set { SetValue(CoordinateOrderProperty, value); }
        }

        public static readonly DependencyProperty HighlightProperty =
            DependencyProperty.Register(
                "Highlight",
                typeof(Brush),
                typeof(GeoreferencingImageTool));

        public Brush Highlight
        {
            get { return (Brush)GetValue(HighlightProperty); }
            set { SetValue(HighlightProperty, value); }
        }

        /// <summary>
        /// Setting this resizes the Image element to the source and fits it to the view through
        /// OnImageSourceChanged.
        /// </summary>
        public static readonly DependencyProperty ImageSourceProperty =
            DependencyProperty.Register(
                "ImageSource",
                typeof(ImageSource),
                typeof(GeoreferencingImageTool),
                new PropertyMetadata(OnImageSourceChanged));

        public ImageSource ImageSource
        {
            get { return (ImageSource)GetValue(ImageSourceProperty); }
            set { SetValue(ImageSourceProperty, value); }
        }

        /// <summary>
        /// A null source clears the Image and leaves zoom and markers as they are. A BitmapSource
        /// updates the pixels-per-unit ratios; any other source keeps the previous ratios.
        /// </summary>
        private static void OnImageSourceChanged(object d, DependencyPropertyChangedEventArgs e)
        {
            var georeferencingImageTool = d as GeoreferencingImageTool;

            if (georeferencingImageTool == null)
            {
                return;
            }

            var imageSource = e.NewValue as ImageSource;

            if (imageSource == null)
            {
                georeferencingImageTool.Image.Source = null;
                return;
            }

            var bitmapImage = imageSource as BitmapSource;

            if (bitmapImage != null)
            {
                // Width is in device-independent units, so the ratio reflects the bitmap's DPI.
                // For example, 1000 pixels at 192 dpi give a Width of 500 and a ratio of 2.
                georeferencingImageTool.imageScaleX = bitmapImage.PixelWidth / bitmapImage.Width;
                georeferencingImageTool.imageScaleY = bitmapImage.PixelHeight / bitmapImage.Height;
            }

            georeferencingImageTool.Image.Source = imageSource;
            georeferencingImageTool.Image.Width = imageSource.Width;
            georeferencingImageTool.Image.Height = imageSource.Height;

            // Fitting has to run after the Image size is set, because ResetZoom reads ImageSource
            // sizes and the canvas size.
            georeferencingImageTool.ResetZoom();
        }

        /// <summary>
        /// The value is typed as object, but the context menu and the markers are built only when
        /// it is an IList of ExtendedControlPointPairGridViewModel.
        /// </summary>
        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register(
                "ItemsSource",
                typeof(object),
                typeof(GeoreferencingImageTool),
                new PropertyMetadata(OnItemsSourcePropertyChanged));

        public object ItemsSource
        {
            get { return GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        private static void OnItemsSourcePropertyChanged(object d, DependencyPropertyChangedEventArgs e)
        {
            var georeferencingImageTool = d as GeoreferencingImageTool;

            if (georeferencingImageTool == null)
            {
                return;
            }

            // Only a collection that raises change notifications gets a menu. After that, any
            // change to the collection rebuilds the whole menu.
            if (e.NewValue is INotifyCollectionChanged collection)
            {
                collection.CollectionChanged += georeferencingImageTool.ItemsSourceOnCollectionChanged;

                georeferencingImageTool.ToolContextMenu.ItemsSource = CreateContextMenuItems(georeferencingImageTool);
            }
            else
            {
                georeferencingImageTool.ToolContextMenu.ItemsSource = null;
            }
        }

        /// <summary>
        /// Builds one menu item per control point pair, labelled with the point column header and
        /// the pair's destination id. Each item's command routes to Select.
        /// </summary>
        private static IEnumerable<ContextMenuItemViewModel> CreateContextMenuItems(object georeferencingImageTool)
        {
            var tool = (GeoreferencingImageTool)georeferencingImageTool;

            if (tool?.ItemsSource == null)
            {
                return null;
            }

            var collection = tool.ItemsSource as IList<ExtendedControlPointPairGridViewModel>;
            var contextMenuItems = new List<ContextMenuItemViewModel>();

            foreach (var viewModel in collection)
            {
                contextMenuItems.Add(
                    new ContextMenuItemViewModel(
                        viewModel.DestinationPointId,
                        $"{Properties.Resources.Wizard_Georeferencing_PointColumnHeader} {viewModel.DestinationPointId}",
                        viewModel.DestinationImageKey,
                        new DelegateCommand(o => Select(georeferencingImageTool, o)),
                        viewModel,
                        null));
            }

            return contextMenuItems;
        }

        /// <summary>
        /// Rebuilds every menu item whenever the collection changes, whatever the kind of change.
        /// </summary>
        private void ItemsSourceOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            ToolContextMenu.ItemsSource = CreateContextMenuItems(this);
        }

        public static readonly DependencyProperty PrecisionProperty =
            DependencyProperty.Register(
                "Precision",
                typeof(int),
                typeof(GeoreferencingImageTool));

        /// <summary>
        /// Passed together with Unit to ToDistanceString when the coordinate readout is formatted.
        /// </summary>
        public int Precision
        {
            get { return (int)GetValue(PrecisionProperty); }
            set { SetValue(PrecisionProperty, value); }
        }

        public static readonly DependencyProperty SelectedControlPointPairProperty =
            DependencyProperty.Register(
                "SelectedControlPointPair",
                typeof(ExtendedControlPointPairGridViewModel),
                typeof(GeoreferencingImageTool));

        /// <summary>
        /// The pair that a left click places a marker for. While it is null, left clicks do
        /// nothing.
        /// </summary>
        public ExtendedControlPointPairGridViewModel SelectedControlPointPair
        {
            get { return (ExtendedControlPointPairGridViewModel)GetValue(SelectedControlPointPairProperty); }
            set { SetValue(SelectedControlPointPairProperty, value); }
        }

        public static readonly DependencyProperty TransformationParamProperty =
            DependencyProperty.Register(
                "TransformationParam",
                typeof(ITransformationParam),
                typeof(GeoreferencingImageTool),
                new PropertyMetadata());

        public ITransformationParam TransformationParam
        {
            get { return (ITransformationParam)GetValue(TransformationParamProperty); }
            set { SetValue(TransformationParamProperty, value); }
        }

        public static readonly DependencyProperty UnitProperty =
            DependencyProperty.Register(
                "Unit",
                typeof(LinearUnit),
                typeof(GeoreferencingImageTool));

        public LinearUnit Unit
        {
            get { return (LinearUnit)GetValue(UnitProperty); }
            set { SetValue(UnitProperty, value); }
        }

        #endregion Properties

        #region Internal Members

        /// <summary>
        /// Maps each marker's image-unit position to screen space: screen = translate + image ×
        /// scale. For example, X = 100 at scale 2 and translate 50 gives 250, so CenterX is 242.
        /// </summary>
        internal void RefreshPickLocations()
        {
            foreach (var pickLocation in pickLocations)
            {
                // Adjust the position of known points
                pickLocation.CenterX = TranslateTransform.X + pickLocation.X * ScaleTransform.ScaleX - 8;
                // The 8-unit offset matches the one used in AddPickPosition and
                // CreatePickLocations, so a marker does not jump when it is refreshed.
                pickLocation.CenterY = TranslateTransform.Y + pickLocation.Y * ScaleTransform.ScaleY - 8;
            }

            // Setting ItemsSource to null and back makes the overlay regenerate its items from the
            // updated list.
            OverlayContainer.ItemsSource = null;
            OverlayContainer.ItemsSource = pickLocations;
        }

        #endregion Internal Members

        #region Private Members

        /// <summary>
        /// Pan cursor loaded from this assembly's resources, shown while the middle button drags.
        /// </summary>
        private readonly Cursor panningCursor = new Cursor(
            Application.GetResourceStream(new Uri("/Alrinor.Sprout.Windows.Components.Wizards;component/Resources/Cursor/PanCursor.cur", UriKind.Relative)).Stream);
        /// <summary>
        /// Cursor restored when panning ends; it is looked up in application resources under the
        /// key CrosshairCursor.
        /// </summary>
        private readonly Cursor pickCursor = (Cursor)Application.Current.Resources["CrosshairCursor"];
        private readonly BindableCollection<PickLocationViewModel> pickLocations = new BindableCollection<PickLocationViewModel>();
        /// <summary>
        /// Last mouse position seen during a pan. Each move pans only by the distance since this
        /// point.
        /// </summary>
        private Point dragPosition;
        /// <summary>
        /// Pixels per device-independent unit of the current bitmap, used to convert image units to
        /// pixel positions and back.
        /// </summary>
        private double imageScaleX;
        private double imageScaleY;
        private bool isDragging;
        /// <summary>
        /// Position of the last right click. A context-menu pick places its marker here.
        /// </summary>
        private Point point;

        /// <summary>
        /// Converts a screen point to image units, checks that it lies on the image and adds a
        /// marker for SelectedControlPointPair.
        /// </summary>
        private void AddPickPosition(Point newPoint)
        {
            // Any existing marker for the pair is removed first, so the pair keeps at most one
            // marker. This happens even when the new point is off the image, in which case the
            // pair is left with no marker.
            pickLocations.RemoveWhere(p => string.Equals(p.Id, SelectedControlPointPair.Id));

            // Undoes the view transform: a click at 250 with translate 50 and scale 2 gives 100.
            var posX = (newPoint.X - TranslateTransform.X) / ScaleTransform.ScaleX;
            var posY = (newPoint.Y - TranslateTransform.Y) / ScaleTransform.ScaleY;

            if (!Contains(posX, posY))
            {
                return;
            }

            // SourcePositionX takes the row (Y) and SourcePositionY the column (X), both in
            // pixels. CreatePickLocations reverses this same mapping.
            var locationViewModel = new PickLocationViewModel(SelectedControlPointPair)
            {
                X = posX,
                Y = posY,
                SourcePositionX = posY * imageScaleY,
                SourcePositionY = posX * imageScaleX,
                CenterX = newPoint.X - 8,
                CenterY = newPoint.Y - 8
            };

            locationViewModel.RemoveChanged += OnPickLocationRemoved;

            pickLocations.Add(locationViewModel);
        }

        /// <summary>
        /// Ignored until a pair is selected, so a click without a selection neither removes nor
        /// adds a marker.
        /// </summary>
        private void AddPickPosition(MouseButtonEventArgs mouseButtonEventArgs)
        {
            if (SelectedControlPointPair == null) return;

            var currentClickPoint = mouseButtonEventArgs.GetPosition(this);

            AddPickPosition(currentClickPoint);
        }

        /// <summary>
        /// Bounds are inclusive and measured in image units: both 0 and ImageSource.Width count as
        /// inside. With no image, nothing is inside.
        /// </summary>
        private bool Contains(double posX, double posY)
        {
            if (ImageSource == null)
            {
                return false;
            }

            if (posX < 0)
            {
                return false;
            }

            if (posX > ImageSource.Width)
            {
                return false;
            }

            if (posY < 0)
            {
                return false;
            }

            if (posY > ImageSource.Height)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Converts the screen point to pixel column and row, then applies the affine: easting =
        /// A.X + A.Y·col + A.Z·row, and northing uses B the same way. For example, with A = (1000,
        /// 0.5, 0), column 200 gives easting 1100.
        /// </summary>
        private string GetLocalMousePosition(Point pos)
        {
            var posX = (pos.X - TranslateTransform.X) / ScaleTransform.ScaleX * imageScaleX;
            var posY = (pos.Y - TranslateTransform.Y) / ScaleTransform.ScaleY * imageScaleY;

            var affine = TransformationParam as IAffine2D;

            if (affine != null)
            {
                var easting = affine.A.X + affine.A.Y * posX + affine.A.Z * posY;
                var northing = affine.B.X + affine.B.Y * posX + affine.B.Z * posY;

                // Both branches use the same format resource; only the order of abbreviations and
                // values is swapped.
                if (CoordinateOrder == CoordinateOrder.NorthingEasting)
                {
                    return string.Format(
                        CultureInfo.InvariantCulture,
                        Properties.Resources.Wizard_Georeferencing_Northing_Easting,
                        Properties.Resources.Wizard_Georeferencing_Northing_Abbreviation,
                        northing.ToDistanceString(Unit, Precision),
                        Properties.Resources.Wizard_Georeferencing_Easting_Abbreviation,
                        easting.ToDistanceString(Unit, Precision));
                }

                return string.Format(
                    CultureInfo.InvariantCulture,
                    Properties.Resources.Wizard_Georeferencing_Northing_Easting,
                    Properties.Resources.Wizard_Georeferencing_Easting_Abbreviation,
                    easting.ToDistanceString(Unit, Precision),
                    Properties.Resources.Wizard_Georeferencing_Northing_Abbreviation,
                    northing.ToDistanceString(Unit, Precision));
            }

            return string.Empty;
        }

        /// <summary>
        /// Runs from a context-menu command. A parameter that is not a pair view model is ignored.
        /// Otherwise it selects that pair and places its marker at the last right-click position.
        /// </summary>
        private static void Select(object georeferencingImageTool, object o)
        {
            var tool = georeferencingImageTool as GeoreferencingImageTool;

            if (tool == null)
            {
                return;
            }

            var viewModel = o as ExtendedControlPointPairGridViewModel;

            if (viewModel == null)
            {
                return;
            }

            tool.SelectedControlPointPair = viewModel;

            tool.AddPickPosition(tool.point);
        }

        /// <summary>
        /// Rebuilds every marker from the pairs that have both source positions set (not NaN),
        /// using the inverse of the mapping in AddPickPosition.
        /// </summary>
        private static void CreatePickLocations(object georeferencingImageTool)
        {
            if (georeferencingImageTool == null)
            {
                return;
            }

            var tool = (GeoreferencingImageTool)georeferencingImageTool;
            var viewmodel = tool.ItemsSource as IList<ExtendedControlPointPairGridViewModel>;

            if (viewmodel == null)
            {
                return;
            }

            var image = tool.ImageSource as BitmapSource;

            if (image != null)
            {
                // Recomputed here because the bitmap may have been set before the control loaded.
                tool.imageScaleX = (double)image.PixelWidth / image.Width;
                tool.imageScaleY = (double)image.PixelHeight / image.Height;
            }

            // Unhooks the old markers before clearing them, so removed markers no longer call back
            // into this control.
            foreach (var pickLocation in tool.pickLocations)
            {
                pickLocation.RemoveChanged -= tool.OnPickLocationRemoved;
            }

            using (var appender = new BindableCollectionAppender<PickLocationViewModel>(tool.pickLocations))
            {
                appender.Clear();

                foreach (var model in viewmodel.Where(vm => !double.IsNaN(vm.SourcePositionX) && !double.IsNaN(vm.SourcePositionY)))
                {
                    // Adjust the position of known points
                    double posX = (model.SourcePositionY / tool.imageScaleX)
                            * tool.ScaleTransform.ScaleX + tool.TranslateTransform.X;
                    double posY = (model.SourcePositionX / tool.imageScaleY)
                            * tool.ScaleTransform.ScaleY + tool.TranslateTransform.Y;

                    var locationViewModel = new PickLocationViewModel(model)
                    {
                        X = (model.SourcePositionY / tool.imageScaleX),
                        Y = (model.SourcePositionX / tool.imageScaleY),
                        SourcePositionX = model.SourcePositionX,
                        SourcePositionY = model.SourcePositionY,
                        CenterX =  posX - 8,
                        CenterY = posY - 8
                    };

                    locationViewModel.RemoveChanged += tool.OnPickLocationRemoved;

                    appender.Add(locationViewModel);
                }
            }

            tool.OverlayContainer.ItemsSource = null;
            tool.OverlayContainer.ItemsSource = tool.pickLocations;
        }

        /// <summary>
        /// True only for an IAffine2D whose A and B both have no NaN component. This controls
        /// whether the coordinate readout is shown.
        /// </summary>
        private static bool IsGeoreferenced(object transformationParam)
        {
            if (transformationParam == null)
            {
                return false;
            }

            var param = transformationParam as IAffine2D;

            if (param == null)
            {
                return false;
            }

            if (param.A.IsPartialNaN)
            {
                return false;
            }

            return !param.B.IsPartialNaN;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            var tool = sender as GeoreferencingImageTool;

            if (tool == null)
            {
                return;
            }

            // Markers depend on ItemsSource, the bitmap and the transforms, so they are built once
            // the control has loaded.
            CreatePickLocations(tool);
        }

        /// <summary>
        /// When a marker signals removal, its pair is marked inactive and its source positions are
        /// set to NaN. The NaN values keep CreatePickLocations from restoring the marker later.
        /// </summary>
        private void OnPickLocationRemoved(object sender, EventArgs e)
        {
            var pickLocationViewModel = sender as PickLocationViewModel;

            if (pickLocationViewModel == null)
            {
                return;
            }

            var viewModel = this.pickLocations.FirstOrDefault(p => string.Equals(p.Id, pickLocationViewModel.Id));

            viewModel.RemoveChanged -= this.OnPickLocationRemoved;

            viewModel.ControlPointPairGridViewModel.IsActive = false;
            viewModel.ControlPointPairGridViewModel.SourcePositionX = double.NaN;
            viewModel.ControlPointPairGridViewModel.SourcePositionY = double.NaN;

            pickLocations.Remove(viewModel);
        }

        /// <summary>
        /// Starts from the identity transform, then fits the image uniformly and centers it. For
        /// example, a 1600×900 image on an 800×600 canvas gives scales 0.5 and 0.667, so 0.5 is
        /// used. With a control 600 high, Y is 300 − 450·0.5 = 75.
        /// </summary>
        private void ResetZoom()
        {
            ScaleTransform.ScaleX = 1;
            ScaleTransform.ScaleY = 1;
            TranslateTransform.X = 0;
            TranslateTransform.Y = 0;

            if (ImageSource is null)
            {
                return;
            }

            // Without a positive size the scale would divide by zero, so the identity transform is
            // kept.
            if (ImageSource.Width <= 0 || ImageSource.Height <= 0)
            {
                return;
            }

            var widthScale = ImageCanvas.ActualWidth / ImageSource.Width;
            var heightScale = ImageCanvas.ActualHeight / ImageSource.Height;

            ScaleTransform.ScaleX = System.Math.Min(widthScale, heightScale);
            ScaleTransform.ScaleY = ScaleTransform.ScaleX;

            TranslateTransform.X = ActualWidth / 2 - ImageSource.Width / 2 * ScaleTransform.ScaleX;
            TranslateTransform.Y = ActualHeight / 2 - ImageSource.Height / 2 * ScaleTransform.ScaleY;
        }

        /// <summary>
        /// Middle button: a double-click refits, a single press starts a pan with mouse capture.
        /// Left button places a marker. Right button only records the point for the context menu.
        /// </summary>
        protected override void OnMouseDown(MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Middle)
            {
                if (e.ClickCount == 2)
                {
                    ResetZoom();
                    RefreshPickLocations();
                    return;
                }

                // Capturing to the canvas keeps move and release events coming while the cursor
                // leaves it mid-drag.
                Mouse.Capture(ImageCanvas, CaptureMode.Element);
                isDragging = true;
                dragPosition = e.GetPosition(this);
                Cursor = panningCursor;
                return;
            }

            if (e.ChangedButton == MouseButton.Left)
            {
                AddPickPosition(e);
                return;
            }

            if (e.ChangedButton == MouseButton.Right)
            {
                point = e.GetPosition(this);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            var currentPoint = e.GetPosition(this);

            // Panning
            if (isDragging == true)
            {
                // The change is incremental: dragPosition moves forward each time, so the total
                // pan equals the total mouse travel.
                var doffset = currentPoint - dragPosition;

                TranslateTransform.X += doffset.X;
                TranslateTransform.Y += doffset.Y;

                dragPosition = currentPoint;

                RefreshPickLocations();
            }

            // The readout refreshes on every move, panning or not, and is blank when the transform
            // is incomplete.
            MousePosition.Text = IsGeoreferenced(TransformationParam) ? GetLocalMousePosition(currentPoint) : string.Empty;
        }

        /// <summary>
        /// Only a release of the middle button ends a pan. A release with no pan running does
        /// nothing.
        /// </summary>
        protected override void OnMouseUp(MouseButtonEventArgs e)
        {
            // End Mouse Panning
            if (e.MiddleButton == MouseButtonState.Released
                && e.ChangedButton == MouseButton.Middle)
            {
                if (!isDragging)
                {
                    return;
                }

                // CaptureMode.None releases the mouse capture taken when the pan started.
                Mouse.Capture(ImageCanvas, CaptureMode.None);
                isDragging = false;

                Cursor = pickCursor;

                RefreshPickLocations();
            }
        }

        protected override void OnMouseWheel(MouseWheelEventArgs e)
        {
            if (ImageSource is null)
            {
                return;
            }

            if (ImageSource.Width <= 0 || ImageSource.Height <= 0)
            {
                return;
            }

            var imageMousePosition = e.GetPosition(ImageCanvas);

            // Zooming
            var zoomScaleFactor = e.Delta > 0 ? 1.1 : 1d / 1.1;

            var previousScale = ScaleTransform.ScaleX;

            ScaleTransform.ScaleX *= zoomScaleFactor;
            ScaleTransform.ScaleY = ScaleTransform.ScaleX;

            var imageMouseScaledPosition =
                new Point(imageMousePosition.X * zoomScaleFactor, imageMousePosition.Y * zoomScaleFactor);

            // Shifts the translation by p·(1−f)·previousScale. For example, with the cursor at
            // 100, a previous scale of 1 and zoom-in, X drops by 10.
            TranslateTransform.X += (imageMousePosition.X - imageMouseScaledPosition.X) * previousScale;

            TranslateTransform.Y += (imageMousePosition.Y
                                    - imageMouseScaledPosition.Y)
                                   * previousScale;

            // Marking the event handled stops the wheel from also scrolling parent elements.
            e.Handled = true;

            RefreshPickLocations();
        }

        /// <summary>
        /// On the first layout the previous size is zero, so the image is fitted. Later resizes
        /// keep the zoom and only move the markers.
        /// </summary>
        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            var previousSize = sizeInfo.PreviousSize;

            if (previousSize.Width <= 0 || previousSize.Height <= 0)
            {
                ResetZoom();
                return;
            }

            RefreshPickLocations();
        }

        #endregion Private Members
    }
}
