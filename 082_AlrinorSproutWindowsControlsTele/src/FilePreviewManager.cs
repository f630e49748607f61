using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using Alrinor.Sprout.Extensions;

namespace Alrinor.Sprout.Windows.Controls.Telerik
{
    /// <summary>
    /// Represents a central manager that can create previews which have been registered before.
    /// </summary>
    public class FilePreviewManager
    {
        /// <summary>
        /// Lazy gives a thread-safe single instance. The list and dictionary themselves are not
        /// synchronised, so AddProvider must not run concurrently with lookups.
        /// </summary>
        private static readonly Lazy<FilePreviewManager> InstanceField = new Lazy<FilePreviewManager>(() => new FilePreviewManager());
        private readonly List<IFilePreviewProvider> previewProviders = new List<IFilePreviewProvider>();
        private readonly Dictionary<string, List<IFilePreviewProvider>> providers = new Dictionary<string, List<IFilePreviewProvider>>(StringComparer.OrdinalIgnoreCase);

        private FilePreviewManager()
        {
            AddProvider(new ImagePreviewProvider());
        }

        /// <summary>
        /// Gets the singleton instance of this manager.
        /// </summary>
        public static FilePreviewManager Instance => InstanceField.Value;

        /// <summary>
        /// Add a new provider to the list of preview providers.
        /// </summary>
        /// <param name="newProvider">The provider to be added.</param>
        public void AddProvider(IFilePreviewProvider newProvider)
        {
            this.previewProviders.Add(newProvider);
            // The extension map is rebuilt from scratch each time, so every list stays in
            // ascending Priority order. Lower values are tried first, and equal priorities keep
            // the order in which the providers were added.
            this.providers.Clear();

            foreach (var provider in this.previewProviders.OrderBy(p => p.Priority))
            {
                foreach (string extension in provider.SupportedExtensions)
                {
                    // Extensions are stored without dots and matched case-insensitively. For
                    // example, ".JPG" and "jpg" share one entry.
                    string trimmedExtension = extension.Trim('.');
                    this.providers.TryAdd(trimmedExtension, () => new List<IFilePreviewProvider>());
                    this.providers[trimmedExtension].Add(provider);
                }
            }
        }

        /// <summary>
        /// Check if the file is able to be previewed.
        /// </summary>
        /// <param name="fileName">The name of the file to check.</param>
        /// <returns>If the file is able to be previewed.</returns>
        public bool Supports(string fileName)
        {
            string ext = new FileInfo(fileName).Extension.Trim('.');
            // Only the registration of the extension is checked. A true result does not mean that
            // creating the preview will succeed.
            return this.providers.TryGetValue(ext, out var relatedProviders);
        }

        /// <summary>
        /// Try to create a preview for a given file.
        /// </summary>
        /// <param name="fileName">The name of the file to preview.</param>
        /// <param name="preferredSize">The preferred size to be showed on the preview.</param>
        /// <param name="view">The visual control to show the preview.</param>
        /// <param name="viewModel">The view model of the preview to set the data context.</param>
        /// <returns>If the preview is successfully to be created.</returns>
        public bool TryCreatePreview(string fileName, Size preferredSize, out DependencyObject view, out object viewModel)
        {
            view = null;
            viewModel = null;
            string ext = new FileInfo(fileName).Extension.Trim('.');
            if (!this.providers.TryGetValue(ext, out var relatedProviders))
            {
                return false;
            }

            // The first provider that succeeds wins. A failing provider falls through to the next
            // one with the same extension.
            foreach (var provider in relatedProviders)
            {
                if (provider.TryCreatePreview(fileName, preferredSize, out view, out viewModel))
                {
                    return true;
                }
            }

            return false;
        }

        internal IFilePreviewProvider GetPreviewProvider(string fileName)
        {
            string ext = new FileInfo(fileName).Extension.Trim('.');

            if (this.providers.TryGetValue(ext, out var relatedProviders))
            {
                // Returns the provider with the lowest Priority value for this extension, whether
                // or not it could actually preview the file.
                return relatedProviders.FirstOrDefault();
            }

            return null;
        }
    }
}
