/*
 * Chooses a WPF data template per menu entry: a MenuItemViewModel whose IsSeparator is true gets
 * the separator template, and every other item gets the ordinary menu item template.
 */
using System.Windows;
using System.Windows.Controls;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Windows.Controls.GraphicalView
{
    public class MenuItemTemplateSelector : DataTemplateSelector
    {
        private DataTemplate menuItemSeparatorDataTemplate;
        private DataTemplate menuItemnDataTemplate;

        public DataTemplate MenuItemSeparatorDataTemplate
        {
            get { return this.menuItemSeparatorDataTemplate; }
            set { this.menuItemSeparatorDataTemplate = value; }
        }

        public DataTemplate MenuItemnDataTemplate
        {
            get { return this.menuItemnDataTemplate; }
            set { this.menuItemnDataTemplate = value; }
        }

        /// <summary>
        /// Neither template is required, so if the selected property was never assigned, null is
        /// returned.
        /// </summary>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            var menuItemViewmodel = item as MenuItemViewModel;

            if (menuItemViewmodel != null)
            {
                if (menuItemViewmodel.IsSeparator)
                {
                    return this.MenuItemSeparatorDataTemplate;
                }
            }

            // Reached for null items, for objects that are not MenuItemViewModel, and for view
            // models that are not separators.
            return this.MenuItemnDataTemplate;
        }
    }
}
