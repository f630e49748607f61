/*
 * Defines a behaviour that attaches to a Telerik RadDocking control; its attach and detach
 * overrides and its active-pane handler all have empty bodies.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Interactivity;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Docking;

namespace Alrinor.Sprout.Windows.Reporting
{
    internal class SelectRadPaneBehaviour : Behavior<RadDocking>
    {
        protected override void OnAttached()
        {
        }

        protected override void OnDetaching()
        {
        }

        private void OnActivePangeChanged(object sender, ActivePangeChangedEventArgs e)
        {
        }
    }
}
