/*
 * Chooses the row template for cross-section component nodes: a node whose value reports
 * IsEditable as true gets Editable, and anything else gets ReadOnly.
 */
namespace Alrinor.Sprout.Windows.Components.Infrastructure.Tools.Views
{
    using System.Windows;
    using System.Windows.Controls;

    using Alrinor.Sprout.Windows.Components.ViewModels;
    using Alrinor.Sprout.Windows.ViewModels;

    public class CrossSectionComponentItemTemplateSelector : DataTemplateSelector
    {
        private DataTemplate editable;

        private DataTemplate readOnly;

        public DataTemplate Editable
        {
            get
            {
                return this.editable;
            }

            set
            {
                this.editable = value;
            }
        }

        public DataTemplate ReadOnly
        {
            get
            {
                return this.readOnly;
            }

            set
            {
                this.readOnly = value;
            }
        }

        /// <summary>
        /// Items that are not cross-section component nodes fall back to ReadOnly. If the chosen
        /// property was never set, null is returned.
        /// </summary>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            var node = item as NodeViewModel<CrossSectionComponentTemplateGridViewModel>;

            if (node == null)
            {
                return this.ReadOnly;
            }

            if (node.Value.IsEditable == false)
            {
                return this.ReadOnly;
            }

            return this.Editable;
        }
    }
}
