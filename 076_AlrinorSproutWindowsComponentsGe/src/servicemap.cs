/*
 * Hosts a Telerik RadMap (PART_Map) that shows tiles from a WMS, WMTS or generic map server, with
 * layers of map points, overlay points and polylines, a search circle the user can drag and
 * resize, and a shift-drag selection rectangle. Bound dependency properties are the input: their
 * static change callbacks push each value into a named XAML part, and the server, layer and style
 * callbacks build or retune a BaseMapProvider. The mouse handlers share flag fields (isDragging,
 * isResizing, isSelecting, isMapDragging) that a button press sets, mouse moves read and the
 * release clears, so a gesture only works if it starts in its press handler. Results go back out
 * as WGS84 ellipsoidal positions through the read-only corner properties, MouseLocation and
 * Center, and as a metre value through SearchRadius. Ctrl+C and Ctrl+S export the rendered map as
 * PNG to the clipboard or to a file.
 */
using System;
using Application = System.Windows.Application;
using LogManager = NLog.LogManager;
using DataFormats = System.Windows.DataFormats;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Caching;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Globalization;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Geomatics.Geospatial;
using Alrinor.Sprout.Geomatics.Geospatial.Wms;
using Alrinor.Sprout.Geomatics.Geospatial.Wmts;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Utility.Caching;
using Alrinor.Sprout.Windows.Components.Geospatial.ViewModels;
using Alrinor.Sprout.Windows.Controls.Telerik;
using Alrinor.Sprout.Windows.Controls.Primitives;
using Alrinor.Sprout.Windows.UserControls.TaskDialog;
using NLog;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Map;
using Position = Alrinor.Sprout.Dom.Position;
using Point = System.Windows.Point;
using MapPoint = Alrinor.Sprout.Windows.Components.Geospatial.ViewModels.MapPoint;
using MapPolyline = Alrinor.Sprout.Windows.Components.Geospatial.ViewModels.MapPolyline;

namespace Alrinor.Sprout.Windows.Components.Geospatial
{
    /// <summary>
    ///     Interaction logic for ServiceMap.xaml
    /// </summary>
    public partial class ServiceMap
    {
        /// <summary>
        /// Held in metres: every use divides it by 1000 before SetSearchCircleRadius, which works
        /// in kilometres, and a finished resize writes back lastRadius * 1000. For example, 2500
        /// gives a 2.5 km circle.
        /// </summary>
        public static readonly DependencyProperty SearchRadiusProperty =
            DependencyProperty.Register(
                "SearchRadius",
                typeof(double),
                typeof(ServiceMap),
                new PropertyMetadata(OnSearchRadiusPropertyChanged));

        /// <summary>
        /// Filled by SelectPointAtLocation and cleared by a left press and by Escape. Its change
        /// callback does nothing, so the control only edits the collection it is given, and point
        /// selection does nothing while this is null.
        /// </summary>
        public static readonly DependencyProperty SelectedMapPointsProperty =
            DependencyProperty.Register(
                "SelectedMapPoints",
                typeof(BindableCollection<MapPoint>),
                typeof(ServiceMap),
                new PropertyMetadata(OnSelectedMapPointsPropertyChanged));

        /// <summary>
        /// Pushed one way into PART_Map.ZoomLevel. Zooming with the mouse does not write back here,
        /// and a middle double click applies this value again.
        /// </summary>
        public static readonly DependencyProperty ZoomLevelProperty =
            DependencyProperty.Register(
                "ZoomLevel",
                typeof(int),
                typeof(ServiceMap),
                new PropertyMetadata(OnZoomLevelPropertyChanged));

        /// <summary>
        /// Toggles PART_Center between Visible and Hidden. Hidden still keeps the indicator's
        /// layout space.
        /// </summary>
        public static readonly DependencyProperty ShowCenterIndicatorProperty =
            DependencyProperty.Register(
                "ShowCenterIndicator",
                typeof(bool),
                typeof(ServiceMap),
                new PropertyMetadata(OnShowCenterIndicatorPropertyChanged));

        /// <summary>
        /// Toggles PART_SearchRange the same way as the center indicator, between Visible and
        /// Hidden.
        /// </summary>
        public static readonly DependencyProperty ShowSearchRangeProperty =
            DependencyProperty.Register(
                "ShowSearchRange",
                typeof(bool),
                typeof(ServiceMap),
                new PropertyMetadata(OnShowSearchRangePropertyChanged));

        /// <summary>
        /// Has no change callback. OnMouseMove rewrites it on every move with the pointer's WGS84
        /// ellipsoidal position, latitude in X and longitude in Y.
        /// </summary>
        public static readonly DependencyProperty MouseLocationProperty =
            DependencyProperty.Register(
                "MouseLocation",
                typeof(IPosition),
                typeof(ServiceMap));

        /// <summary>
        /// Works both ways: setting it moves the map, the search circle and the center indicator
        /// through SetCenterPosition, and ending a circle drag writes the circle's centre back
        /// here. Null values are ignored by the callback.
        /// </summary>
        public static readonly DependencyProperty CenterProperty =
            DependencyProperty.Register(
                "Center",
                typeof(IPosition),
                typeof(ServiceMap),
                new PropertyMetadata(OnCenterPropertyChanged));

        public static readonly DependencyProperty CopyrightProperty =
            DependencyProperty.Register(
                "Copyright",
                typeof(string),
                typeof(ServiceMap),
                new PropertyMetadata(OnCopyrightPropertyChanged));

        /// <summary>
        /// Selects which tiled source of the current provider is shown. The source key is the
        /// layer's Title, or its Name when the title is empty, and a WMTS layer uses a key built
        /// with SelectedStyle.
        /// </summary>
        public static readonly DependencyProperty SelectedLayerProperty =
            DependencyProperty.Register(
                "SelectedLayer",
                typeof(IServiceLayer),
                typeof(ServiceMap),
                new PropertyMetadata(OnSelectedLayerPropertyChanged));

        /// <summary>
        /// Setting a supported server replaces every BaseMapProvider on PART_Map with a new one
        /// built for it. If initialising the server fails, the existing provider is left in place.
        /// </summary>
        public static readonly DependencyProperty ServiceServerProperty =
            DependencyProperty.Register(
                "ServiceServer",
                typeof(ServiceServer),
                typeof(ServiceMap),
                new PropertyMetadata(OnServiceServerPropertyChanged));

        /// <summary>
        /// Only affects WMTS layers. The callback matches the style by name against the selected
        /// layer's styles, then falls back to the layer's default or first style.
        /// </summary>
        public static readonly DependencyProperty SelectedStyleProperty =
            DependencyProperty.Register(
                "SelectedStyle",
                typeof(WmtsStyle),
                typeof(ServiceMap),
                new PropertyMetadata(OnSelectedStylePropertyChanged));

        /// <summary>
        /// The collection, template and selector properties below follow one pattern: a non-null
        /// value is forwarded to the matching PART_InformationLayer control and a null value is
        /// ignored, so the previous value stays in effect.
        /// </summary>
        public static readonly DependencyProperty MapPolylinesProperty =
            DependencyProperty.Register(
                "MapPolylines",
                typeof(BindableCollection<MapPolyline>),
                typeof(ServiceMap),
                new PropertyMetadata(OnMapPolylinesPropertyChanged));

        public static readonly DependencyProperty MapPolylineDataTemplateProperty =
            DependencyProperty.Register(
                "MapPolylineDataTemplate",
                typeof(DataTemplate),
                typeof(ServiceMap),
                new PropertyMetadata(OnMapPolylineDataTemplatePropertyChanged));

        public static readonly DependencyProperty MapPolylineDataTemplateSelectorProperty =
            DependencyProperty.Register(
                "MapPolylineDataTemplateSelector",
                typeof(DataTemplateSelector),
                typeof(ServiceMap),
                new PropertyMetadata(OnMapPolylineDataTemplateSelectorPropertyChanged));

