using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.IO;
using System.Windows.Media.Imaging;
using Caliburn.Micro;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Geomatics.Geospatial;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.Geospatial.ViewModels;
using Telerik.Windows.Controls.Map;
using Telerik.Windows.Controls;
using System.Net;

namespace Alrinor.Sprout.Windows.Components.Geospatial
{
    /// <summary>
    /// Image container for generating map thumbnails
    /// </summary>
    internal sealed partial class MapRenderImageContainerViewModel : Screen, IDisposable
    {
        #region Private Variables

        private int height;
        private readonly ManualResetEventSlim mapLoaded;
        private ServiceMap serviceMap;
        private readonly ManualResetEventSlim viewLoaded;
        private int width;
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets the height of the image.
        /// </summary>
        public int Height
        {
            get => height;
            set
            {
                height = value;
            }
        }

        /// <summary>
        /// Gets the event for identifying if the map has loaded 
        /// </summary>
        public ManualResetEventSlim MapLoaded => mapLoaded;

        /// <summary>
        /// Gets the service map instance for exporting map image.
        /// </summary>
        public ServiceMap ServiceMap
        {
            get => serviceMap;
            set
            {
                serviceMap = value;
            }
        }
        /// <summary>
        /// Gets the event for identifying if the view has loaded
        /// </summary>
        public ManualResetEventSlim ViewLoaded => viewLoaded;

