/*
 * Extension helpers for the object inspector; the helper here turns a feature's technical points
 * into point grid nodes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Windows.Components.ObjectInspector;
using Alrinor.Sprout.Windows.Components.ObjectInspector.ViewModels;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Dom.Features;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector
{
    internal static class Extensions
    {
        internal static List<NodeViewModel<Components.ViewModels.PointGridViewModel>> QueryTechnicalPointNodes(this IFeature feature, DomainItemViewModelContext context)
        {
            // Extension methods can be called on a null receiver, so the null check has to be
            // explicit.
            if (feature == null)
                throw new ArgumentNullException(nameof(feature));

            // Each technical point gets its own point grid view model that shares the given
            // context, and ToList runs the query at once.
            return feature.QueryTechnicalPoints().Select(tp => new NodeViewModel<Components.ViewModels.PointGridViewModel>(new Components.ViewModels.PointGridViewModel(context, tp))).ToList();
        }
    }
}