        /// <summary>
        /// These points are also the candidates SelectPointAtLocation hit-tests against when the
        /// user clicks, so selection needs this collection to be set.
        /// </summary>
        public static readonly DependencyProperty MapPointsProperty =
            DependencyProperty.Register(
                "MapPoints",
                typeof(BindableCollection<MapPoint>),
                typeof(ServiceMap),
                new PropertyMetadata(OnMapPointsPropertyChanged));

        public static readonly DependencyProperty MapPointDataTemplateProperty =
            DependencyProperty.Register(
                "MapPointDataTemplate",
                typeof(DataTemplate),
                typeof(ServiceMap),
                new PropertyMetadata(OnMapPointDataTemplatePropertyChanged));

        public static readonly DependencyProperty MapPointDataTemplateSelectorProperty =
            DependencyProperty.Register(
                "MapPointDataTemplateSelector",
                typeof(DataTemplateSelector),
                typeof(ServiceMap),
                new PropertyMetadata(OnMapPointDataTemplateSelectorPropertyChanged));

        /// <summary>
        /// Drawn on their own layer, PART_InformationLayerOverlayMapPoints, and never hit-tested by
        /// SelectPointAtLocation.
        /// </summary>
        public static readonly DependencyProperty OverlayMapPointsProperty =
            DependencyProperty.Register(
                "OverlayMapPoints",
                typeof(BindableCollection<MapPoint>),
                typeof(ServiceMap),
                new PropertyMetadata(OnOverlayMapPointsPropertyChanged));

        public static readonly DependencyProperty OverlayMapPointDataTemplateProperty =
            DependencyProperty.Register(
                "OverlayMapPointDataTemplate",
                typeof(DataTemplate),
                typeof(ServiceMap),
                new PropertyMetadata(OnOverlayMapPointDataTemplatePropertyChanged));

        public static readonly DependencyProperty OverlayMapPointDataTemplateSelectorProperty =
            DependencyProperty.Register(
                "OverlayMapPointDataTemplateSelector",
                typeof(DataTemplateSelector),
                typeof(ServiceMap),
                new PropertyMetadata(OnOverlayMapPointDataTemplateSelectorPropertyChanged));

        /// <summary>
        /// The read-only corner identifiers are assigned in the static constructor, not inline,
        /// because the keys they come from are initialised further down. Static field initialisers
        /// run in textual order, so an inline read here would see a null key.
        /// </summary>
        public static readonly DependencyProperty NorthEastProperty;

        public static readonly DependencyProperty NorthWestProperty;

        public static readonly DependencyProperty SelectionNorthEastProperty;

        public static readonly DependencyProperty SelectionNorthWestProperty;

        /// <summary>
        /// Applied only when a selection rectangle is first created, so changing it does not
        /// restyle a rectangle that is already drawn.
        /// </summary>
        public static readonly DependencyProperty SelectionRectangleStyleProperty =
            DependencyProperty.Register(
                "SelectionRectangleStyle",
                typeof(Style),
                typeof(ServiceMap));

        public static readonly DependencyProperty SelectionSouthEastProperty;

        public static readonly DependencyProperty SelectionSouthWestProperty;

        /// <summary>
        /// Gates shift-drag selection in OnMouseDown, OnMouseMove and the private OnMouseUp. When
        /// it is false, a left press only clears the selected points.
        /// </summary>
        public static readonly DependencyProperty ShowSelectionRectangleProperty =
            DependencyProperty.Register(
                "ShowSelectionRectangle",
                typeof(bool),
                typeof(ServiceMap));

        public static readonly DependencyProperty SouthEastProperty;

        public static readonly DependencyProperty SouthWestProperty;

        /// <summary>
        /// Named after the declaring type's full name. Save is the only method that writes to it.
        /// </summary>
        private static readonly Logger Logger =
            LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType.FullName);

        /// <summary>
        /// One shared instance is written to the four view corners or the four selection corners to
        /// mean that no bounds exist yet.
        /// </summary>
        private static readonly IPoint3 UndefinedPosition = new Point3();

        /// <summary>
        /// The keys stay private, so only this class can set the eight corner properties. Outside
        /// code reads them through the public identifiers assigned in the static constructor.
        /// </summary>
        private static readonly DependencyPropertyKey NorthEastPropertyKey =
            DependencyProperty.RegisterReadOnly(
                "NorthEast",
                typeof (IPoint3),
                typeof (ServiceMap),
                new PropertyMetadata());

        private static readonly DependencyPropertyKey NorthWestPropertyKey =
            DependencyProperty.RegisterReadOnly(
                "NorthWest",
                typeof (IPoint3),
                typeof (ServiceMap),
                new PropertyMetadata());

        private static readonly DependencyPropertyKey SelectionNorthEastPropertyKey =
            DependencyProperty.RegisterReadOnly(
                "SelectionNorthEast",
                typeof (IPoint3),
                typeof (ServiceMap),
                new PropertyMetadata());

        private static readonly DependencyPropertyKey SelectionNorthWestPropertyKey =
            DependencyProperty.RegisterReadOnly(
                "SelectionNorthWest",
                typeof (IPoint3),
                typeof (ServiceMap),
                new PropertyMetadata());

        private static readonly DependencyPropertyKey SelectionSouthEastPropertyKey =
            DependencyProperty.RegisterReadOnly(
                "SelectionSouthEast",
                typeof (IPoint3),
                typeof (ServiceMap),
                new PropertyMetadata());

        private static readonly DependencyPropertyKey SelectionSouthWestPropertyKey =
            DependencyProperty.RegisterReadOnly(
                "SelectionSouthWest",
                typeof (IPoint3),
                typeof (ServiceMap),
                new PropertyMetadata());

        private static readonly DependencyPropertyKey SouthEastPropertyKey =
            DependencyProperty.RegisterReadOnly(
                "SouthEast",
                typeof (IPoint3),
                typeof (ServiceMap),
                new PropertyMetadata());

        private static readonly DependencyPropertyKey SouthWestPropertyKey =
            DependencyProperty.RegisterReadOnly(
                "SouthWest",
                typeof (IPoint3),
                typeof (ServiceMap),
                new PropertyMetadata());

        /// <summary>
        /// Loaded once per control and shown only while the middle button pans the map.
        /// </summary>
        private readonly Cursor panningCursor = CursorHelper.GetCursorFromResource("Pan");

        /// <summary>
        /// The three default* mode fields are saved in OnSearchMouseDown before the map's own mouse
        /// handling is switched off, and RestoreMouseModes puts them back when the drag or resize
        /// ends.
        /// </summary>
        private MouseBehavior defaultClickMode;
        private MouseBehavior defaultDoubleClickMode;
        /// <summary>
        /// The ring's stroke brush saved before the resize highlight, used to undo the highlight on
        /// release.
        /// </summary>
        private Brush defaultMapShapeFill;
        private MouseSelectionMode defaultSelectionMode;
        /// <summary>
        /// True while the left button drags the search circle's centre, from OnSearchMouseDown to
        /// the private OnMouseUp.
        /// </summary>
        private bool isDragging;
        /// <summary>
        /// True while the middle button pans the map, from OnMouseDown to the OnMouseUp override.
        /// </summary>
        private bool isMapDragging;
        /// <summary>
        /// Set on every map point click from whether either Ctrl key is down, and read at once by
        /// SelectPointAtLocation.
        /// </summary>
        private bool isMultiSelectionMode;
        /// <summary>
        /// True while the left button drags the search circle's ring to change its radius.
        /// </summary>
        private bool isResizing;
        private bool isSelecting;
        /// <summary>
        /// The last accepted radius in kilometres while resizing. It becomes SearchRadius on
        /// release.
        /// </summary>
        private double lastRadius;
        /// <summary>
        /// mouseCenter and mouseDownOrigin snapshot the map centre and the pixel position at the
        /// middle press, so each pan step is measured from the press and not from the previous
        /// move.
        /// </summary>
        private Location mouseCenter;
        private Point mouseDownOrigin;
        /// <summary>
        /// The geographic corners of the selection rectangle: the first is fixed at the press, the
        /// second follows the mouse.
        /// </summary>
        private Location selectionCurrentLocation;
        /// <summary>
        /// The press position in pixels, used only for the 7-pixel threshold in
        /// DrawSelectionRectangle.
        /// </summary>
        private Point selectionOrigin;
        private Location selectionOriginalLocation;
        /// <summary>
        /// Null while no rectangle is drawn. It is created lazily by DrawSelectionRectangle and
        /// removed on a new selection, on Escape, or when the drag shrinks below the threshold.
        /// </summary>
        private MapRectangle selectionRectangle;

