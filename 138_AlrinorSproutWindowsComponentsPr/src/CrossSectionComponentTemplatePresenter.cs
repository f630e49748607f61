using System.Collections.Generic;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    using Telerik.Windows.Controls.Data.PropertyGrid;
    using Dom.Infrastructure.Road;

    /// <summary>
    /// Presenter that does data binding between the property view and the underlying model.
    /// </summary>
    internal class CrossSectionComponentTemplatePresenter : EntityPresenter<ICrossSectionComponentTemplate>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CrossSectionComponentTemplatePresenter" /> class.
        /// </summary>
        /// <param name="propertyViewModel">The property view model.</param>
        public CrossSectionComponentTemplatePresenter(PropertyGridViewModel propertyViewModel)
            : base(propertyViewModel)
        {
        }

        /// <summary>
        /// Gets the property definitions.
        /// </summary>
        /// <returns>The definitions.</returns>
        public override List<PropertyDefinition> GetPropertyDefinitions()
        {
            // The template is described by reference line property names, passed up to the lateral
            // relative accuracy.
            return GetPropertyDefinitions(PropertyDefinitionKeys.LateralRelativeAccuracy);
        }
    }
}
