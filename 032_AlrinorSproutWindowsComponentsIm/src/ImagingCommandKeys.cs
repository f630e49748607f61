using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.Contracts;

namespace Alrinor.Sprout.Windows.Components.Imaging
{
    /// <summary>
    /// The imaging command keys that have no entry in ApplicationCommandKeys (031): each key is its own name, the way 097
    /// keeps its own keys. The keys that 031 holds are taken from there.
    /// </summary>
    internal static class ImagingCommandKeys
    {
        internal const string CreateNewImageGroup = Contracts.ApplicationCommandKeys.CreateObjectImageGroup;
        internal const string AddToImageGroup = Contracts.ApplicationCommandKeys.AddItemsToImageGroup;
        internal const string RemoveFromImageGroup = Contracts.ApplicationCommandKeys.RemoveItemsFromImageGroup;
        internal const string CreateNewPointFromImageGroup = "CreateNewPointFromImageGroup";
        internal const string RemoveOrientations = Contracts.ApplicationCommandKeys.RemoveImageObservation;
        internal const string UsePhotogrammetry = "UsePhotogrammetry";
        internal const string MvsProcessing = "MvsProcessing";
        internal const string MvsProcessingSmallOverlap = "MvsProcessingSmallOverlap";
        internal const string MvsProcessingNoOriChanges = "MvsProcessingNoOriChanges";
        internal const string MvsProcessingNoChanges = "MvsProcessingNoChanges";
        internal const string MvsProcessingRRM = "MvsProcessingRRM";
    }

    /// <summary>
    /// Automation-id prefixes of the imaging menus.
    /// </summary>
    internal static class MachineParts
    {
        internal const string ContextMenu = "ContextMenu_";
    }

    internal static class ImagingSelectionExtensions
    {
        /// <summary>
        /// The selected images, resolved the way 097 resolves a typed selection: items without an object reference are skipped,
        /// and only references whose leaf type is an image are kept.
        /// </summary>
        internal static IEnumerable<Image> GetSelectedImages(this IDocumentContext context)
        {
            if (context?.SelectionManager?.SelectedItems == null || context.Resolver == null)
            {
                return Enumerable.Empty<Image>();
            }

            var references = context.SelectionManager.SelectedItems.Select(s => s.ObjectReference).WhereNotNull().Where(s => typeof(Image).IsAssignableFrom(s.LeafType)).ToList();
            return context.Resolver.FindMany<IMetadataProvider>(references).Select((root, i) => references[i].GetLeaf<IMetadataProvider>((Identifyable)root) as Image).WhereNotNull().ToList();
        }
    }
}
