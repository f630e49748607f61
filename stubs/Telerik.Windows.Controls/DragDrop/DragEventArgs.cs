// Stands in for Telerik.Windows.DragDrop.DragEventArgs of Telerik UI for WPF: a drag over or drop on an element, with the dragged data and the effect the target allows.
using System.Windows;

namespace Telerik.Windows.DragDrop
{
    public delegate void DragEventHandler(object sender, DragEventArgs e);

    public class DragEventArgs : RoutedEventArgs
    {
        public DragEventArgs(RoutedEvent routedEvent, object source, object data, DragDropEffects allowedEffects, DragDropEffects effects)
            : base(routedEvent, source)
        {
            this.Data = data;
            this.AllowedEffects = allowedEffects;
            this.Effects = effects;
        }

        public object Data { get; }

        public DragDropEffects AllowedEffects { get; }

        public DragDropEffects Effects { get; set; }

        protected override void InvokeEventHandler(System.Delegate genericHandler, object genericTarget)
        {
            ((DragEventHandler)genericHandler)(genericTarget, this);
        }
    }
}
