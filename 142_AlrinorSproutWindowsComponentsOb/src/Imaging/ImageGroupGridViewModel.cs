/*
 * Turns one image group into a grid row of summary values: description, TPS station count, source
 * name, date, image and oriented-image counts, stereo-pair count and a translated acquisition
 * kind. The constructor and every domain object replacement both go through SetImageGroup, which
 * first resets all values to defaults and then fills them from the group. The counts are worked
 * out right away, but the acquisition kind sits behind two lazies, so the extended group is built
 * only when AcquisitionKind is first read.
 */
using System;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended.Imaging;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Imaging
{
    internal sealed class ImageGroupGridViewModel : DomainItemViewModel
    {
        /// <summary>
        /// Reset sets this to the Undefined translation, and SetImageGroup replaces it with one
        /// that reads the extended group.
        /// </summary>
        private FastLazy<string> acquisitionKind;
        /// <summary>
        /// Stays at MinValue while no group is set.
        /// </summary>
        private DateTime dateTime = DateTime.MinValue;
        /// <summary>
        /// Assigned only for a non-null group, and Reset does not clear it.
        /// </summary>
        private FastLazy<ExtendedImageGroup> extendedImageGroup;

        public ImageGroupGridViewModel(DomainItemViewModelContext context, ImageGroup imageGroup) : base(context, imageGroup)
        {
            // A null group is allowed and leaves every property at its reset default.
            this.SetImageGroup(imageGroup);
        }

        public string AcquisitionKind
        {
            get
            {
                return this.acquisitionKind.Value;
            }
        }

        public override DateTime DateTime
        {
            get
            {
                return this.dateTime;
            }
        }

        public string Description
        {
            get
            {
                return this.description;
            }

            private set
            {
                this.description = value;
            }
        }

        private string description;

        public IImageGroup ImageGroup
        {
            get
            {
                return this.imageGroup;
            }

            private set
            {
                this.imageGroup = value;
            }
        }

        private IImageGroup imageGroup;

        public string Source
        {
            get
            {
                return this.source;
            }

            private set
            {
                this.source = value;
            }
        }

        private string source;

        public int StationsCount
        {
            get
            {
                return this.stationsCount;
            }

            private set
            {
                this.stationsCount = value;
            }
        }

        private int stationsCount;

        public int TotalImages
        {
            get
            {
                return this.totalImages;
            }

            private set
            {
                this.totalImages = value;
            }
        }

        private int totalImages;

        public int TotalOrientedImages
        {
            get
            {
                return this.totalOrientedImages;
            }

            private set
            {
                this.totalOrientedImages = value;
            }
        }

        private int totalOrientedImages;

        public int TotalPoints
        {
            get
            {
                return this.totalPoints;
            }

            private set
            {
                this.totalPoints = value;
            }
        }

        private int totalPoints;

        public void UpdateImageGroup(ImageGroup modifiedImageGroup)
        {
            // The model's own values are refreshed in OnReplaceDomainObject, not here.
            this.ReplaceDomainObject(modifiedImageGroup, modifiedImageGroup.Representation());
        }

        protected override void OnReplaceDomainObject(IDomainObject oldObject, IDomainObject newObject)
        {
            base.OnReplaceDomainObject(oldObject, newObject);
            // The cast throws if the new object is not an IImageGroup, while a null object just
            // leaves the reset defaults.
            this.SetImageGroup((IImageGroup)newObject);
        }

        private void Reset()
        {
            this.Description = string.Empty;
            this.StationsCount = 0;
            this.Source = string.Empty;
            this.dateTime = DateTime.MinValue;
            this.TotalImages = 0;
            this.TotalOrientedImages = 0;
            this.TotalPoints = 0;
            // Gives the AcquisitionKind getter something to return even when there is no group.
            this.acquisitionKind = EnumTranslationProvider.GetLazyTranslation(Alrinor.Sprout.Dom.Imaging.AcquisitionKind.Undefined);
        }

        private void SetImageGroup(IImageGroup newImageGroup)
        {
            // Resetting first means no value from the previous group survives when the new group
            // is null or has no data source or stereo application.
            this.Reset();

            this.ImageGroup = newImageGroup;
            if (this.ImageGroup == null)
            {
                return;
            }

            this.Description = this.ImageGroup.Description;
            // Only stations whose setup is an ITPSInstrumentSetup are counted, so 5 stations with
            // 3 TPS setups give 3.
            this.StationsCount = this.ImageGroup.ImageStations.Count(s => s.Setup is ITPSInstrumentSetup);

            var dataSource = this.ImageGroup.DataSource();
            // Here Source becomes null rather than the empty string that Reset uses.
            this.Source = dataSource == null ? null : dataSource.Name;
            this.dateTime = this.ImageGroup.DateTime;

            // Without a stereo pair application, TotalPoints stays 0.
            if (this.ImageGroup.StereoPairApplication != null)
            {
                this.TotalPoints = ((IStereoPairApplication)this.ImageGroup.StereoPairApplication).StereoPairs.Count;
            }

            // Null images are dropped before counting.
            var images = this.ImageGroup.ImageStations.SelectMany(s => s.Images).WhereNotNull().ToList();

            this.TotalImages = images.Count;
            // If the group has an orientation result, an image counts when IsMVSOrientated is
            // true, and otherwise it must be an MVS camera and oriented; for example 4 images, 2
            // of them MVS with 1 oriented, and no group result give 1.
            this.TotalOrientedImages = images.Count(i => this.ImageGroup.HasOrientationResult() ? i.IsMVSOrientated() : i.CameraKind == CameraKind.MVS && i.IsOrientated());
            // Built with the document's perspective, only on first use.
            this.extendedImageGroup = new FastLazy<ExtendedImageGroup>(() =>
                new ExtendedImageGroup(this.ImageGroup, this.Context.DocumentContext.Perspective));

            this.acquisitionKind = new FastLazy<string>(() => EnumTranslationProvider.GetTranslation(this.extendedImageGroup.Value.AcquisitionKind));
        }
    }
}
