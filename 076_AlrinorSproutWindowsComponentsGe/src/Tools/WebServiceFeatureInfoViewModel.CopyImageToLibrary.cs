/*
 * Copies the image currently shown in the feature info view into the project's image library.
 * After the command guard passes, it takes the image source at the current index and fetches its
 * thumbnail and full image through GetImageData. It then builds an Image carrying data-source
 * details, a generated name, an optional camera pose and optional media tags. The image is added
 * by running a CreateImageOperation through the catalog history, and any exception is logged.
 */
using Caliburn.Micro;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Events;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Geospatial.Properties;
using Alrinor.Sprout.Windows.Components.Geospatial.ViewModels;
using Alrinor.Sprout.Windows.Controls;
using Alrinor.Sprout.Workspace.Project;

namespace Alrinor.Sprout.Windows.Components.Geospatial.Tools
{
    using Resources = Alrinor.Sprout.Windows.Components.Geospatial.Properties.Resources;
    public sealed partial class WebServiceFeatureInfoViewModel
        : Screen,
            IViewModeHandler,
            IWeakEventListener<ISettingsChangedEventArgs<ServiceSettings>>,
            IWeakEventListener<ProjectDeactivatingEventArgs>,
            IWeakEventListener<ProjectPostActivatedEventArgs>
    {
        public async void CopyImageToLibrary()
        {
            if (!CanCopyImageToLibrary)
                return;

            // ElementAt picks the source at currentImageIndex by its position in the ImageSources
            // sequence.
            var imageSource =
                ImageSources.ElementAt(currentImageIndex);

            if (imageSource == null)
                return;

            // The method is async void, so an exception escaping it would not reach any caller;
            // the whole body is wrapped here instead.
            try
            {
                // The thumbnail is fetched first, so if it comes back null the full image is never
                // requested and nothing is added.
                var thumbnailData = await GetImageData(imageSource.Thumbnail);
                if (thumbnailData == null)
                    return;

                var imageData = await GetImageData(imageSource.Image);
                if (imageData == null)
                    return;

                var instrumentImage = new Image() { CameraKind = CameraKind.Standard, ImageKind = ImageKind.Photo };
                instrumentImage.DataSource = new DataSource()
                {
                    Creator = imageSource.UserName,
                    Description = imageSource.Description,
                    Name = Resources.Instrument,
                    Created = DateTime.Now,
                    DataFormat = ".jpg"
                };
                instrumentImage.Description = imageSource.Description;
                instrumentImage.DateTime = imageSource.DateTime;
                instrumentImage.Thumbnail = thumbnailData;

                // The names of the existing library images, together with a prefix of
                // DefaultImageName followed by a space, are handed to NumberedNameBuilder to
                // choose the new name.
                var knownNames = DocumentContext.QueryCache.Images
                    .Select(item => item.Name).ToHashSet();
                var name = knownNames.LastOrDefault(string.IsNullOrEmpty);
                instrumentImage.Name = NumberedNameBuilder.GetNextName(name, knownNames, DefaultImageName + " ");

                var lazyMediaTags = new Lazy<Dictionary<string, object>>(() => new Dictionary<string, object>());
                var position = imageSource.GetPosition();
                // A camera pose and the CameraX and CameraY tags need both X and Y; Z is tagged
                // only when present. The pose point is named after the image, so the name must be
                // assigned before this step.
                if (position != null && position.HasXY())
                {
                    instrumentImage.InstrumentSetup = new CameraPose(
                        new VirtualTechnicalPoint()
                        {
                            AbstractPoint = new VirtualAbstractPoint(instrumentImage.Name),
                            PointRole = PointRole.FoundedPoint,
                            Position = position
                        });

                    lazyMediaTags.Value.Add(Alrinor.Sprout.Dom.Imaging.ImageMetadata.MediaTags.CameraX, position.X);
                    lazyMediaTags.Value.Add(Alrinor.Sprout.Dom.Imaging.ImageMetadata.MediaTags.CameraY, position.Y);

                    if (position.HasZ())
                        lazyMediaTags.Value.Add(Alrinor.Sprout.Dom.Imaging.ImageMetadata.MediaTags.CameraZ, position.Z);
                }

                var cameraMake = imageSource.CameraMake;
                var cameraModel = imageSource.CameraModel;
                // Make and model are stored only as a pair; if either one is empty, neither is
                // tagged.
                if (!string.IsNullOrEmpty(cameraMake) && !string.IsNullOrEmpty(cameraModel))
                {
                    lazyMediaTags.Value.Add(Alrinor.Sprout.Dom.Imaging.ImageMetadata.MediaTags.Make, cameraMake);
                    lazyMediaTags.Value.Add(Alrinor.Sprout.Dom.Imaging.ImageMetadata.MediaTags.Model, cameraModel);
                }

                if (lazyMediaTags.IsValueCreated)
                    instrumentImage.MediaTags = lazyMediaTags.Value;

                // The new image is added by performing an operation through the catalog history
                // rather than by changing the catalog directly.
                DocumentContext.Catalog.History.Do(
                    new CreateImageOperation(instrumentImage, imageData));
            }
            catch (Exception exception)
            {
                Logger.Error(exception, "Failed to copy the image to the library.");
            }
        }
    }
}
