using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Alrinor.Sprout.Windows.Components.ObjectInspector.Coding;
using Alrinor.Sprout.Windows.Controls.Primitives;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Windows.Components.ObjectInspector.ViewModels;
using Alrinor.Sprout.Windows.Components.Coding.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector
{
    /// <summary>
    /// Picks a node's template by the key in its CurrentDataTemplate, so a node can switch
    /// templates without a new selector.
    /// </summary>
    internal sealed class RefreshableDataTemplateSelector : DataTemplateSelector
    {
        private static readonly Lazy<RefreshableDataTemplateSelector> DefaultInstanceField = new Lazy<RefreshableDataTemplateSelector>(() => new RefreshableDataTemplateSelector());
        private readonly Lazy<Dictionary<string, DataTemplate>> dataTemplates;
        private readonly ResourceDictionary resourceDictionary;

        private RefreshableDataTemplateSelector()
        {
            // The merged template table is built on the first selection, not at construction, so
            // the extension dictionaries load only when a template is first needed.
            dataTemplates = new Lazy<Dictionary<string, DataTemplate>>(CreateDataTemplateDictionary);
            var sharedRresourceDictionary = new SharedResourceDictionary();
            sharedRresourceDictionary.Source = new Uri("pack://application:,,,/Alrinor.Sprout.Windows.Components.ObjectInspector;component/DataTemplates.xaml");
            this.resourceDictionary = sharedRresourceDictionary;
        }

        public static RefreshableDataTemplateSelector DefaultInstance
        {
            get { return DefaultInstanceField.Value; }
        }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            DataTemplate template;

            var viewModel = item as NodeViewModel;
            if (viewModel != null)
            {
                // Items that are not nodes, or nodes with a null or empty key, fall through to the
                // base selector.
                var nodeId = viewModel?.CurrentDataTemplate;
                if (!string.IsNullOrEmpty(nodeId))
                {
                    // The merged extension table is searched first; a key found there wins over
                    // the same key in the default dictionary.
                    if (this.dataTemplates.Value.TryGetValue(nodeId, out template))
                        return template;

                    // Indexing a ResourceDictionary with an unknown key yields null, which fails
                    // the pattern match and falls through to the base selector.
                    if (this.resourceDictionary[viewModel.CurrentDataTemplate] is DataTemplate dataTemplate)
                        return dataTemplate;
                }
            }

            return base.SelectTemplate(item, container);
        }

        /// <summary>
        /// Merges the string-keyed data templates from every listed extension dictionary into one
        /// table. Non-string keys and non-template resources are skipped.
        /// </summary>
        private static Dictionary<string, DataTemplate> CreateDataTemplateDictionary()
        {
            var result = new Dictionary<string, DataTemplate>();
            foreach (string url in new string[] { 
#if OTHER_DOMAIN_VERSION // the extension template dictionaries (ObjectInspectorExtension, CodeViewModelExtension, ...) are in no part
                ObjectInspectorExtension.DataTemplatesPath, 
                CodeViewModelExtension.DataTemplatesPath, 
                CodeAttributeViewModelExtension.DataTemplatesPath,
                FeatureViewModelExtension.DataTemplatesPath, 
                CodeGroupViewModelExtension.DataTemplatesPath,
                CodeTableViewModelExtension.DataTemplatesPath,
                CodeTableCategoryViewModelExtension.DataTemplatesPath,
                CodeLibraryViewModelExtension.DataTemplatesPath,
                CodeValueDefinitionViewModelExtension.DataTemplatesPath, 
                CodeAttributeDefinitionViewModelExtension.DataTemplatesPath,
                OccupationFeatureViewModelExtension.DataTemplatesPath,
                FreeCodesViewModelExtension.DataTemplatesPath,
                FreeCodesConflictViewModelExtension.DataTemplatesPath,
                PointGridViewModelExtension.DataTemplatesPath
#endif
            })
            {
                var resourceDictionary = new SharedResourceDictionary() { Source = new Uri(url) };
                foreach (var key in resourceDictionary.Keys.OfType<string>())
                {
                    var dataTemplate = resourceDictionary[key] as DataTemplate;
                    if (dataTemplate != null)
                        result.Add(key, dataTemplate);
                }
            }
            return result;
        }
    }
}
