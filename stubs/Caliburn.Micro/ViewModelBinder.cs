// Stands in for Caliburn.Micro: binds a view model to its view (data context, model property, view attach).
using System.Windows;

namespace Caliburn.Micro
{
    public static class ViewModelBinder
    {
        public static void Bind(object viewModel, DependencyObject view, object context)
        {
            View.SetModel(view, viewModel);
            if (view is FrameworkElement element)
                element.DataContext = viewModel;
            (viewModel as IViewAware)?.AttachView(view, context);
        }
    }
}