        /// <summary>
        /// Runs after all static field initialisers, so every DependencyPropertyKey already exists
        /// when its public identifier is copied from it.
        /// </summary>
        static ServiceMap()
        {
            NorthEastProperty = NorthEastPropertyKey.DependencyProperty;
            NorthWestProperty = NorthWestPropertyKey.DependencyProperty;
            SelectionNorthEastProperty = SelectionNorthEastPropertyKey.DependencyProperty;
            SelectionNorthWestProperty = SelectionNorthWestPropertyKey.DependencyProperty;
            SelectionSouthEastProperty = SelectionSouthEastPropertyKey.DependencyProperty;
            SelectionSouthWestProperty = SelectionSouthWestPropertyKey.DependencyProperty;
            SouthEastProperty = SouthEastPropertyKey.DependencyProperty;
            SouthWestProperty = SouthWestPropertyKey.DependencyProperty;
        }

        public IPosition Center
        {
            get { return (IPosition)GetValue(CenterProperty); }
            set { SetValue(CenterProperty, value); }
        }

        public string Copyright
        {
            get { return (string)GetValue(CopyrightProperty); }
            set { SetValue(CopyrightProperty, value); }
        }

        /// <summary>
        /// Exposes the inner RadMap so callers can reach map features that this control does not
        /// wrap.
        /// </summary>
        public RadMap MapControl
        {
            get { return PART_Map; }
        }

        public DataTemplate MapPointDataTemplate
        {
            get { return (DataTemplate)GetValue(MapPointDataTemplateProperty); }
            set { SetValue(MapPointDataTemplateProperty, value); }
        }

        public DataTemplateSelector MapPointDataTemplateSelector
        {
            get { return (DataTemplateSelector)GetValue(MapPointDataTemplateSelectorProperty); }
            set { SetValue(MapPointDataTemplateSelectorProperty, value); }
        }

        public BindableCollection<MapPoint> MapPoints
        {
            get { return (BindableCollection<MapPoint>)GetValue(MapPointsProperty); }
            set { SetValue(MapPointsProperty, value); }
        }

        public DataTemplate MapPolylineDataTemplate
        {
            get { return (DataTemplate)GetValue(MapPolylineDataTemplateProperty); }
            set { SetValue(MapPolylineDataTemplateProperty, value); }
        }

        public DataTemplateSelector MapPolylineDataTemplateSelector
        {
            get { return (DataTemplateSelector)GetValue(MapPolylineDataTemplateSelectorProperty); }
            set { SetValue(MapPolylineDataTemplateSelectorProperty, value); }
        }

        public BindableCollection<MapPolyline> MapPolylines
        {
            get { return (BindableCollection<MapPolyline>)GetValue(MapPolylinesProperty); }
            set { SetValue(MapPolylinesProperty, value); }
        }

        public IPosition MouseLocation
        {
            get { return (IPosition)GetValue(MouseLocationProperty); }
            set { SetValue(MouseLocationProperty, value); }
        }

        /// <summary>
        /// The view corner properties are set only by OnGeographicalBoundsChanged, through the
        /// private keys.
        /// </summary>
        public IPoint3 NorthEast
        {
            get { return (IPoint3)GetValue(NorthEastProperty); }
            private set { SetValue(NorthEastPropertyKey, value); }
        }

        public IPoint3 NorthWest
        {
            get { return (IPoint3)GetValue(NorthWestProperty); }
            private set { SetValue(NorthWestPropertyKey, value); }
        }

        public DataTemplate OverlayMapPointDataTemplate
        {
            get { return (DataTemplate)GetValue(OverlayMapPointDataTemplateProperty); }
            set { SetValue(OverlayMapPointDataTemplateProperty, value); }
        }

        public DataTemplateSelector OverlayMapPointDataTemplateSelector
        {
            get { return (DataTemplateSelector)GetValue(OverlayMapPointDataTemplateSelectorProperty); }
            set { SetValue(OverlayMapPointDataTemplateSelectorProperty, value); }
        }

        public BindableCollection<MapPoint> OverlayMapPoints
        {
            get { return (BindableCollection<MapPoint>)GetValue(OverlayMapPointsProperty); }
            set { SetValue(OverlayMapPointsProperty, value); }
        }

        public double SearchRadius
        {
            get { return (double)GetValue(SearchRadiusProperty); }
            set { SetValue(SearchRadiusProperty, value); }
        }

        public IServiceLayer SelectedLayer
        {
            get { return (IServiceLayer)GetValue(SelectedLayerProperty); }
            set { SetValue(SelectedLayerProperty, value); }
        }

        public BindableCollection<MapPoint> SelectedMapPoints
        {
            get { return (BindableCollection<MapPoint>)GetValue(SelectedMapPointsProperty); }
            set { SetValue(SelectedMapPointsProperty, value); }
        }

        public WmtsStyle SelectedStyle
        {
            get { return (WmtsStyle)GetValue(SelectedStyleProperty); }
            set { SetValue(SelectedStyleProperty, value); }
        }

        /// <summary>
        /// The selection corner properties are reset when a selection starts or Escape is pressed,
        /// and filled when a shift-drag ends with a rectangle drawn.
        /// </summary>
        public IPoint3 SelectionNorthEast
        {
            get { return (IPoint3)GetValue(SelectionNorthEastProperty); }
            private set { SetValue(SelectionNorthEastPropertyKey, value); }
        }

        public IPoint3 SelectionNorthWest
        {
            get { return (IPoint3)GetValue(SelectionNorthWestProperty); }
            private set { SetValue(SelectionNorthWestPropertyKey, value); }
        }

        public Style SelectionRectangleStyle
        {
            get { return (Style)GetValue(SelectionRectangleStyleProperty); }
            set { SetValue(SelectionRectangleStyleProperty, value); }
        }

        public IPoint3 SelectionSouthEast
        {
            get { return (IPoint3)GetValue(SelectionSouthEastProperty); }
            private set { SetValue(SelectionSouthEastPropertyKey, value); }
        }

        public IPoint3 SelectionSouthWest
        {
            get { return (IPoint3)GetValue(SelectionSouthWestProperty); }
            private set { SetValue(SelectionSouthWestPropertyKey, value); }
        }

        public ServiceServer ServiceServer
        {
            get { return (ServiceServer)GetValue(ServiceServerProperty); }
            set { SetValue(ServiceServerProperty, value); }
        }

        public bool ShowCenterIndicator
        {
            get { return (bool)GetValue(ShowCenterIndicatorProperty); }
            set { SetValue(ShowCenterIndicatorProperty, value); }
        }

        public bool ShowSearchRange
        {
            get { return (bool)GetValue(ShowSearchRangeProperty); }
            set { SetValue(ShowSearchRangeProperty, value); }
        }

        public bool ShowSelectionRectangle
        {
            get { return (bool)GetValue(ShowSelectionRectangleProperty); }
            set { SetValue(ShowSelectionRectangleProperty, value); }
        }

        public IPoint3 SouthEast
        {
            get { return (IPoint3)GetValue(SouthEastProperty); }
            private set { SetValue(SouthEastPropertyKey, value); }
        }

        public IPoint3 SouthWest
        {
            get { return (IPoint3)GetValue(SouthWestProperty); }
            private set { SetValue(SouthWestPropertyKey, value); }
        }

