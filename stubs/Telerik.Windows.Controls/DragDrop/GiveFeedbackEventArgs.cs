// Stands in for Telerik.Windows.DragDrop.GiveFeedbackEventArgs of Telerik UI for WPF: lets the drag source choose the cursor for the current effect.
using System.Windows;

namespace Telerik.Windows.DragDrop
{
    public delegate void GiveFeedbackEventHandler(object sender, GiveFeedbackEventArgs e);

    public class GiveFeedbackEventArgs : RoutedEventArgs
    {
        public GiveFeedbackEventArgs(RoutedEvent routedEvent, object source, DragDropEffects effects, bool useDefaultCursors)
            : base(routedEvent, source)
        {
            this.Effects = effects;
            this.UseDefaultCursors = useDefaultCursors;
        }

        public DragDropEffects Effects { get; }

        public bool UseDefaultCursors { get; set; }

        protected override void InvokeEventHandler(System.Delegate genericHandler, object genericTarget)
        {
            ((GiveFeedbackEventHandler)genericHandler)(genericTarget, this);
        }
    }
}
