/*
 * Builds the property grid rows for an adjusted measurement result and names the entity that the
 * grid shows. GetPropertyDefinitions reads the document's current selection to decide whether
 * error-ellipse rows go first, then appends the result rows in a fixed order.
 * GetEntityRepresentation returns a fixed label. Both methods rely on the base presenter for the
 * document context and for turning keys into definitions.
 */
namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    using System.Collections.Generic;
    using System.Linq;
    using Telerik.Windows.Controls.Data.PropertyGrid;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Adjustment;
    using Alrinor.Sprout.Dom.Persistence;
    using Alrinor.Sprout.Dom.Windows.Adjustment;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Windows.Components.PropertyViewer.Properties;
    using Alrinor.Sprout.Dom.Features;

    /// <summary>
    /// Presenter that does data binding between the property view and the underlying model.
    /// </summary>
    internal class AdjustedMeasurementResultPresenter : EntityPresenter<IAdjustedMeasurementResult>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AdjustedMeasurementResultPresenter" /> class.
        /// </summary>
        /// <param name="propertyViewModel">The property view model.</param>
        public AdjustedMeasurementResultPresenter(PropertyGridViewModel propertyViewModel)
            : base(propertyViewModel)
        {
        }

        /// <summary>
        /// Gets the property definitions.
        /// </summary>
        /// <returns>The definitions.</returns>
        public override List<PropertyDefinition> GetPropertyDefinitions()
        {
            var definitions = new List<PropertyDefinition>();

            // Measurement selection extension
            if (this.DocumentContext.SelectionManager.SelectedItems?.FirstOrDefault()?.SelectionExtension is AdjustedMeasurementResultSelectionExtension)
            {
                // Reached only when the first selected item carries an
                // AdjustedMeasurementResultSelectionExtension. The null-conditional chain makes a
                // null selection list, an empty selection or a missing extension skip these two
                // rows instead of throwing. Only the first item is checked, so later items in a
                // multi-selection have no effect.
                definitions.Add(this.GetPropertyDefinition(PropertyDefinitionKeys.RelativeErrorEllipse));
                definitions.Add(this.GetPropertyDefinition(PropertyDefinitionKeys.RelativeErrorEllipsoid));
            }

            // Adjusted measurement result
            definitions.Add(this.GetPropertyDefinition(PropertyDefinitionKeys.Values));
            definitions.Add(this.GetPropertyDefinition(PropertyDefinitionKeys.Sigmas));
            definitions.Add(this.GetPropertyDefinition(PropertyDefinitionKeys.RedundancyNumbers));
            definitions.Add(this.GetPropertyDefinition(PropertyDefinitionKeys.NormalizedResiduals));

            // Holds four rows, or six when the error-ellipse rows were added ahead of the four
            // result rows.
            return definitions;
        }

        /// <inheritdoc />
        public override EntityRepresentation GetEntityRepresentation(PropertyGridItem item, Workspace.IPerspective perspective)
        {
            // Both arguments are ignored, so every item and perspective gets the same
            // representation. It is built from a resource string and the AdjustedMeasurementResult
            // type name.
            return new EntityRepresentation(Resources.PropertyDefinitionName_RelativeErrorEllipse, nameof(AdjustedMeasurementResult));
        }
    }
}