        public int ZoomLevel
        {
            get { return (int)GetValue(ZoomLevelProperty); }
            set { SetValue(ZoomLevelProperty, value); }
        }

        /// <summary>
        /// The left button first clears any selected points, then starts a rectangle selection only
        /// when ShowSelectionRectangle is on and a Shift key is held. The middle button either
        /// recentres or starts a pan.
        /// </summary>
        protected override void OnMouseDown(MouseButtonEventArgs e)
        {
            var button = e.ChangedButton;
            switch (button)
            {
                case MouseButton.Left:
                    var mapPoints = SelectedMapPoints;
                    if (mapPoints != null)
                    {
                        mapPoints.Clear();
                    }
                    // Without the selection feature or Shift, a left click only clears the
                    // selection, and the map handles the rest itself.
                    if (!ShowSelectionRectangle)
                    {
                        break;
                    }
                    if (!Keyboard.IsKeyDown(System.Windows.Input.Key.LeftShift) &&
                        !Keyboard.IsKeyDown(System.Windows.Input.Key.RightShift))
                    {
                        break;
                    }
                    // A new selection discards the previous rectangle and resets the corners, so
                    // consumers never see the old box while the new one is drawn.
                    if (selectionRectangle != null)
                    {
                        SelectionLayer.Items.Remove(selectionRectangle);
                        selectionRectangle = null;
                    }
                    SelectionNorthWest = SelectionNorthEast = SelectionSouthWest = SelectionSouthEast = UndefinedPosition;
                    // Capturing the mouse keeps move and release events arriving at the map even
                    // if the pointer leaves it during the drag.
                    PART_Map.CaptureMouse();
                    isSelecting = true;
                    selectionOrigin = e.GetPosition(PART_Map);
                    // The origin is kept in both forms: pixels for the size threshold and
                    // geographic coordinates for the rectangle's corners.
                    selectionOriginalLocation = Location.GetCoordinates(PART_Map, selectionOrigin);
                    selectionCurrentLocation = selectionOriginalLocation;
                    break;
                case MouseButton.Middle:
                    // A middle double click undoes user panning and zooming by applying Center and
                    // ZoomLevel again.
                    if (e.ClickCount == 2)
                    {
                        SetCenterPosition(Center, this);
                        PART_Map.ZoomLevel = ZoomLevel;
                    }
                    else
                    {
                        // Element capture keeps pan moves coming while the pointer is outside the
                        // map. The OnMouseUp override releases it.
                        Mouse.Capture(PART_Map, CaptureMode.Element);
                        isMapDragging = true;
                        mouseDownOrigin = e.GetPosition(PART_Map);
                        // Snapshotting the centre lets OnMouseMove compute each new centre from
                        // the total offset since the press.
                        mouseCenter = PART_Map.Center;
                        Cursor = panningCursor;
                    }
                    break;
            }
        }

        /// <summary>
        /// Returns unless the middle button is up, so releasing another button while panning does
        /// not end the pan. Left-button releases are handled in the private OnMouseUp handler.
        /// </summary>
        protected override void OnMouseUp(MouseButtonEventArgs e)
        {
            if (e.MiddleButton != MouseButtonState.Released)
            {
                return;
            }
            switch (e.ChangedButton)
            {
                case MouseButton.Middle:
                    if (!isMapDragging)
                    {
                        break;
                    }
                    // CaptureMode.None releases the capture taken at the middle press.
                    Mouse.Capture(PART_Map, CaptureMode.None);
                    isMapDragging = false;
                    // Null restores the inherited cursor in place of the pan cursor.
                    Cursor = null;
                    break;
            }
        }

        /// <summary>
        /// Renders the map to PNG in memory and puts the decoded bitmap on the clipboard. OnLoad
        /// decoding reads the whole stream before the using block disposes it.
        /// </summary>
        private static void Copy(object radMap)
        {
            using (var stream = new MemoryStream())
            {
                var bitmapEncoder = new PngBitmapEncoder();
                ((RadMap)radMap).ExportToImage(stream, true, bitmapEncoder);
                // The encoder leaves the position at the end of the stream, so it is rewound
                // before decoding.
                stream.Position = 0;
                var image = BitmapFrame.Create(stream, BitmapCreateOptions.None, BitmapCacheOption.OnLoad);
                // The true argument asks the clipboard to keep the data after the application
                // exits.
                Clipboard.SetDataObject(new DataObject(DataFormats.Bitmap, image),true);
            }
        }

        /// <summary>
        /// Straight-line distance between two screen points. For example, (0,0) and (6,8) are 10
        /// pixels apart, which is just outside the strict less-than-10 hit radius in
        /// SelectPointAtLocation.
        /// </summary>
        private static double GetDistanceInPixels(Point p, Point q)
        {
            double xDist = p.X - q.X;
            double yDist = p.Y - q.Y;
            return System.Math.Sqrt(xDist * xDist + yDist * yDist);
        }

        /// <summary>
        /// Centre of the provider's current source, or of its first source, clamped to valid
        /// latitude and longitude. It falls back to the whole world when there is no source or no
        /// bounding box.
        /// </summary>
        private static Location GetMapCenter(object provider)
        {
            var northwest = new Location(90, -180);
            var southeast = new Location(-90, 180);

            var baseMapProvider = (BaseMapProvider)provider;
            var mapSource = (BaseMapSource)baseMapProvider.CurrentMapSource ??
                            baseMapProvider.BaseMapSources.FirstOrDefault();

            if (mapSource != null)
            {
                var bBox =
                    (GeographicBoundingBox)(mapSource.GeographicBoundingBox);

                // Out-of-range bounds are clamped one side at a time. For example, a box whose
                // north edge is 95 is treated as reaching 90, and a west edge of -200 becomes
                // -180.
                if (bBox != null)
                {
                    northwest = new Location(bBox.NorthBoundLatitude > 90 ? 90 : bBox.NorthBoundLatitude,
                                             bBox.WestBoundLongitude < -180 ? -180 : bBox.WestBoundLongitude);
                    southeast =
                        new Location(bBox.SouthBoundLatitude < -90 ? -90 : bBox.SouthBoundLatitude,
                                     bBox.EastBoundLongitude > 180 ? 180 : bBox.EastBoundLongitude);
                }
            }

            return new LocationRect(southeast, northwest).Center;
        }

        /// <summary>
        /// A null or non-IPosition value is ignored, so clearing Center leaves the map where it is.
        /// </summary>
        private static void OnCenterPropertyChanged(object d, DependencyPropertyChangedEventArgs e)
        {
            var map = d as ServiceMap;
            if (map == null)
            {
                return;
            }
            var position = e.NewValue as IPosition;
            if (position == null)
            {
                return;
            }
            SetCenterPosition(position, map);
        }

