using Alrinor.Sprout.ComponentModel.ViewModels;

namespace Alrinor.Sprout.Windows.Components.Data.ViewModels
{
    public sealed partial class AlrinorJetStreamAssetViewModel : BaseViewModel
    {
        internal const string AlrinorJetStreamProject = "Project";
        internal const string AlrinorJetStreamStorage = "Storage";
        private readonly string kind;
        private readonly string parent;

        /// <summary>
        /// Gets the kind (type) of this asset. The kind can be 'Storage' or 'Project'.
        /// </summary>
        public string Kind
        {
            get { return kind; }
        }

        /// <summary>
        /// Gets the parent ID for this child asset.
        /// </summary>
        public string Parent
        {
            get { return parent; }
        }

        /// <summary>
        /// Only the exact, case-sensitive 'Project' and 'Storage' kinds get their own images; any
        /// other kind shows the asset icon.
        /// </summary>
        private static string GetImageKey(object kind)
        {
            string imageName;

            // The cast throws if kind is not a string; a null kind passes and falls through to the
            // generic asset image.
            if ((string)kind == AlrinorJetStreamProject)
            {
                imageName = "AsProject_16.png";
            }
            else if ((string)kind == AlrinorJetStreamStorage)
            {
                imageName = "Storage_16.png";
            }
            else
            {
                imageName = "AsAsset_16.png";
            }

            return imageName;
        }
    }
}
