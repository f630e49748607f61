// Stands in for Telerik's RadMap: the map control's state (providers, centre, zoom level, mouse modes, visible box) and its pixel geometry;
// it downloads and draws no tiles (a renderer is not rebuilt), and exports what WPF renders of it.
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Telerik.Windows.Controls.Map;

namespace Telerik.Windows.Controls
{
    public class RadMap : ItemsControl
    {
        internal const double TilePixels = 256;

        private MapProviderBase provider;

        public RadMap()
        {
            this.Providers = new ObservableCollection<MapProviderBase>();
            this.MinZoomLevel = 1;
            this.MaxZoomLevel = 20;
            this.ZoomLevel = 1;
            this.MouseClickMode = MouseBehavior.Center;
            this.MouseDoubleClickMode = MouseBehavior.ZoomToPoint;
            this.MouseSelectionMode = MouseSelectionMode.RaiseEvent;
        }

        /// <summary>The main provider: the one set, else the first of Providers.</summary>
        public MapProviderBase Provider
        {
            get { return this.provider ?? this.Providers.FirstOrDefault(); }
            set { this.provider = value; }
        }

        public ObservableCollection<MapProviderBase> Providers { get; }

        public ISpatialReference SpatialReference => this.Provider?.SpatialReference ?? new MercatorProjection();

        public Location Center { get; set; }

        public int ZoomLevel { get; set; }

        public int MinZoomLevel { get; set; }

        public int MaxZoomLevel { get; set; }

        public bool UseSpringAnimations { get; set; }

        public MouseBehavior MouseClickMode { get; set; }

        public MouseBehavior MouseDoubleClickMode { get; set; }

        public MouseSelectionMode MouseSelectionMode { get; set; }

        /// <summary>The geographic box the control shows now.</summary>
        public LocationRect LocationRect =>
            new LocationRect(Location.GetCoordinates(this, new Point(0, 0)), Location.GetCoordinates(this, new Point(this.ActualWidth, this.ActualHeight))) { MapControl = this };

        /// <summary>The same box; empty while the control has no size.</summary>
        public LocationRect GeographicalBounds => this.ActualWidth <= 0 || this.ActualHeight <= 0 ? new LocationRect(default(Location), default(Location)) : this.LocationRect;

        /// <summary>The size in pixels of the whole world at the current zoom level.</summary>
        internal double WorldPixelSize => TilePixels * Math.Pow(2, this.ZoomLevel);

        /// <summary>Writes what WPF renders of the control to the stream through the encoder.</summary>
        public void ExportToImage(Stream stream, bool useDefaultBackground, BitmapEncoder encoder)
        {
            var width = Math.Max(1, (int)Math.Ceiling(this.ActualWidth));
            var height = Math.Max(1, (int)Math.Ceiling(this.ActualHeight));
            var bitmap = new RenderTargetBitmap(width, height, 96, 96, PixelFormats.Pbgra32);
            if (useDefaultBackground)
            {
                var visual = new DrawingVisual();
                using (var context = visual.RenderOpen())
                {
                    context.DrawRectangle(Brushes.White, null, new Rect(0, 0, width, height));
                }

                bitmap.Render(visual);
            }

            bitmap.Render(this);
            encoder.Frames.Add(BitmapFrame.Create(bitmap));
            encoder.Save(stream);
        }
    }
}
