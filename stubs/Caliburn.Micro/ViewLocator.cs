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
            // Besides AssemblySource.Instance, the model's own assembly is searched, which
            // Caliburn.Micro's locator does not do.
            return AssemblySource.Instance.Concat(new[] { modelType.Assembly }).Distinct()
                .Select(a => a.GetType(viewName, false))
                .FirstOrDefault(t => t != null && typeof(UIElement).IsAssignableFrom(t));
        }

        public static UIElement LocateForModelType(Type modelType, DependencyObject displayLocation, object context)
        {
            var viewType = LocateTypeForModelType(modelType, displayLocation, context);
            if (viewType == null)
                return new TextBlock { Text = "Cannot find view for " + modelType + "." };
            // A view whose constructor does not load its XAML gets it loaded here.
            var view = (UIElement)Activator.CreateInstance(viewType);
            viewType.GetMethod("InitializeComponent", Type.EmptyTypes)?.Invoke(view, null);
            return view;
        }

        public static UIElement LocateForModel(object model, DependencyObject displayLocation, object context)
        {
            // Any cached view is reused, even a closed Window Caliburn.Micro would replace.
            if (model is IViewAware viewAware && viewAware.GetView(context) is UIElement cached)
                return cached;
            return LocateForModelType(model.GetType(), displayLocation, context);
        }
    }
}
