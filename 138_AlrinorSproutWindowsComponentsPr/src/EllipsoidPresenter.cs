/*
 * Picks the property-grid definitions for an ellipsoid entity. It returns null when the view model
 * is not an EllipsoidViewModel or cannot build an extended ellipsoid for the document's
 * perspective. Otherwise it returns the predefined group when EllipsoidManager reports the
 * ellipsoid as predefined, and the common group if not.
 */
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.Extended.CoordinateSystems;
using Alrinor.Sprout.Dom.Windows.CoordinateSystems;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Windows.Components.PropertyViewer.Properties;
using System.Collections.Generic;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
using Telerik.Windows.Controls.Data.PropertyGrid;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    internal sealed class EllipsoidPresenter : EntityPresenter<IEllipsoid>
    {
        public EllipsoidPresenter(PropertyGridViewModel propertyViewModel)
            : base(propertyViewModel)
        {
        }

        public override List<PropertyDefinition> GetPropertyDefinitions()
        {
            var ellipsoidViewModel = ViewModel as EllipsoidViewModel;
            // The null-conditional sends a view model of the wrong type into the same null return,
            // so callers get null here rather than an empty list.
            if (ellipsoidViewModel?.CreateExtended<ExtendedEllipsoid>(DocumentContext.Perspective) == null)
                return null;

            return !EllipsoidManager.Instance.IsPredefined(ellipsoidViewModel)
                ? GetPropertyDefinitions(PropertyDefinitionKeys.Ellipsoid_Common)
                : GetPropertyDefinitions(PropertyDefinitionKeys.Ellipsoid_PreDefined);
        }
    }
}
