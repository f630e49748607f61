namespace Alrinor.Sprout.Windows.Components.RibbonTab
{
    /// <summary>
    /// The parameter of a command bound to an event: the event's sender and its data (the surface
    /// group's property-changed command takes one of PropertyChangedEventArgs).
    /// </summary>
    public sealed class CommandArgs<T>
    {
        public CommandArgs(object sender, T eventArgs)
        {
            this.Sender = sender;
            this.EventArgs = eventArgs;
        }

        public object Sender { get; }

        public T EventArgs { get; }
    }
}
