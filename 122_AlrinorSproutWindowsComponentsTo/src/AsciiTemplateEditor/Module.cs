/*
 * Registers this assembly with Caliburn.Micro and, when an application with resources exists,
 * merges a shared resource dictionary into the application resources; Uninitialize undoes neither
 * step.
 */
using System;
using System.Windows;
using Caliburn.Micro;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Windows.Controls.Primitives;
using Alrinor.Sprout.Windows.ViewModels;

namespace Alrinor.Sprout.Windows.Components.Tools.AsciiTemplateEditor
{
    /// <summary>
    /// Main module of the ascii exporter.
    /// </summary>
    [SproutModuleAttribute("Alrinor.Sprout.Windows.Components.Tools")]
    [ModuleCompositionLayerAttribute(CompositionLayer.DesignStyles)]
    public sealed class Module : ISproutModule
    {
        #region Methods

        /// <summary>
        /// Initializes the module.
        /// </summary>
        public void Initialize()
        {
            // Adding the assembly lets Caliburn.Micro find the views and view models defined here
            // by its naming conventions.
            AssemblySource.Instance.Add(GetType().Assembly);
            // Without a current application or resources, only the assembly registration takes
            // effect.
            if (Application.Current != null && Application.Current.Resources != null)
            {
                SharedResourceDictionary sharedDictionary = new SharedResourceDictionary();
                sharedDictionary.Source = new Uri("/Data.Tools.AsciiTemplateEditor;component/Views/ResourceDictionary.xaml", UriKind.Relative);
                // Merged dictionaries make these resources visible application-wide.
                Application.Current.Resources.MergedDictionaries.Add(sharedDictionary);
            }
        }

        /// <summary>
        /// Uninitializes the module.
        /// </summary>
        public void Uninitialize()
        {
        }

        #endregion Methods
    }
}
