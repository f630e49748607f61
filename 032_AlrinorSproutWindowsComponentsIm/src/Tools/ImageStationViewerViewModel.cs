using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Windows.Components.Contracts;
using Telerik.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Imaging.Tools
{
    public sealed partial class ImageStationViewerViewModel : Screen
    {
        #region Fields

        private readonly int indexOnOwner;
        private readonly ImageGroupViewerViewModel owner;
        private readonly BindableCollection<PanoramaViewModel> panoramas;
        private readonly BindableCollection<PickLocationViewModel> pickLocations;
        private readonly DelegateCommand removePointCommand;
        private readonly DelegateCommand zoomAllCommand;
        private readonly DelegateCommand zoomFullCommand;
        private Point contextMenuPosition;
        private Point dragPosition;
        private FrameworkElement eventSource;
        private IEnumerable<PanoramaViewModel> filteredPanoramas;
        private IEnumerable<SingleImageStationViewModel> filteredSingleImageStations;
        private Canvas imageCanvas;
        private ImageProvider imageProvider;
        private Alrinor.Sprout.Dom.Imaging.IImageStation imageStation;
        private bool isDragging;
        private bool isFiltering;
        private Cursor panningCursor;
        private PanoramaViewModel panorama;
        private Cursor pickCursor;
        private double scale;
        private string searchKey;
        private SingleImageStationViewModel selectedSingleImageStationViewModel;
        private readonly List<SingleImageStationViewModel> singleImageStations;
        private double x;
        private double y;

        #endregion Fields

        #region Constructors

        public ImageStationViewerViewModel(ImageGroupViewerViewModel owner, Alrinor.Sprout.Dom.Imaging.IImageStation imageStation, int indexOnOwner)
        {
            Scale = 1;
            this.owner = owner;
            this.imageStation = imageStation;
            this.indexOnOwner = indexOnOwner;

            panoramas = new BindableCollection<PanoramaViewModel>();
            zoomFullCommand = new DelegateCommand(ZoomFull);
            removePointCommand = new DelegateCommand(RemovePoint, CanRemovePoint);
            pickLocations = new BindableCollection<PickLocationViewModel>();
            zoomAllCommand = new DelegateCommand(ZoomAll);

            // The list holds every non-null station of the owner's active image group, not just
            // this one. It stays null when no active group is reachable.
            singleImageStations = Owner?.ActiveImageGroup?.ImageStations?
                .Where(station => station != null)
                .Select(station => new SingleImageStationViewModel(station))
                .ToList();

            // The first entry whose name matches the search key is preselected, and otherwise the
            // first entry. The field is written directly so that the ImageStation setter does not
            // trigger a reload during construction.
            selectedSingleImageStationViewModel = SingleImageStations?.FirstOrDefault(x => x.Image?.Name == searchKey) ?? SingleImageStations?.FirstOrDefault();
            // The search key becomes the station's index as text.
            SearchKey = IndexOnOwner.ToString();
        }

        #endregion Constructors

        #region Properties

        public IEnumerable<PanoramaViewModel> FilteredPanoramas
        {
            // Until a filter result has been set, the full collection is shown.
            get { return filteredPanoramas ?? Panoramas; }
            private set
            {
                filteredPanoramas = value;
                NotifyOfPropertyChange(() => FilteredPanoramas);
            }
        }

        public IEnumerable<SingleImageStationViewModel> FilteredSingleImageStations
        {
            // Until a filter result has been set, the full list is shown.
            get { return filteredSingleImageStations ?? SingleImageStations; }
            private set
            {
                filteredSingleImageStations = value;
                NotifyOfPropertyChange(() => FilteredSingleImageStations);
            }
        }

        public bool HasContent
        {
            // The null check comes first because the list stays null when the owner has no active
            // image group.
            get { return SingleImageStations != null && SingleImageStations.Any() || Panoramas.Count > 0; }
        }

        public Alrinor.Sprout.Dom.Imaging.IImageStation ImageStation
        {
            get { return imageStation; }

            set
            {
                if (imageStation == value) return;

                imageStation = value;
                // Images are reloaded before the change is announced, so bindings to ImageStation
                // and Setup read the new station's content.
                RefreshImagesAsync();
                NotifyOfPropertyChange("ImageStation");
                // Setup is derived from ImageStation, so it is announced here as well.
                NotifyOfPropertyChange("Setup");
            }
        }

        public int IndexOnOwner
        {
            get { return indexOnOwner; }
        }

        public bool IsFiltering
        {
            get { return isFiltering; }
            set
            {
                if (isFiltering == value) return;

                isFiltering = value;
                NotifyOfPropertyChange("IsFiltering");
            }
        }

        public ImageGroupViewerViewModel Owner
        {
            get { return owner; }
        }

        public PanoramaViewModel Panorama
        {
            get { return panorama; }
            set
            {
                // A null value is ignored, so once a panorama has been shown this property can't
                // be cleared back to null.
                if (panorama == value || value == null) return;

                PanoramaViewModel old = panorama;
                panorama = value;

                if (old != null)
                {
                    // The previous panorama's high-resolution tiles are released before the new
                    // one is set up, so only the shown panorama holds them.
                    old.UnloadHighresTiles();
                }

                // The pick markers are rebuilt from the new panorama's image points before tile
                // sizes and zoom are reset for it.
                RefreshPickLocations();
                panorama.RefreshTileSizes();
                ResetZoom();

                NotifyOfPropertyChange("Panorama");
            }
        }

        public BindableCollection<PanoramaViewModel> Panoramas
        {
            get { return panoramas; }
        }

        public BindableCollection<PickLocationViewModel> PickLocations
        {
            get { return pickLocations; }
        }

        public ICommand RemovePointCommand
        {
            get { return removePointCommand; }
        }

        public double Scale
        {
            get { return scale; }
            set
            {
                scale = value;
                NotifyOfPropertyChange("Scale");
            }
        }

        public string SearchKey
        {
            get { return searchKey; }
            set
            {
                searchKey = value;
            }
        }

        public SingleImageStationViewModel SelectedSingleImageStationViewModel
        {
            get { return selectedSingleImageStationViewModel; }
            set
            {
                if (selectedSingleImageStationViewModel == value) return;

                selectedSingleImageStationViewModel = value;
                // Choosing a list entry also switches the viewed station, which in turn reloads
                // its images.
                ImageStation = value?.ImageStation;
                NotifyOfPropertyChange("SelectedSingleImageStationViewModel");
            }
        }

        public ISetup Setup
        {
            get
            {
                Alrinor.Sprout.Dom.Imaging.IImageStation imageStation = ImageStation;

                if (imageStation == null)
                    return null;

                // The station holds its setup itself.
                return imageStation.Setup;
            }
        }

        public List<SingleImageStationViewModel> SingleImageStations
        {
            get { return singleImageStations; }
        }

        public double ViewportHeight
        {
            get
            {
                if (eventSource == null)
                    return double.NaN;

                // The canvas is looked up once from the view and then reused.
                if (imageCanvas == null)
                    imageCanvas = eventSource.FindChildByType<Canvas>();

                // NaN means there is no measurable viewport yet, because no view or canvas is
                // attached.
                if (imageCanvas == null)
                    return double.NaN;

                return imageCanvas.ActualHeight;
            }
        }

        public double ViewportWidth
        {
            get
            {
                if (eventSource == null)
                    return double.NaN;

                if (imageCanvas == null)
                    imageCanvas = eventSource.FindChildByType<Canvas>();

                if (imageCanvas == null)
                    return double.NaN;

                return imageCanvas.ActualWidth;
            }
        }

        public double X
        {
            get { return x; }
            set
            {
                x = value;
                NotifyOfPropertyChange("X");
            }
        }

        public double Y
        {
            get { return y; }
            set
            {
                y = value;
                NotifyOfPropertyChange("Y");
            }
        }

        public ICommand ZoomAllCommand
        {
            get { return zoomAllCommand; }
        }

        public ICommand ZoomFullCommand
        {
            get { return zoomFullCommand; }
        }

        #endregion Properties

        #region Methods

        public void PublishPickPosition(Point positon)
        {
            // Without a view attached, or with no panorama shown, there are no tile bounds to
            // test, so the click is ignored.
            if (eventSource == null) return;

            if (Panorama == null) return;

            if (imageCanvas == null)
                imageCanvas = eventSource.FindChildByType<Canvas>();

            foreach (MultiResolutionImageViewModel pv in Panorama.Tiles)
            {
                Rect currentPanoramaSize = pv.ScreenPosition;

                // Only the first tile whose bounds contain the point is reported. Where tiles
                // overlap, their order in Panorama.Tiles decides which tile wins.
                if (!currentPanoramaSize.Contains(positon)) continue;

                // The click is turned into a fraction of the tile's on-screen bounds, from 0 to 1
                // on each axis, so the result does not depend on the current zoom.
                double relativeRectX = (positon.X - pv.ScreenPosition.X) / pv.ScreenPosition.Width;
                double relativeRectY = (positon.Y - pv.ScreenPosition.Y) / pv.ScreenPosition.Height;
                Point relativePosition = new Point(relativeRectX, relativeRectY);

                // The fraction is scaled by the tile image's own pixel size. For example, a click
                // at 0.25 across and 0.5 down on a 4000 by 2000 image gives pixel 1000, 1000.
                Point realPoistion = new Point(relativePosition.X * pv.Image.Width, relativePosition.Y * pv.Image.Height);

                ImagePointPickedEventArgs eventarguments = new ImagePointPickedEventArgs(ImageGroupViewerViewModel.Instance.ActiveImageGroup, ImageStation, panorama.Panorama, pv.Image, realPoistion.X, realPoistion.Y);
                // The pick is reported through the shared ImageGroupViewerViewModel.Instance
                // rather than through Owner, and only one event is raised per click.
                ImageGroupViewerViewModel.Instance.PublishImagePointPickEvent(this, eventarguments);
                return;
            }
        }

        public void Zoom(double x, double y, double factor)
        {
            // This assumes a view has already been attached, since a null eventSource throws here.
            if (imageCanvas == null)
                imageCanvas = eventSource.FindChildByType<Canvas>();

            // The point and factor are passed on in the coordinates given by the caller.
            ZoomInternal(new Point(x, y), factor);
        }

        internal async void RefreshImagesStatus()
        {
#if OTHER_DOMAIN_VERSION
            string cacheFolder = ImageStation.CacheFolder;

            // An image with a cache folder counts as loadable only when a PNG of the same base
            // name exists in that folder. Without a cache folder it counts as loadable, and an
            // entry with no image is left unchanged.
            foreach (SingleImageStationViewModel image in SingleImageStations)
            {
                IImage currentImage = image.ImageStation.Image;
                cacheFolder = image.ImageStation.CacheFolder;

                if (currentImage != null)
                {
                    if (cacheFolder != null)
                    {
                        String file = Path.GetFileNameWithoutExtension(currentImage.Name) + ".png";

                        String filename = Path.Combine(cacheFolder, file);
                        if (File.Exists(filename))
                        {
                            image.IsNotLoadable = false;
                            continue;
                        }
                        else
                        {
                            image.IsNotLoadable = true;
                        }
                    }
                    else
                    {
                        image.IsNotLoadable = false;
                    }
                }
            }
#endif
        }

        internal async void RefreshPickLocations()
        {
            // This requires a panorama to be set; the Panorama setter calls it only after
            // assigning a non-null value.
#if OTHER_DOMAIN_VERSION
            IEnumerable<IImagePoint> imagePoints = panorama.GetPanorama().ImagePoints;

            // Clearing first means the markers always mirror the current panorama's image points,
            // with nothing left over from the one shown before.
            pickLocations.Clear();

            foreach (IImagePoint point in imagePoints)
            {
                PickLocationViewModel pickLocation = new PickLocationViewModel(point);
                pickLocations.Add(pickLocation);
            }
#endif
        }

        #endregion Methods
    }
}
