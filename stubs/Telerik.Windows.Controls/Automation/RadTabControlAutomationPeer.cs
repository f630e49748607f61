// Stands in for Telerik.Windows.Automation.Peers.RadTabControlAutomationPeer of Telerik UI for WPF: the UI automation peer of a RadTabControl.
using System.Windows.Automation.Peers;
using Telerik.Windows.Controls;

namespace Telerik.Windows.Automation.Peers
{
    public class RadTabControlAutomationPeer : TabControlAutomationPeer
    {
        public RadTabControlAutomationPeer(RadTabControl owner)
            : base(owner)
        {
        }
    }
}