        private static void OnCopyrightPropertyChanged(object d, DependencyPropertyChangedEventArgs e)
        {
            var map = d as ServiceMap;
            if (map == null)
            {
                return;
            }
            // The label's content and visibility are set together, so an empty caption leaves no
            // visible empty box.
            var caption = e.NewValue as string;
            if (!string.IsNullOrEmpty(caption))
            {
                map.CopyrightInfo.Content = caption;
                map.CopyrightInfo.Visibility = Visibility.Visible;
                return;
            }
            map.CopyrightInfo.Content = string.Empty;
            map.CopyrightInfo.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// In WPF an ItemTemplate takes precedence over an ItemTemplateSelector on the same items
        /// control, so once a template is set the selector has no effect.
        /// </summary>
        private static void OnMapPointDataTemplatePropertyChanged(object d, DependencyPropertyChangedEventArgs e)
        {
            var map = d as ServiceMap;
            if (map == null)
            {
                return;
            }
            var template = e.NewValue as DataTemplate;
            if (template == null)
            {
                return;
            }
            map.PART_InformationLayerMapPoints.ItemTemplate = template;
        }

        private static void OnMapPointDataTemplateSelectorPropertyChanged(object d, DependencyPropertyChangedEventArgs e)
        {
            var map = d as ServiceMap;
            if (map == null)
            {
                return;
            }
            var selector = e.NewValue as DataTemplateSelector;
            if (selector == null)
            {
                return;
            }
            map.PART_InformationLayerMapPoints.ItemTemplateSelector = selector;
        }

        /// <summary>
        /// Assigning ItemsSource binds the layer to the collection itself, so later adds and
        /// removes in the collection show up on the map without another property change.
        /// </summary>
        private static void OnMapPointsPropertyChanged(object d, DependencyPropertyChangedEventArgs e)
        {
            var map = d as ServiceMap;
            if (map == null)
            {
                return;
            }
            var points = e.NewValue as BindableCollection<MapPoint>;
            if (points == null)
            {
                return;
            }
            map.PART_InformationLayerMapPoints.ItemsSource = points;
        }

        private static void OnMapPolylineDataTemplatePropertyChanged(object d,
                                                                     DependencyPropertyChangedEventArgs e)
        {
            var map = d as ServiceMap;
            if (map == null)
            {
                return;
            }
            var template = e.NewValue as DataTemplate;
            if (template == null)
            {
                return;
            }
            map.PART_InformationLayerMapPolylines.ItemTemplate = template;
        }

        private static void OnMapPolylineDataTemplateSelectorPropertyChanged(object d,
                                                                             DependencyPropertyChangedEventArgs e)
        {
            var map = d as ServiceMap;
            if (map == null)
            {
                return;
            }
            var selector = e.NewValue as DataTemplateSelector;
            if (selector == null)
            {
                return;
            }
            map.PART_InformationLayerMapPolylines.ItemTemplateSelector = selector;
        }

        private static void OnMapPolylinesPropertyChanged(object d, DependencyPropertyChangedEventArgs e)
        {
            var map = d as ServiceMap;
            if (map == null)
            {
                return;
            }
            var polylines = e.NewValue as BindableCollection<MapPolyline>;
            if (polylines == null)
            {
                return;
            }
            map.PART_InformationLayerMapPolylines.ItemsSource = polylines;
        }

        private static void OnOverlayMapPointDataTemplatePropertyChanged(object d,
                                                                         DependencyPropertyChangedEventArgs e)
        {
            if (!(d is ServiceMap map))
            {
                return;
            }
            var template = e.NewValue as DataTemplate;
            if (template == null)
            {
                return;
            }
            map.PART_InformationLayerOverlayMapPoints.ItemTemplate = template;
        }

        private static void OnOverlayMapPointDataTemplateSelectorPropertyChanged(object d,
                                                                                 DependencyPropertyChangedEventArgs e)
        {
            var map = d as ServiceMap;
            if (map == null)
            {
                return;
            }
            var selector = e.NewValue as DataTemplateSelector;
            if (selector == null)
            {
                return;
            }
            map.PART_InformationLayerOverlayMapPoints.ItemTemplateSelector = selector;
        }

        private static void OnOverlayMapPointsPropertyChanged(object d, DependencyPropertyChangedEventArgs e)
        {
            var map = d as ServiceMap;
            if (map == null)
            {
                return;
            }
            var mapPoints = e.NewValue as BindableCollection<MapPoint>;
            if (mapPoints == null)
            {
                return;
            }
            map.PART_InformationLayerOverlayMapPoints.ItemsSource = mapPoints;
        }

        /// <summary>
        /// Converts metres to kilometres. For example, 1500 becomes 1.5. Zero or negative values
        /// are rejected by SetSearchCircleRadius, so the circle keeps its previous size.
        /// </summary>
        private static void OnSearchRadiusPropertyChanged(object d, DependencyPropertyChangedEventArgs e)
        {
            var map = d as ServiceMap;
            if (map == null)
            {
                return;
            }
            var radius = (double)e.NewValue;
            map.SetSearchCircleRadius(radius / 1000);
        }

        /// <summary>
        /// Switches the current provider to the layer's tiled source and moves the map to the
        /// centre of that source's bounds.
        /// </summary>
        private static void OnSelectedLayerPropertyChanged(object d, DependencyPropertyChangedEventArgs e)
        {
            if (!(d is ServiceMap map))
            {
                return;
            }

            if (!(e.NewValue is IServiceLayer layer))
            {
                return;
            }

            var layerStyleName = string.IsNullOrEmpty(layer.Title)
                ? layer.Name
                : layer.Title;

            // WMTS sources are keyed by layer and style together, so the plain name is replaced
            // with the key built from SelectedStyle.
            if (layer is WmtsLayer wmtsLayer)
            {
                layerStyleName = WmtsLayer.GetLayerStyleKey(wmtsLayer, map.SelectedStyle);
            }

            // Only the first BaseMapProvider is updated. Each ServiceServer change replaces the
            // earlier provider, so this is the current one.
            var provider = map.PART_Map.Providers.OfType<BaseMapProvider>().FirstOrDefault();
            if (provider == null)
            {
                return;
            }

            provider.SetTiledMapSource(layerStyleName);
            // Recentring uses the new source's bounding box, so a layer covering one region brings
            // that region into view.
            map.PART_Map.Center = GetMapCenter(provider);
        }

        private static void OnSelectedMapPointsPropertyChanged(object d, DependencyPropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Re-keys the current WMTS layer with the chosen style and recentres on the source.
        /// Non-WMTS layers and null styles are ignored.
        /// </summary>
        private static void OnSelectedStylePropertyChanged(object d, DependencyPropertyChangedEventArgs e)
        {
            var map = d as ServiceMap;
            if (map == null)
            {
                return;
            }
            var style = e.NewValue as WmtsStyle;
            if (style == null)
            {
                return;
            }

            var layer = map.SelectedLayer as WmtsLayer;
            if (layer == null)
            {
                return;
            }

            // Resolves the style against the layer's own styles: first by name, then the layer's
            // default, then any style, so a style from another layer can still give a valid key.
            var serviceStyle = layer.Styles.Values.FirstOrDefault(s => string.Equals(s.Name, style.Name)) ??
                               layer.Styles.Values.FirstOrDefault(s => s.IsDefault) ??
                               layer.Styles.Values.FirstOrDefault();

            var provider = map.PART_Map.Providers.OfType<BaseMapProvider>().FirstOrDefault();
            if (provider == null)
            {
                return;
            }

            var layerStyleName = WmtsLayer.GetLayerStyleKey(layer, serviceStyle);
            provider.SetTiledMapSource(layerStyleName);
            map.PART_Map.Center = GetMapCenter(provider);
        }

        /// <summary>
        /// Builds a provider for the new server, replaces the old providers with it, and selects a
        /// tiled source. Unlike a layer or style change, it does not move the map.
        /// </summary>
        private static void OnServiceServerPropertyChanged(object d, DependencyPropertyChangedEventArgs e)
        {
            var map = d as ServiceMap;
            if (map == null)
            {
                return;
            }
            var serviceServer = e.NewValue as ServiceServer;
            if (serviceServer == null)
            {
                return;
            }

            // The checks below run in order and the first one that builds a provider wins, as each
            // later check requires provider to still be null.
            var layerStyleName = string.Empty;
            BaseMapProvider provider = null;

            var wms = serviceServer as WmsServer;
            if (wms != null)
            {
                // A WMS server without a layer is initialised here. A false result or a
                // ServiceException aborts the change, leaving the old provider on the map.
                if (wms.Layer == null)
                {
                    try
                    {
                        if (!wms.Initialize())
                        {
                            return;
                        }
                    }
                    catch (ServiceException)
                    {
                        return;
                    }
                }
                provider = new WmsMapProvider(wms, false);
            }

            var wmts = serviceServer as WmtsServer;
            if (provider == null && wmts != null)
            {
                // A WMTS server with no layers is initialised the same way. Failure aborts the
                // change.
                if (wmts.Layers.Count == 0)
                {
                    try
                    {
                        if (!wmts.Initialize())
                        {
                            return;
                        }
                    }
                    catch (ServiceException)
                    {
                        return;
                    }
                }
                provider = new WmtsMapProvider(wmts);
            }

            var genericWms = serviceServer as GenericMapServer;
            if (provider == null && genericWms != null)
            {
                // Generic servers are wrapped without any initialisation step.
                provider = new GenericMapProvider(genericWms);
            }

            // Unsupported server types leave the map unchanged.
            if (provider == null)
            {
                return;
            }

            // The provider is swapped in, so each new ServiceServer replaces the earlier
            // provider on PART_Map.
            foreach (var oldProvider in map.PART_Map.Providers.OfType<BaseMapProvider>().ToList())
            {
                map.PART_Map.Providers.Remove(oldProvider);
            }
            map.PART_Map.Providers.Add(provider);

            // Resolves the source key exactly as OnSelectedLayerPropertyChanged does, so a layer
            // picked before the server still applies.
            var selectedLayer = map.SelectedLayer;
            if (selectedLayer != null)
            {
                layerStyleName = string.IsNullOrEmpty(selectedLayer.Title)
                    ? selectedLayer.Name
                    : selectedLayer.Title;

                var layer = selectedLayer as WmtsLayer;
                if (layer != null)
                {
                    layerStyleName = WmtsLayer.GetLayerStyleKey(layer, map.SelectedStyle);
                }
            }

            // With no selected layer, or an empty name, the provider's own current source id is
            // used.
            if (string.IsNullOrEmpty(layerStyleName))
            {
                layerStyleName = provider.CurrentMapSourceId;
            }

            provider.SetTiledMapSource(layerStyleName);
        }

        private static void OnShowCenterIndicatorPropertyChanged(object d, DependencyPropertyChangedEventArgs e)
        {
            var map = d as ServiceMap;
            if (map == null)
            {
                return;
            }
            var showCenterIndicator = (bool)e.NewValue;
            map.PART_Center.Visibility = showCenterIndicator ? Visibility.Visible : Visibility.Hidden;
        }

        private static void OnShowSearchRangePropertyChanged(object d, DependencyPropertyChangedEventArgs e)
        {
            var map = d as ServiceMap;
            if (map == null)
            {
                return;
            }
            var showSearchRange = (bool)e.NewValue;
            map.PART_SearchRange.Visibility = showSearchRange ? Visibility.Visible : Visibility.Hidden;
        }

        /// <summary>
        /// Pushes the level to the map. A bound source only sees changes made through this
        /// property.
        /// </summary>
        private static void OnZoomLevelPropertyChanged(object d, DependencyPropertyChangedEventArgs e)
        {
            var map = d as ServiceMap;
            if (map == null)
            {
                return;
            }
            var zoomLevel = (int)e.NewValue;
            map.PART_Map.ZoomLevel = zoomLevel;
        }

        /// <summary>
        /// Asks for a PNG file path, starting from the path saved last time, and writes the
        /// rendered map there. Errors are logged and reported in a dialog, not rethrown.
        /// </summary>
        private static void Save(object radMap)
        {
            var cache = UserFileSystemCache.Default;
            // The cache key is the string "defaultFolder", but the value stored under it is the
            // full path of the last saved file.
            string defaultFolder = cache.Get(nameof(defaultFolder)) as string;

            var filePicker = new SaveFileLocationPicker();
            filePicker.FileSystemTreeCustomizer = new FileSystemTreeCustomizer(defaultFolder);
            filePicker.ExtensionFilters.Add(new ExtensionFilter(Properties.Resources.ImageFormat_PNG,
                Properties.Resources.ImageFormat_PNG_Extension));

            // The last file is preselected only if it still exists on disk.
            if (defaultFolder != null && File.Exists(defaultFolder))
            {
                filePicker.SelectedFile = defaultFolder;
            }

            FeedbackProvider.AttachFeedback(filePicker);
            var result = filePicker.ShowDialog(Application.Current.MainWindow);
            // ShowDialog returns a nullable bool, so cancel and closing the dialog, false and
            // null, both skip saving.
            if (result == true)
            {
                try
                {
                    // FileMode.Create overwrites an existing file of the same name.
                    using (var stream = File.Open(filePicker.SelectedFile, FileMode.Create))
                    {
                        var bitmapEncoder = new PngBitmapEncoder();
                        ((RadMap)radMap).ExportToImage(stream, true, bitmapEncoder);
                    }
                }
                catch (Exception e)
                {
                    Logger.Error(e, $"{nameof(Save)}");
                    TaskDialog.ShowInfo(string.Format(CultureInfo.CurrentCulture, Properties.Resources.CouldNotSaveMapAs, filePicker.SelectedFile));
                }

                // The chosen path is remembered even when writing it failed.
                cache.Set(nameof(defaultFolder), filePicker.SelectedFile, ObjectCache.InfiniteAbsoluteExpiration);
            }
        }

        /// <summary>
        /// Moves the map centre, the search circle and the center indicator to one WGS84 position.
        /// A non-WGS84 position throws ArgumentException.
        /// </summary>
        private static void SetCenterPosition(object newLocation, object target)
        {
            Position position;
            if (newLocation == null)
            {
                // A null location falls back to the WGS84 zero point, so a middle double click
                // with no Center still recentres.
                position = new Position(CoordinateReferenceSystem.WGS84, Point3.Zero);
            }
            else
            {
                position = new Position((IPosition)newLocation);
            }
            if (!position.IsWGS84())
            {
                throw new ArgumentException(Properties.Resources.OnlyWgs84CRSs);
            }
            // Cartesian WGS84 input is converted to ellipsoidal in place. If that conversion
            // fails, the method returns and nothing moves.
            if (!position.IsEllipsoidal() && !position.ConvertWGS84CartesianToEllipsoidal())
            {
                return;
            }
            // X is read as latitude and Y as longitude, the same layout ToWGS84EllipsoidalPosition
            // writes.
            var location = MapItem.CreateLocation(position.X, position.Y);
            ((ServiceMap)target).PART_Map.Center = location;
            ((ServiceMap)target).PART_SearchCircle.Center = location;
            // The radius is recomputed after moving, because converting kilometres to map units
            // depends on where the circle's centre is.
            Telerik.Windows.Controls.Map.MapLayer.SetLocation(((ServiceMap)target).PART_Center, location);
            ((ServiceMap)target).SetSearchCircleRadius(((ServiceMap)target).SearchRadius / 1000);
        }

        /// <summary>
        /// Wraps a map location as a two-dimensional WGS84 position with latitude in X, longitude
        /// in Y and Z set to 0. This is the layout SetCenterPosition reads.
        /// </summary>
        private static IPosition ToWGS84EllipsoidalPosition(Location location)
        {
            var position = new Position
            {
                CRS = new CoordinateReferenceSystem(CoordinateReferenceSystem.WGS84),
                Dimension = DimensionKind.XY,
                X = location.Latitude.ToLatitude(AngularUnit.Degree),
                Y = location.Longitude.ToLongitude(AngularUnit.Degree),
                Z = 0
            };
            return position;
        }

        /// <summary>
        /// Builds the bounding box of the two locations, takes its width and height from the map,
        /// and combines them by Pythagoras. Width 3 and height 4 give 5. Min and max make the
        /// argument order irrelevant.
        /// </summary>
        private double DistanceInKm(Location location1, Location location2)
        {
            var northeast = new Location(System.Math.Max(location1.Latitude, location2.Latitude),
                                         System.Math.Max(location1.Longitude, location2.Longitude));
            var southwest = new Location(System.Math.Min(location1.Latitude, location2.Latitude),
                                         System.Math.Min(location1.Longitude, location2.Longitude));
            var locationRect = new LocationRect(northeast, southwest)
            {
                MapControl = PART_Map
            };
            var widthInKm = locationRect.Width;
            var heightInKm = locationRect.Height;
            return System.Math.Sqrt(widthInKm * widthInKm + heightInKm * heightInKm);
        }

        /// <summary>
        /// Redraws the rubber-band rectangle between the press location and the current location. A
        /// drag of 7 pixels or less on both axes removes the rectangle, so a plain shift-click
        /// selects nothing.
        /// </summary>
        private void DrawSelectionRectangle(Point point)
        {
            // For example, moving by (5, 6) pixels removes any rectangle, while (8, 0) draws one.
            if (System.Math.Abs(selectionOrigin.X - point.X) <= 7 && System.Math.Abs(selectionOrigin.Y - point.Y) <= 7)
            {
                if (selectionRectangle != null)
                {
                    SelectionLayer.Items.Remove(selectionRectangle);
                    selectionRectangle = null;
                }
                return;
            }
            // The rectangle is created once per selection, and the style is applied only at
            // creation.
            if (selectionRectangle == null)
            {
                selectionRectangle = new MapRectangle();
                if (SelectionRectangleStyle != null)
                {
                    selectionRectangle.Style = SelectionRectangleStyle;
                }
                SelectionLayer.Items.Add(selectionRectangle);
            }
            var locationRect = new LocationRect(selectionOriginalLocation, selectionCurrentLocation)
            {
                MapControl = PART_Map
            };
            selectionRectangle.Location = locationRect.Northwest;
            selectionRectangle.Width = locationRect.Width;
            selectionRectangle.Height = locationRect.Height;
            // ArrangeItem lays out the changed rectangle on the selection layer right away.
            SelectionLayer.ArrangeItem(selectionRectangle);
        }

        /// <summary>
        /// Picks a resize cursor from the pointer's direction as seen from the map centre in screen
        /// pixels. Atan2 of (dx, -dy) makes 0 degrees point up and the angle grow clockwise. The
        /// bands assume an angle from 0 to 360.
        /// </summary>
        private Cursor GetProperResizeCursor(Location mouseLocation)
        {
            var origin = Location.LogicalToPixel(PART_Map, PART_Map.Provider.SpatialReference.GeographicToLogical(PART_Map.Center));
            var point = Location.LogicalToPixel(PART_Map, PART_Map.Provider.SpatialReference.GeographicToLogical(mouseLocation));
            var angle = System.Math.Atan2(point.X - origin.X, origin.Y - point.Y).ToAngleInUnit(AngularUnit.Degree);
            // Up and down map to SizeNS. For example, a pointer straight above the centre gives 0
            // degrees.
            if (angle > 337.5 || angle < 22.5)
            {
                return Cursors.SizeNS;
            }
            if (angle > 157.4 && angle < 202.5)
            {
                return Cursors.SizeNS;
            }
            // The diagonal bands around 45 and 225 degrees map to SizeNESW. For example, a pointer
            // 10 pixels right of and 10 pixels above the centre gives 45 degrees.
            if (angle > 22.4 && angle < 67.5)
            {
                return Cursors.SizeNESW;
            }
            if (angle > 202.4 && angle < 247.5)
            {
                return Cursors.SizeNESW;
            }
            // The bands around 90 and 270 degrees, straight right or left, map to SizeWE. Any
            // angle not caught above falls through to SizeNWSE.
            if (angle > 67.4 && angle < 112.5)
            {
                return Cursors.SizeWE;
            }
            if (angle > 247.4 && angle < 292.5)
            {
                return Cursors.SizeWE;
            }
            return Cursors.SizeNWSE;
        }

        /// <summary>
        /// Publishes the four corners of the visible area as WGS84 positions, or the shared
        /// undefined value when the map has no bounds.
        /// </summary>
        private void OnGeographicalBoundsChanged(object sender, RoutedEventArgs e)
        {
            if (MapControl == null || MapControl.GeographicalBounds.IsEmpty)
            {
                NorthWest = NorthEast = SouthWest = SouthEast = UndefinedPosition;
            }
            else
            {
                SouthEast = ToWGS84EllipsoidalPosition(MapControl.LocationRect.Southeast);
                SouthWest = ToWGS84EllipsoidalPosition(MapControl.LocationRect.Southwest);
                NorthEast = ToWGS84EllipsoidalPosition(MapControl.LocationRect.Northeast);
                NorthWest = ToWGS84EllipsoidalPosition(MapControl.LocationRect.Northwest);
            }
        }

        /// <summary>
        /// Ctrl+C copies and Ctrl+S saves the map image. Modifiers must be exactly Control, so
        /// Ctrl+Shift+C does neither. Escape clears the point selection and the selection
        /// rectangle.
        /// </summary>
        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            switch (e.Key)
            {
                case System.Windows.Input.Key.C:
                    if (e.KeyboardDevice.Modifiers == ModifierKeys.Control)
                    {
                        Copy(PART_Map);
                    }
                    break;
                case System.Windows.Input.Key.S:
                    if (e.KeyboardDevice.Modifiers == ModifierKeys.Control)
                    {
                        Save(PART_Map);
                    }
                    break;
                case System.Windows.Input.Key.Escape:
                    var mapPoints = SelectedMapPoints;
                    if (mapPoints != null)
                    {
                        mapPoints.Clear();
                    }
                    if (selectionRectangle != null)
                    {
                        SelectionLayer.Items.Remove(selectionRectangle);
                        selectionRectangle = null;
                    }
                    SelectionNorthWest = SelectionNorthEast = SelectionSouthWest = SelectionSouthEast = UndefinedPosition;
                    return;
                default:
                    return;
            }
        }

        /// <summary>
        /// Holding either Ctrl key adds to the selection, while a plain click replaces it. The flag
        /// is computed before the hit test reads it.
        /// </summary>
        private void OnMapPointsMouseUp(object sender, MouseButtonEventArgs e)
        {
            var mouseLocation = Location.GetCoordinates(PART_Map, e.GetPosition(PART_Map));
            this.isMultiSelectionMode = new[] { System.Windows.Input.Key.LeftCtrl, System.Windows.Input.Key.RightCtrl }.Any(Keyboard.IsKeyDown);
            this.SelectPointAtLocation(mouseLocation);
        }

        /// <summary>
        /// Dispatches on the button held: left drags the circle, resizes it, or grows the selection
        /// rectangle, depending on the flags set at the press. Middle pans. With no button, the
        /// cursor changes near the circle's ring. MouseLocation is updated in every case.
        /// </summary>
        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            var mouseLocation = Location.GetCoordinates(PART_Map, e.GetPosition(PART_Map));

            var searchLocation = PART_SearchCircle.Center;

            if (e.LeftButton == MouseButtonState.Pressed)
            {
                if (isDragging)
                {
                    // Only the visual circle and indicator move while dragging. Center is written
                    // once, on release.
                    PART_SearchCircle.Center = mouseLocation;
                    Telerik.Windows.Controls.Map.MapLayer.SetLocation(PART_Center, mouseLocation);
                    // Recomputes the radius because its size in map units depends on the circle's
                    // new centre.
                    SetSearchCircleRadius(SearchRadius / 1000);
                    this.Cursor = Cursors.SizeAll;
                }
                else if (isResizing)
                {
                    var distanceToSearchCenter = DistanceInKm(searchLocation, mouseLocation);
                    // A radius is accepted only when it is under 1000 km and SetSearchCircleRadius
                    // succeeds. lastRadius keeps the last accepted value, which the release then
                    // commits.
                    if (distanceToSearchCenter < 1000 && SetSearchCircleRadius(distanceToSearchCenter))
                    {
                        lastRadius = distanceToSearchCenter;
                    }
                }
                else if (ShowSelectionRectangle && isSelecting)
                {
                    var point = e.GetPosition(PART_Map);
                    selectionCurrentLocation = Location.GetCoordinates(PART_Map, point);
                    this.DrawSelectionRectangle(point);
                }
            }
            else if (e.MiddleButton == MouseButtonState.Pressed && isMapDragging)
            {
                var position = e.GetPosition(PART_Map);
                // Projects the centre from the press to pixels, shifts it by the opposite of the
                // mouse offset, and converts it back. For example, dragging 50 pixels right moves
                // the centre 50 pixels left, so the map content follows the pointer.
                var point = Location.LogicalToPixel(PART_Map, PART_Map.Provider.SpatialReference.GeographicToLogical(mouseCenter));
                point.X += (mouseDownOrigin.X - position.X);
                point.Y += (mouseDownOrigin.Y - position.Y);
                PART_Map.Center = Location.GetCoordinates(PART_Map, point);
            }
            else
            {
                // Hovering within 5% of the radius of the ring shows a resize cursor. For example,
                // SearchRadius 2000 gives a 2 km radius with a 0.1 km margin, so the band runs
                // from 1.9 to 2.1 km.
                var distanceToSearchCenter = DistanceInKm(mouseLocation, searchLocation);
                var radiusInKm = SearchRadius / 1000;
                var margin = radiusInKm * 0.05;

                if (distanceToSearchCenter < radiusInKm + margin &&
                    distanceToSearchCenter > radiusInKm - margin)
                {
                    this.Cursor = GetProperResizeCursor(mouseLocation);
                }
                else
                {
                    this.Cursor = null;
                }
            }

            MouseLocation = ToWGS84EllipsoidalPosition(mouseLocation);
        }

