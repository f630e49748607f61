namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    using System.Collections.Generic;
    using System.Linq;

    using Telerik.Windows.Controls.Data.PropertyGrid;

    /// <summary>
    /// The key lookups the TechnicalPointPresenter pieces call beside the base's single-key ones.
    /// </summary>
    internal sealed partial class TechnicalPointPresenter
    {
        /// <summary>
        /// Gets the definitions of the given keys, in the order of the keys; keys without a definition are skipped.
        /// </summary>
        private List<PropertyDefinition> GetPropertyDefinitions(string firstKey, string secondKey, params string[] moreKeys)
        {
            return new[] { firstKey, secondKey }.Concat(moreKeys)
                .Select(this.GetPropertyDefinition)
                .Where(definition => definition != null)
                .ToList();
        }

        /// <summary>
        /// Gets the shorter definition list of a point that is not an entity (a virtual point): the definitions
        /// under its own key, or none.
        /// </summary>
        private List<PropertyDefinition> GetVirtualPointPropertyDefinitions()
        {
            return this.GetPropertyDefinitions(PropertyDefinitionKeys.VirtualPoint) ?? new List<PropertyDefinition>();
        }
    }
}
