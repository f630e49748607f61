/*
 * Docking items factory whose tool windows publish a ShiftKeyUpEventArgs on the shared event
 * aggregator when either Shift key is released in them.
 */
namespace Alrinor.Sprout.Windows.Components;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Core.Modularity;
using System.Windows.Input;
using Telerik.Windows.Controls.Docking;

internal class SproutDockingGeneratedItemsFactory : DefaultGeneratedItemsFactory
{
    private readonly IEventAggregator eventAggregator;

    /// <summary>
    /// The aggregator is fetched once, at construction, so ServiceProvider.Current must already be
    /// set up.
    /// </summary>
    public SproutDockingGeneratedItemsFactory() => this.eventAggregator = ServiceProvider.Current.GetExport<IEventAggregator>().Value;

    public override ToolWindow CreateToolWindow()
    {
        var window = base.CreateToolWindow();
        window.KeyUp += (s1, e) => {
            if (e.Key == Key.LeftShift || e.Key == Key.RightShift)
            {
                this.eventAggregator.Publish(new ShiftKeyUpEventArgs());
            }
        };

        return window;
    }
}
