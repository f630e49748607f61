/*
 * Backs a flyout that shows the image observations of one stereo pair. On activation it keeps
 * observations whose Position.IsPartialNaN is false and builds a parallel image list, preferring
 * each observation's panorama. Selecting an image through CurrentImage looks up the observation it
 * belongs to and raises notifications so bound views re-read the coordinates. Closing clears the
 * selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Caliburn.Micro;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.Contracts;

namespace Alrinor.Sprout.Windows.Components.Flyouts.ViewModels
{
    public sealed class StereoPairFlyoutViewModel : Screen, IInfoFlyoutViewModel
    {
        private readonly IDocumentContext documentContext;
        private IImage currentImage;
        private IImageObservation currentObservation;
        private IList<IImageObservation> imageObservations;
        private List<IImage> images;
        private IStereoPair stereoPair;

        public StereoPairFlyoutViewModel(IDocumentContext documentContext, IStereoPair stereoPair)
        {
            this.documentContext = documentContext ?? throw new ArgumentNullException(nameof(documentContext));
            StereoPair = stereoPair ?? throw new ArgumentNullException(nameof(stereoPair));
        }

        public IImage CurrentImage
        {
            // Lazily falls back to the first image. Images is null before OnActivate, so this
            // yields null then.
            get => currentImage ?? (currentImage = Images?.FirstOrDefault());

            set
            {
                currentImage = value;

                if (currentImage != null)
                {
                    // Compares against the observation's panorama when the chosen image is a
                    // panorama, otherwise against its plain image. No match gives null. A null
                    // value leaves CurrentObservation unchanged.
                    CurrentObservation = ImageObservations?.FirstOrDefault(imageObservation =>
                        EntityAwareEqualityComparer<IImage>.Instance.Equals(value.ImageKind == ImageKind.Panorama
                            ? imageObservation.Panorama
                            : imageObservation.Image, currentImage));
                }

                NotifyOfPropertyChange(nameof(CurrentImage));
                NotifyOfPropertyChange(nameof(CurrentObservation));
                // PositionX and PositionY derive from CurrentObservation, so they need their own
                // notifications.
                NotifyOfPropertyChange(nameof(PositionX));
                NotifyOfPropertyChange(nameof(PositionY));
            }
        }

        public IImageObservation CurrentObservation { get => currentObservation; private set => currentObservation = value; }
        public IList<IImageObservation> ImageObservations { get => imageObservations; private set => imageObservations = value; }
        public List<IImage> Images { get => images; private set => images = value; }
        /// <summary>
        /// NaN signals that no observation is selected.
        /// </summary>
        public double PositionX => CurrentObservation?.Position.X ?? double.NaN;
        public double PositionY => CurrentObservation?.Position.Y ?? double.NaN;
        public IStereoPair StereoPair { get => stereoPair; private set => stereoPair = value; }
        public ITechnicalPoint TechnicalPoint => StereoPair.TechnicalPoint;
        public IUnitSettings UnitSettings => documentContext != null ? documentContext.UnitSettings.Current : new UnitSettings();

        void IInfoFlyoutViewModel.OnClose()
        {
        }

        protected override void OnActivate()
        {
            base.OnActivate();

            ImageObservations = StereoPair.ImageObservations.Where(o => !o.Position.IsPartialNaN).ToList();
            // The cast gives both operands of ?? a common type. The list keeps the same order as
            // ImageObservations.
            Images = ImageObservations.Select(s => s.Panorama ?? (IImage)s.Image).ToList();
            // Assigning through the setter also runs the observation lookup.
            CurrentImage = Images.FirstOrDefault();

            Refresh();
        }

        protected override void OnDeactivate(bool close)
        {
            if (close)
            {
                // Setting the field directly skips the setter. The next read of CurrentImage then
                // lazily reselects the first image.
                currentImage = null;
                CurrentObservation = null;
                Refresh();
            }

            base.OnDeactivate(close);
        }
    }
}
