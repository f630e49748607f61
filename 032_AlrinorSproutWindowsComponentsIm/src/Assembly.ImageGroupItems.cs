using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Components.Imaging.Tools;

namespace Alrinor.Sprout.Windows.Components.Imaging
{
    /// <summary>
    /// The handlers that RegisterCommands names for adding items to image groups and for opening the viewer on a stereo pair.
    /// </summary>
    public abstract partial class Assembly
    {
        private static bool CanAddItemsToNewImageGroup(object obj)
        {
            return CanUseImaging(obj) && (obj as ImageGroupParameters)?.DocumentContext != null
                && TryGetInstrumentSetupsAndImages(obj, out _, out _);
        }

        /// <summary>
        /// Creates one image group holding a station per instrument setup of the chosen setups and images.
        /// </summary>
        private static void AddItemsToNewImageGroup(object obj)
        {
            if (!CanAddItemsToNewImageGroup(obj))
            {
                return;
            }

            TryGetInstrumentSetupsAndImages(obj, out var setups, out var images);
            var imageGroup = new ImageGroup { DateTime = System.DateTime.Now };
            foreach (var station in NewStations(new List<IImageStation>(), setups, images))
            {
                imageGroup.Add(station);
            }

            var documentContext = ((ImageGroupParameters)obj).DocumentContext;
            documentContext.Catalog.History.Do(Operation.Factory.NewCreateOperation(imageGroup));
        }

        private static bool CanAddItemsToImageGroup(object obj)
        {
            var parameters = obj as ImageGroupParameters;
            return CanUseImaging(obj) && parameters?.DocumentContext != null && parameters.ImageGroup != null
                && TryGetInstrumentSetupsAndImages(obj, out _, out _);
        }

        /// <summary>
        /// Adds the chosen setups and images to an existing group, on a writable clone recorded as one modify operation.
        /// Items the group already holds are skipped; nothing is recorded when nothing is new.
        /// </summary>
        private static void AddItemsToImageGroup(object obj)
        {
            if (!CanAddItemsToImageGroup(obj))
            {
                return;
            }

            var parameters = (ImageGroupParameters)obj;
            var documentContext = parameters.DocumentContext;
            var current = parameters.ImageGroup.GetObject(documentContext.Resolver);
            if (current == null)
            {
                return;
            }

            TryGetInstrumentSetupsAndImages(obj, out var setups, out var images);
            var clone = current.CreateWritableClone();
            var added = NewStations(clone.ImageStations, setups, images);
            if (added.Count == 0)
            {
                return;
            }

            foreach (var station in added)
            {
                clone.Add(station);
            }

            documentContext.Catalog.History.Do(Operation.Factory.NewModifyOperation(current, clone));
        }

        /// <summary>
        /// New stations for the setups and images not yet in <paramref name="existing" />: one per instrument setup, images
        /// grouped by their setup.
        /// </summary>
        internal static List<IImageStation> NewStations(IList<IImageStation> existing, IEnumerable<TPSInstrumentSetup> setups, IEnumerable<Image> images)
        {
            var known = new HashSet<object>(existing.Where(s => s.Setup != null).Select(s => (object)s.Setup));
            var knownImages = new HashSet<IImage>(existing.SelectMany(s => s.Images));
            var map = new Dictionary<object, ImageStation>();
            var result = new List<IImageStation>();

            ImageStation StationFor(ISetup setup)
            {
                if (!map.TryGetValue(setup, out var station))
                {
                    station = new ImageStation { Setup = setup };
                    map.Add(setup, station);
                    result.Add(station);
                }

                return station;
            }

            foreach (var setup in setups.Where(s => s != null && !known.Contains(s)))
            {
                StationFor(setup);
            }

            foreach (var image in images.Where(i => i != null && i.InstrumentSetup != null && !knownImages.Contains(i)))
            {
                StationFor(image.InstrumentSetup).Add(image);
            }

            return result;
        }

        /// <summary>
        /// Opens the image group viewer on the group and shows the chosen stereo pair in it.
        /// </summary>
        private static void OpenImageGroupViewerStereoPair(object obj)
        {
            if (!CanOpenImageGroupViewerStereoPair(obj))
            {
                return;
            }

            var parameters = (ImageGroupViewerParameters)obj;
            var documentContext = parameters.DocumentContext;
            var imageGroup = parameters.ImageGroup.GetObject(documentContext.Resolver) as ImageGroup;
            if (imageGroup == null)
            {
                return;
            }

            var viewer = ImageGroupViewerViewModel.Instance;
            viewer.ActiveImageGroup = imageGroup;
            viewer.Show();
            viewer.ShowStereoPair(parameters.StereoPair.GetObject(documentContext.Resolver));
        }
    }
}
