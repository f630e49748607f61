/*
 * Holds string keys for the imaging tab's data templates, so code that looks them up shares one
 * spelling.
 */
namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Images
{
    internal static class ImagesTemplateKeys
    {
        public const string ImagingTabImagesDataTemplate = "ImagingTab_ImagesData_Template";
        public const string ImagingTabImagesStationDataTemplate = "ImagingTab_ImagesStationData_Template";
        public const string ImagingTabImagesThumbnailsItemViewTemplate = "ImagingTab_ImagesThumbnails_ItemView_Template";
        /// <summary>
        /// These two values follow a different pattern from the three above, without underscores.
        /// </summary>
        public const string ImagingTabeImageThumbnailsTemplate = "ImagingTabeImageThumbnailsTemplate";
        public const string ImagingTabeImagesDetailsDataTemplate = "ImagingTabeImagesDetailsDataTemplate";
    }
}
