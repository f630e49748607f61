/*
 * Chooses a WPF data template for a tree node by comparing the node's current template key string
 * with the key constants declared in NodeViewModelFactory. Five settable properties hold the
 * candidate templates. SelectTemplate returns whichever template the key names, and any key it
 * does not match, including null or empty, falls through to the container template.
 */
namespace Alrinor.Sprout.Windows.Components.Tools.RegionalData.Views.DataTemplates
{
    using System.Windows;
    using System.Windows.Controls;

    using Alrinor.Sprout.Windows.Components.Tools.RegionalData.ViewModels;
    using Alrinor.Sprout.Windows.ViewModels;

    public class RegionalDataDataTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// These fields start as null, so if a template property is never assigned, its matching
        /// key selects null.
        /// </summary>
        private DataTemplate basicContentTemplate;
        private DataTemplate containerDataTemplate;
        private DataTemplate coordinatesSystemTemplate;
        private DataTemplate cscsModelTemplate;
        private DataTemplate geoidTemplate;

        public DataTemplate BasicContentTemplate
        {
            get
            {
                return this.basicContentTemplate;
            }

            set
            {
                this.basicContentTemplate = value;
            }
        }

        public DataTemplate ContainerDataTemplate
        {
            get
            {
                return this.containerDataTemplate;
            }

            set
            {
                this.containerDataTemplate = value;
            }
        }

        public DataTemplate CoordinatesSystemTemplate
        {
            get
            {
                return this.coordinatesSystemTemplate;
            }

            set
            {
                this.coordinatesSystemTemplate = value;
            }
        }

        public DataTemplate CSCSModelTemplate
        {
            get
            {
                return this.cscsModelTemplate;
            }

            set
            {
                this.cscsModelTemplate = value;
            }
        }

        public DataTemplate GeoidTemplate
        {
            get
            {
                return this.geoidTemplate;
            }

            set
            {
                this.geoidTemplate = value;
            }
        }

        /// <summary>
        /// Any item that is not a NodeViewModel yields null rather than a template.
        /// </summary>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            NodeViewModel nodeVm = item as NodeViewModel;

            if (nodeVm == null)
            {
                return null;
            }

            // The cast throws InvalidCastException if CurrentDataTemplate holds a non-string
            // object; a null value stays null and reaches the fallback.
            string templateResourceKey = (string)nodeVm.CurrentDataTemplate;

            // The comparison is ordinal and case-sensitive; for example, "GeoidTemplate" fails the
            // first two checks and returns GeoidTemplate.
            if (templateResourceKey == NodeViewModelFactory.BasicContentTemplateKey)
            {
                return this.BasicContentTemplate;
            }

            if (templateResourceKey == NodeViewModelFactory.CoordinatesSystemTemplateKey)
            {
                return this.CoordinatesSystemTemplate;
            }

            if (templateResourceKey == NodeViewModelFactory.GeoidTemplateKey)
            {
                return this.GeoidTemplate;
            }

            if (templateResourceKey == NodeViewModelFactory.CSCSModelTemplateKey)
            {
                return this.CSCSModelTemplate;
            }

            // This is reached for ContainerDataTemplateKey and for every unmatched key, so a new
            // key needs its own check above or it renders as a container.
            return this.ContainerDataTemplate;
        }
    }
}
