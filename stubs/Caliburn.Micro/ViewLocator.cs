// Stands in for Caliburn.Micro: finds a view for a view model by the "ViewModel" -> "View" naming rule.
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Caliburn.Micro
{
    public static class ViewLocator
    {
        public static Type LocateTypeForModelType(Type modelType, DependencyObject displayLocation, object context)
        {
            var viewName = modelType.FullName.Replace("ViewModel", "View");
            if (viewName.EndsWith("Model"))
                viewName = viewName.Substring(0, viewName.Length - "Model".Length);
            return AssemblySource.Instance.Concat(new[] { modelType.Assembly }).Distinct()
                .Select(a => a.GetType(viewName, false))
                .FirstOrDefault(t => t != null && typeof(UIElement).IsAssignableFrom(t));
        }

        public static UIElement LocateForModelType(Type modelType, DependencyObject displayLocation, object context)
        {
            var viewType = LocateTypeForModelType(modelType, displayLocation, context);
            return viewType != null
                ? (UIElement)Activator.CreateInstance(viewType)
                : new TextBlock { Text = "Cannot find view for " + modelType + "." };
        }

        public static UIElement LocateForModel(object model, DependencyObject displayLocation, object context)
        {
            if (model is IViewAware viewAware && viewAware.GetView(context) is UIElement cached)
                return cached;
            return LocateForModelType(model.GetType(), displayLocation, context);
        }
    }
}
