/*
 * Wraps an MVS processing result with values that need the perspective's query cache: its image
 * group, whether that group's MVS application holds the result, and an "oriented Dash total" image
 * count string. The group and the count are each looked up lazily, once, on first read. The count
 * reads the group lazy, so reading OrientedImageCount also resolves ImageGroup. A missing group
 * gives a null ImageGroup, a false IsStored and a plain Dash for the count.
 */
using System;
using System.Linq;

using Alrinor.Sprout.Dom.Extended.Properties;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Cache;

namespace Alrinor.Sprout.Dom.Extended.Imaging
{
    public class ExtendedMvsProcessingResult : ExtendedDomainObject
    {
        private readonly Lazy<ImageGroup> imageGroup;

        private Lazy<string> orientedImageCount;

        private readonly IMvsProcessingResult mvsProcessingResult;

        public ExtendedMvsProcessingResult(IMvsProcessingResult mvsProcessingResult, IPerspective perspective)
            : base(perspective)
        {
            if (mvsProcessingResult == null)
                throw new ArgumentNullException("mvsProcessingResult");
            if (perspective == null)
                throw new ArgumentNullException("perspective");

            // This lambda reads the field assigned at the end of the constructor, but only runs on
            // first access to Value, after construction has finished.
            this.imageGroup =
                new Lazy<ImageGroup>(
                    () =>
                        (string.IsNullOrEmpty(this.MvsProcessingResult.ImageGroup)
                            ? null
                            : this.Perspective.QueryCache.ImageGroups.Find(this.MvsProcessingResult.ImageGroup)));

            orientedImageCount = new Lazy<string>(() =>
            {
                // Yields null if the group name is empty or unknown, because imageGroup then yields
                // null; OrientedImageCount then shows the dash.
                if (this.imageGroup.Value == null)
                    return null;
                // Images are flattened across all stations of the group, and their total is the
                // number after the dash.
                var images = this.imageGroup.Value.ImageStations.SelectMany(s => s.Images).ToList();
                // The count falls back in order. First the result's own pose statistic is used. If
                // it is zero and there is no orientation identifier, oriented camera-pose images
                // are counted. If the identifier names a different result, that result's statistic
                // is used. For example, a statistic of 0, no identifier, and 3 of 5 images
                // oriented gives "3 Dash 5".
                var orientedCount = mvsProcessingResult.Statistics.NumberOfCameraPoses;

                if (orientedCount == 0)
                {
                    var mvsApplication = mvsProcessingResult.MvsApplication;
                    var identifier = (mvsApplication != null) ? mvsApplication.OrientationResult : null;

                    if (string.IsNullOrEmpty(identifier))
                    {
                        orientedCount = images.Count(i => i.InstrumentSetup is ICameraPose && ((ICameraPose)i.InstrumentSetup).IsOrientated());
                    }
                    else if (!mvsProcessingResult.IsIdentical(identifier))
                    {
                        // The cast throws InvalidCastException if the perspective's query cache is
                        // not a QueryCache.
                        var result = ((QueryCache)this.Perspective.QueryCache).MvsProcessingResults.Find(identifier);
                        var statistics = result != null ? result.Statistics : null;
                        // If the named result or its statistics are not found, the count stays 0.
                        if (statistics != null)
                            orientedCount = statistics.NumberOfCameraPoses;
                    }
                }

                return orientedCount + " " + Resources.Dash + " " + images.Count;
            });

            // The count lambda uses the captured parameter rather than this field.
            this.mvsProcessingResult = mvsProcessingResult;
        }

        public IImageGroup ImageGroup
        {
            get
            {
                return this.imageGroup.Value;
            }
        }

        public bool IsStored
        {
            get
            {
                // Reading this resolves the lazy group, and it is true only when the group's MVS
                // application contains this result's Id.
                var isStored = this.imageGroup != null && this.imageGroup.Value != null && this.imageGroup.Value.MvsApplication != null && this.imageGroup.Value.MvsApplication.ContainsMvsProcessingResult(this.MvsProcessingResult.Id());

                return isStored;
            }
        }

        public IMvsProcessingResult MvsProcessingResult
        {
            get
            {
                return this.mvsProcessingResult;
            }
        }

        public string OrientedImageCount
        {
            get
            {
                // A null value means the group name was empty or not found.
                var value = this.orientedImageCount != null ? this.orientedImageCount.Value : null;

                return value ?? Alrinor.Sprout.Dom.Extended.Properties.Resources.Dash;
            }
        }
    }
}