        /// <summary>
        /// Ends whatever left-button gesture is active. A selection publishes its corners. A drag
        /// or resize restores the map's mouse modes and commits its result through the Center or
        /// SearchRadius property.
        /// </summary>
        private void OnMouseUp(object sender, MouseButtonEventArgs e)
        {
            if (e.LeftButton != MouseButtonState.Released)
            {
                return;
            }

            if (this.ShowSelectionRectangle && this.isSelecting)
            {
                this.isSelecting = false;
                PART_Map.ReleaseMouseCapture();
                // With no rectangle, as after a drag under the pixel threshold, the corners keep
                // the undefined value set at the press.
                if (this.selectionRectangle != null)
                {
                    var bounds = this.selectionRectangle.GeographicalBounds;
                    bounds.MapControl = PART_Map;
                    this.SelectionSouthEast = ToWGS84EllipsoidalPosition(bounds.Southeast);
                    this.SelectionSouthWest = ToWGS84EllipsoidalPosition(bounds.Southwest);
                    this.SelectionNorthEast = ToWGS84EllipsoidalPosition(bounds.Northeast);
                    this.SelectionNorthWest = ToWGS84EllipsoidalPosition(bounds.Northwest);
                }

                return;
            }

            if (this.isDragging || this.isResizing)
            {
                this.RestoreMouseModes();
                if (this.isResizing)
                {
                    // Undoes the resize highlight: the saved stroke brush comes back and the
                    // thickness goes from 5 back to 3.
                    this.PART_SearchPath.ActiveShapeFill.Stroke = this.defaultMapShapeFill;
                    this.PART_SearchPath.ActiveShapeFill.StrokeThickness = 3;
                    this.PART_Center.Stroke = this.defaultMapShapeFill;
                }
            }

            if (this.isDragging)
            {
                // Writing Center runs OnCenterPropertyChanged, which also moves the map centre to
                // the circle's new position.
                this.Center = ToWGS84EllipsoidalPosition(this.PART_SearchCircle.Center);
            }

            this.isDragging = false;
            if (this.isResizing)
            {
                // Converts kilometres back to metres. For example, 1.25 becomes 1250, and the
                // SearchRadius callback then redraws the circle.
                this.SearchRadius = this.lastRadius * 1000;
                this.Cursor = null;
            }

            this.isResizing = false;
        }