        /// <summary>
        /// Gets the width of the image.
        /// </summary>
        public int Width
        {
            get => width;
            set
            {
                width = value;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Creates the map image based on provided entities
        /// </summary>
        /// <param name="entities">The entities that need to be plotted</param>
        /// <param name="geospatialServiceSettings"> The geospatial service for creating generic server</param>
        /// <param name="encoder"> The encoder for encoding the thumbnail of the map</param>
        /// <param name="target"> the stream based on which the thumnail is created </param>
        public void CreateRenderImage(IEnumerable<IEntity> entities, IGeospatialServiceSettings geospatialServiceSettings, BitmapEncoder encoder, Stream target)
        {
            // Runs on the UI thread at ApplicationIdle so the view and its controls exist before
            // the map is configured; the method returns before any export, and completion is
            // signalled only through MapLoaded.
            Execute.BeginOnUIThread(() =>
            {
                this.ServiceMap.ServiceServer = CreateGenericMapServer(geospatialServiceSettings);

                this.ServiceMap.Copyright = geospatialServiceSettings.Copyright;

                this.ServiceMap.MapControl.ZoomLevel = 15;
                // Spring animations are turned off so center and zoom changes apply at once rather
                // than being animated into the exported frame.
                this.ServiceMap.MapControl.UseSpringAnimations = false;

                var mapItems = MapItemFactory.CreateMapItems(entities);
                var mapPoints = mapItems.OfType<MapPoint>().ToList();

                this.ServiceMap.MapPoints = new BindableCollection<MapPoint>(mapPoints);

                // With no points the map is centered on (0, 0) at zoom 15; with one point it is
                // centered on that point at zoom 15.
                this.ServiceMap.MapControl.Center = mapPoints.FirstOrDefault()?.Location ?? new Location(0, 0);

                // With two or more points the view is fitted to their bounding box. For points at
                // (10, 20) and (12, 25) the box runs from latitude 10 to 12 and longitude 20 to
                // 25.
                if (mapPoints.Count > 1)
                {
                    // Seeded with extreme values so the first point always replaces every bound.
                    var topLatitude = double.MaxValue;
                    var leftLongitude = double.MaxValue;
                    var bottomLatitude = double.MinValue;
                    var rightLongitude = double.MinValue;

                    foreach (var mapPoint in mapPoints)
                    {
                        var location = mapPoint.Location;

                        if (location.Longitude < leftLongitude)
                        {
                            leftLongitude = location.Longitude;
                        }

                        if (location.Longitude > rightLongitude)
                        {
                            rightLongitude = location.Longitude;
                        }

                        if (location.Latitude < topLatitude)
                        {
                            topLatitude = location.Latitude;
                        }

                        if (location.Latitude > bottomLatitude)
                        {
                            bottomLatitude = location.Latitude;
                        }
                    }

                    var rect = new LocationRect(new Location(topLatitude, leftLongitude),
                        new Location(bottomLatitude, rightLongitude));

                    // The rectangle needs the map control to compute a zoom level that fits the
                    // box into the control's current size.
                    rect.MapControl = this.ServiceMap.MapControl;

                    this.ServiceMap.MapControl.Center = rect.Center;
                    this.ServiceMap.MapControl.ZoomLevel = rect.ZoomLevel;
                }

                // Export is two-staged: first wait until the map's layout contains a loaded tile
                // image whose source is not an empty tile source, then wait for that image's next
                // layout pass before exporting, so the exported frame includes the downloaded
                // tiles.
                EventHandler mapLayoutUpdated = null;
                mapLayoutUpdated = (sender, args) =>
                {
                    var multiScaleImage = this.ServiceMap.MapControl.ChildrenOfType<MultiScaleImage>().FirstOrDefault(t => !(t.Source is EmptyTileMapSource));

                    //Wait for multiScaleImage to download the latest image
                    if (multiScaleImage == null || !multiScaleImage.IsLoaded)
                    {
                        return;
                    }

                    // Unsubscribed only after a loaded tile image is found, so earlier layout
                    // passes keep retrying instead of being lost.
                    this.ServiceMap.MapControl.LayoutUpdated -= mapLayoutUpdated;

                    EventHandler imageLayoutUpdated = null;
                    imageLayoutUpdated = (s, e) =>
                    {
                        // Detached before anything else so the export runs at most once per image
                        // layout subscription, even when the export itself causes another layout
                        // pass.
                        multiScaleImage.LayoutUpdated -= imageLayoutUpdated;

                        // Guards against a second export into the same target stream once
                        // MapLoaded has been set; callers waiting on MapLoaded see the stream only
                        // after it is fully written.
                        if (this.MapLoaded.IsSet)
                        {
                            return;
                        }

                        this.ServiceMap.MapControl.ExportToImage(target, true, encoder);
                        this.MapLoaded.Set();
                    };

                    multiScaleImage.LayoutUpdated += imageLayoutUpdated;
                    // Forces a new layout pass on the image so imageLayoutUpdated fires even when
                    // nothing else would change its layout.
                    multiScaleImage.InvalidateMeasure();
                };

                this.ServiceMap.MapControl.LayoutUpdated += mapLayoutUpdated;
            }, System.Windows.Threading.DispatcherPriority.ApplicationIdle);
        }


        /// <summary>
        /// Dispose <see cref="ManualResetEventSlim"/>
        /// </summary>
        public void Dispose()
        {
            var mapLoadedSlim = this.MapLoaded;

            if (mapLoadedSlim != null)
            {
                mapLoadedSlim.Dispose();
            }

            var viewLoadedSlim = this.ViewLoaded;
            if (viewLoadedSlim != null)
            {
                viewLoadedSlim.Dispose();
            }

        }

        #endregion

        #region Overrides

        /// <summary>
        /// Override for attaching the view to the view model
        /// </summary>
        /// <param name="view">The attached view</param>
        /// <param name="context">The context for binding</param>
        protected override void OnViewAttached(object view, object context)
        {
            var controller = view as MapRenderImageContainerView;

            // ServiceMap stays null if the view is not a MapRenderImageContainerView;
            // CreateRenderImage needs it set, so the view must be attached first.
            this.ServiceMap = controller?.ServiceMap;
            base.OnViewAttached(view, context);
        }

        /// <summary>
        /// Override for after view has loaded
        /// </summary>
        /// <param name="view">The view after it loaded</param>
        protected override void OnViewLoaded(object view)
        {
            base.OnViewLoaded(view);
            // Set after the base handler so waiters observe a fully loaded view.
            this.ViewLoaded.Set();
        }

        #endregion

        #region Private Methods

        private static GenericMapServer CreateGenericMapServer(object geospatialServiceSettings)
        {
            // The stored password is encrypted; it is decrypted here and passed on to the map
            // server as a SecureString through NetworkCredential.
            var credential = new NetworkCredential(((IGeospatialServiceSettings)geospatialServiceSettings).Username, ServiceServer.DecryptPassword(((IGeospatialServiceSettings)geospatialServiceSettings).EncryptedPassword));
            return new GenericMapServer(((IGeospatialServiceSettings)geospatialServiceSettings).Name, ((IGeospatialServiceSettings)geospatialServiceSettings).Url, credential.UserName, credential.SecurePassword);
        }

        #endregion
    }
}
