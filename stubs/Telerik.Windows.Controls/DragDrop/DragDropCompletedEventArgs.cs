// Stands in for Telerik.Windows.DragDrop.DragDropCompletedEventArgs of Telerik UI for WPF: tells the drag source how its drag ended.
using System.Windows;

namespace Telerik.Windows.DragDrop
{
    public delegate void DragDropCompletedEventHandler(object sender, DragDropCompletedEventArgs e);

    public class DragDropCompletedEventArgs : RoutedEventArgs
    {
        public DragDropCompletedEventArgs(RoutedEvent routedEvent, object source, object data, DragDropEffects effects)
            : base(routedEvent, source)
        {
            this.Data = data;
            this.Effects = effects;
        }

        public object Data { get; }

        public DragDropEffects Effects { get; }

        protected override void InvokeEventHandler(System.Delegate genericHandler, object genericTarget)
        {
            ((DragDropCompletedEventHandler)genericHandler)(genericTarget, this);
        }
    }
}