        /// <summary>
        /// A press on the search shape starts a resize when it lands within 5% of the radius of the
        /// ring, and a centre drag otherwise. The map's own click, selection and double-click
        /// handling is switched off first so it does not react during the gesture.
        /// </summary>
        private void OnSearchMouseDown(object sender, MouseButtonEventArgs e)
        {
            var mouseLocation = Location.GetCoordinates(PART_Map, e.GetPosition(PART_Map));
            var circleCenter = PART_SearchCircle.Center;
            // A press during an ongoing drag is ignored, so the saved default modes are not
            // overwritten by the None values set below.
            if (isDragging)
            {
                return;
            }

            defaultClickMode = PART_Map.MouseClickMode;
            PART_Map.MouseClickMode = MouseBehavior.None;
            defaultSelectionMode = PART_Map.MouseSelectionMode;
            PART_Map.MouseSelectionMode = MouseSelectionMode.None;
            defaultDoubleClickMode = PART_Map.MouseDoubleClickMode;
            PART_Map.MouseDoubleClickMode = MouseBehavior.None;

            var distanceToSearchCenter = DistanceInKm(mouseLocation, circleCenter);
            var radiusInKm = SearchRadius / 1000;
            var margin = radiusInKm * 0.05;
            if (distanceToSearchCenter < radiusInKm + margin &&
                distanceToSearchCenter > radiusInKm - margin)
            {
                isResizing = true;
                // Starting lastRadius at the current radius means a resize with no accepted moves
                // commits the unchanged value.
                lastRadius = radiusInKm;
                defaultMapShapeFill = PART_SearchPath.ActiveShapeFill.Stroke;
                PART_SearchPath.ActiveShapeFill.Stroke = Brushes.Chartreuse;
                PART_SearchPath.ActiveShapeFill.StrokeThickness = 5;
                PART_Center.Stroke = Brushes.Chartreuse;
                return;
            }
            isDragging = true;
        }

