namespace Alrinor.Sprout.Windows.Components.Tools.RegionalData.ViewModels
{
    using System.Collections.Generic;

    using Alrinor.Sprout.Dom.CoordinateSystems;
    using Alrinor.Sprout.Service.Localization.Contracts.Models;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Windows.Components.Tools.Properties;
    using Alrinor.Sprout.Windows.ViewModels;

    /// <summary>
    /// Maps each DataItemType to its header text, template key, content view model and file handler
    /// pipeline; every data type added needs a case in each method.
    /// </summary>
    internal abstract class NodeViewModelFactory
    {
        internal const string CoordinatesSystemTemplateKey = "CoordinatesSystemTemplate";

        internal const string GeoidTemplateKey = "GeoidTemplate";

        internal const string CSCSModelTemplateKey = "CSCSModelTemplate";

        internal const string ContainerDataTemplateKey = "ContainerDataTemplate";

        internal const string BasicContentTemplateKey = "BasicContentTemplate";

        /// <summary>
        /// Returns null for an unrecognised container type, so callers must skip that node rather
        /// than add it to the tree.
        /// </summary>
        public static NodeViewModel<RegionalDataContainerViewModel> CreateContainerNodeViewModel(
            IDocumentContext documentContext,
            IEnumerable<RegionalDataContentViewModel> content,
            string containerType)
        {
            string headerText = string.Empty;
            string template = string.Empty;

            switch (containerType)
            {
#if OTHER_DOMAIN_VERSION
                case DataItemType.CoordinateSystem:
                    headerText = Resources.RegionalData_CoordinateSystems;
                    // The key chosen here is read back by RegionalDataDataTemplateSelector, which
                    // is why it is a shared constant.
                    template = NodeViewModelFactory.CoordinatesSystemTemplateKey;
                    break;
#endif
#if OTHER_DOMAIN_VERSION
                case DataItemType.CSCSModel:
                    headerText = Resources.RegionalData_CSCSModels;
                    template = NodeViewModelFactory.CSCSModelTemplateKey;
                    break;
#endif
#if OTHER_DOMAIN_VERSION
                case DataItemType.GeoidModel:
                    headerText = Resources.RegionalData_GeoidModels;
                    template = NodeViewModelFactory.GeoidTemplateKey;
                    break;
#endif
#if OTHER_DOMAIN_VERSION
                case DataItemType.Document:
                    headerText = Resources.RegionalData_Documents;
                    template = NodeViewModelFactory.BasicContentTemplateKey;
                    break;
#endif
#if OTHER_DOMAIN_VERSION
                case DataItemType.TrainingMaterial:
                    headerText = Resources.RegionalData_TrainingMaterials;
                    template = NodeViewModelFactory.BasicContentTemplateKey;
                    break;
#endif
#if OTHER_DOMAIN_VERSION
                case DataItemType.StyleSheet:
                    headerText = Resources.RegionalData_StyleSheets;
                    template = NodeViewModelFactory.BasicContentTemplateKey;
                    break;
#endif
                default:
                    return null;
            }

            return new NodeViewModel<RegionalDataContainerViewModel>(new RegionalDataContainerViewModel(documentContext, headerText, content), template);
        }

        /// <summary>
        /// Returns null for a data type with no case, and throws if data is null because DataType
        /// is read straight away.
        /// </summary>
        public static NodeViewModel<RegionalDataContentViewModel> CreateContentNodeViewModel(DataItem data)
        {
            NodeViewModel<RegionalDataContentViewModel> contentNodeVM = null;

            switch (data.DataType)
            {
#if OTHER_DOMAIN_VERSION
                case DataItemType.CoordinateSystem:
                    // The derived view models expose the extra metadata fields that the type
                    // specific templates bind to.
                    contentNodeVM = new NodeViewModel<RegionalDataContentViewModel>(new CoordinateSystemViewModel(data));
                    break;
#endif
#if OTHER_DOMAIN_VERSION
                case DataItemType.CSCSModel:
                    contentNodeVM = new NodeViewModel<RegionalDataContentViewModel>(new CSCSViewModel(data));
                    break;
#endif
#if OTHER_DOMAIN_VERSION
                case DataItemType.GeoidModel:
                    contentNodeVM = new NodeViewModel<RegionalDataContentViewModel>(new GeoidViewModel(data));
                    break;
#endif
#if OTHER_DOMAIN_VERSION
                case DataItemType.Document:
                case DataItemType.StyleSheet:
                case DataItemType.TrainingMaterial:
                    contentNodeVM = new NodeViewModel<RegionalDataContentViewModel>(new RegionalDataContentViewModel(data));
                    break;
#endif
            }

            return contentNodeVM;
        }

        /// <summary>
        /// Every item gets download, decompress and cleanup in that list order; an import handler
        /// is appended only for some types, so it always comes last.
        /// </summary>
        public static RegionalDataFileViewModel CreateFileViewModel(IDocumentContextManager documentContextManager, DataItem item)
        {
            var fileHandlers = new List<IFileHandler>
                               {
                                   new FileHandlers.DownloadFileHandler(),
                                   new FileHandlers.DecompressingFileHandler(),
                                   new FileHandlers.CleanupFileHandler()
                               };

            var type = item.DataType;

            // Coordinate systems, CSCS models and geoid models all import through the global
            // coordinate system manager context.
#if OTHER_DOMAIN_VERSION
            if (type == DataItemType.CoordinateSystem || type == DataItemType.CSCSModel || type == DataItemType.GeoidModel)
            {
                fileHandlers.Add(new FileHandlers.CoordinateSystemImportFileHandler(documentContextManager.GetGlobalCoordinateSystemManagerDocumentContext()));
            }
            else if (type == DataItemType.StyleSheet)
            {
                // Documents and training materials get no import step, so they end after cleanup.
                fileHandlers.Add(new FileHandlers.StyleSheetFileHandler(documentContextManager.GetGlobalPredefinedDocumentContext()));
            }
#endif

#if OTHER_DOMAIN_VERSION
            return new RegionalDataFileViewModel(item, fileHandlers);
#endif
#if !OTHER_DOMAIN_VERSION
            return default;
#endif
        }
    }
}
