/*
 * Chooses which property grid rows to show for a comparison map reference, based on its reference
 * kind and, for planes, its plane kind. The rows depend on the state of the bound view model, so
 * the result reflects the view model at the time of the call. A reference that is not a plane gets
 * no rows. A view model of the wrong type gets null rather than a list.
 */
using System.Collections.Generic;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    using Telerik.Windows.Controls.Data.PropertyGrid;
    using Alrinor.Sprout.Dom.Extended;
    using Alrinor.Sprout.Dom.Extensions;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Windows.Features;
    using Alrinor.Sprout.Windows.Components.PropertyViewer.Properties;

    /// <summary>
    /// Presenter that does data binding between the property view and the underlying model.
    /// </summary>
    internal class ComparisonMapReferencePresenter : EntityPresenter<IComparisonMapReference>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ComparisonMapReferencePresenter" /> class.
        /// </summary>
        /// <param name="propertyViewModel">The property view model.</param>
        public ComparisonMapReferencePresenter(PropertyGridViewModel propertyViewModel)
            : base(propertyViewModel)
        {
        }

        /// <summary>
        /// Gets the property definitions.
        /// </summary>
        /// <returns>The definitions.</returns>
        public override List<PropertyDefinition> GetPropertyDefinitions()
        {
            // When the bound view model is not a ComparisonMapReferenceViewModel, the method
            // returns null, not an empty list. Callers must handle both outcomes.
            var viewModel = this.ViewModel as ComparisonMapReferenceViewModel;
            if (viewModel == null)
            {
                return null;
            }

            var definitions = new List<PropertyDefinition>();

            // Only plane references get rows. Any other reference kind falls through and returns
            // an empty list.
            if (viewModel.ReferenceKind is ComparisonMapReferenceKind.Plane)
            {
                definitions.Add(this.GetPropertyDefinition(PropertyDefinitionKeys.PlaneKind));

                // Each plane kind adds a different number of rows after the PlaneKind row: XY adds
                // one, XZ adds two and YZ adds three. For example, a YZ plane yields PlaneKind,
                // PlanePointY, PlaneDirZ and PlaneDirY.
                switch (viewModel.PlaneKind())
                {
                    case ComparisonMapReferencePlaneKind.XY:
                        definitions.Add(this.GetPropertyDefinition(PropertyDefinitionKeys.PlanePointZ));
                        break;
                    case ComparisonMapReferencePlaneKind.XZ:
                        definitions.Add(this.GetPropertyDefinition(PropertyDefinitionKeys.PlanePointY));
                        definitions.Add(this.GetPropertyDefinition(PropertyDefinitionKeys.PlaneDirZ));
                        break;
                    case ComparisonMapReferencePlaneKind.YZ:
                        definitions.Add(this.GetPropertyDefinition(PropertyDefinitionKeys.PlanePointY));
                        definitions.Add(this.GetPropertyDefinition(PropertyDefinitionKeys.PlaneDirZ));
                        definitions.Add(this.GetPropertyDefinition(PropertyDefinitionKeys.PlaneDirY));
                        break;
                    // Any other plane kind leaves only the PlaneKind row.
                    default:
                        break;
                }
            }

            return definitions;
        }
    }
}
