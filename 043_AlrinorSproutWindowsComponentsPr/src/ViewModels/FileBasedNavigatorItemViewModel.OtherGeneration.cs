/*
 * Exposes an image key for navigator items that are backed by a document, based on that document.
 */
namespace Alrinor.Sprout.Windows.Components.ProjectNavigator.ViewModels
{
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Reporting;

    public class FileBasedNavigatorItemViewModel : NavigatorItemViewModel
    {
        /// <summary>
        /// The `as` cast yields null when Representation does not implement
        /// IDocumentBasedEntityRepresentation, and reading Document then throws, so only
        /// document-based representations are expected here.
        /// </summary>
        public string ImageKey
        {
            get
            {
                return ReportsHelper.GetImageKey((this.Representation as IDocumentBasedEntityRepresentation).Document);
            }
        }
    }
}
