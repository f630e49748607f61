using System.Collections.Generic;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    using Telerik.Windows.Controls.Data.PropertyGrid;
    using Alrinor.Sprout.Dom.Level;
    using Alrinor.Sprout.Dom.Level.Applications;

    /// <summary>
    /// Presenter that does data binding between the property view and the underlying model.
    /// </summary>
    internal sealed class LevelMeasureApplicationPresenter : EntityPresenter<ILevelMeasureApplication>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LevelMeasureApplicationPresenter" /> class.
        /// </summary>
        /// <param name="propertyViewModel">The property view model.</param>
        public LevelMeasureApplicationPresenter(PropertyGridViewModel propertyViewModel)
            : base(propertyViewModel)
        {
        }

        /// <summary>
        /// Gets the property definitions.
        /// </summary>
        /// <returns>The definitions.</returns>
        public override List<PropertyDefinition> GetPropertyDefinitions()
        {
            // All rows are derived from the strip points property name; this presenter adds
            // nothing conditional.
            return this.GetPropertyDefinitions(PropertyDefinitionKeys.StripPoints);
        }
    }
}