        /// <summary>
        /// Must follow OnSearchMouseDown, because the saved fields hold defaults only after that
        /// method has run.
        /// </summary>
        private void RestoreMouseModes()
        {
            PART_Map.MouseClickMode = defaultClickMode;
            PART_Map.MouseSelectionMode = defaultSelectionMode;
            PART_Map.MouseDoubleClickMode = defaultDoubleClickMode;
        }

        /// <summary>
        /// Hit-tests MapPoints in screen pixels and selects the first point under 10 pixels from
        /// the click. In multi mode it adds the point if it is not already selected. Otherwise it
        /// replaces the selection with that point. A click that hits nothing leaves the selection
        /// as it is.
        /// </summary>
        private void SelectPointAtLocation(Location mouseLocation)
        {
            if (SelectedMapPoints == null)
            {
                return;
            }
            // Both the click and each point are projected to pixels, so the hit radius stays the
            // same on screen at every zoom level.
            var mousePoint = Location.LogicalToPixel(
                PART_Map,
                PART_Map.Provider.SpatialReference.GeographicToLogical(mouseLocation));
            var clicked =
                MapPoints.FirstOrDefault(
                    p =>
                        GetDistanceInPixels(
                            Location.LogicalToPixel(
                                PART_Map,
                                PART_Map.Provider.SpatialReference.GeographicToLogical(p.Location)), mousePoint) < 10);
            if (clicked == null)
            {
                return;
            }
            using (var appender = new BindableCollectionAppender<MapPoint>(SelectedMapPoints))
            {
                if (isMultiSelectionMode)
                {
                    if (!SelectedMapPoints.Contains(clicked))
                    {
                        appender.Add(clicked);
                    }
                }
                else
                {
                    appender.Clear();
                    appender.Add(clicked);
                }
            }
        }

        /// <summary>
        /// Converts a radius in kilometres into map reference units at the circle's centre and
        /// applies it. It returns false, changing nothing, for zero or negative input or when the
        /// map has no spatial reference.
        /// </summary>
        private bool SetSearchCircleRadius(double radiusInKm)
        {
            if (radiusInKm <= 0)
            {
                return false;
            }
            var radiusValue = new Size(radiusInKm, radiusInKm);
            var center = PART_SearchCircle.Center;
            var spatialReference = PART_Map.SpatialReference;
            var unit = spatialReference?.GetSizeInReferenceUnits(center, radiusValue);
            if (!unit.HasValue)
            {
                return false;
            }
            // The X and Y radii are set separately because the converted size can differ between
            // the two axes.
            PART_SearchCircle.RadiusX = unit.Value.Width;
            PART_SearchCircle.RadiusY = unit.Value.Height;
            return true;
        }
    }
}
