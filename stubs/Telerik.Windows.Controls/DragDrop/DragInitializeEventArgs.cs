// Stands in for Telerik.Windows.DragDrop.DragInitializeEventArgs of Telerik UI for WPF: lets a handler start a drag by giving its data, allowed effects and visual.
using System.Windows;

namespace Telerik.Windows.DragDrop
{
    public delegate void DragInitializeEventHandler(object sender, DragInitializeEventArgs e);

    public class DragInitializeEventArgs : RoutedEventArgs
    {
        public DragInitializeEventArgs(RoutedEvent routedEvent, object source, Point relativeStartPoint)
            : base(routedEvent, source)
        {
            this.RelativeStartPoint = relativeStartPoint;
        }

        public DragDropEffects AllowedEffects { get; set; } = DragDropEffects.None;

        public object Data { get; set; }

        public object DragVisual { get; set; }

        public Point DragVisualOffset { get; set; }

        public Point RelativeStartPoint { get; }

        public bool Cancel { get; set; }

        protected override void InvokeEventHandler(System.Delegate genericHandler, object genericTarget)
        {
            ((DragInitializeEventHandler)genericHandler)(genericTarget, this);
        }
    }
}
