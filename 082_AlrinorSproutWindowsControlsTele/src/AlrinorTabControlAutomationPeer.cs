namespace Alrinor.Sprout.Windows.Controls.Telerik
{
    using System.Collections.Generic;
    using System.Windows.Automation.Peers;

    using global::Telerik.Windows.Automation.Peers;

    /// <summary>
    /// <para>AutomationPeer for TabControl.</para>
    /// </summary>
    public class AlrinorTabControlAutomationPeer : RadTabControlAutomationPeer
    {
        /// <summary>
        /// <para>Initializes a new instance of the AlrinorTabControlAutomationPeer class.</para>
        /// </summary>
        /// <param name="owner"><para>The element that is associated with this AlrinorTabControlAutomationPeer.</para></param>
        public AlrinorTabControlAutomationPeer(TabControl owner)
            : base(owner)
        {
        }

        /// <summary>
        /// Puts the toolbar's peer first so automation clients and screen readers reach it before
        /// the tabs and their content.
        /// </summary>
        protected override List<AutomationPeer> GetChildrenCore()
        {
            var children = new List<AutomationPeer>();

            var tabControl = Owner as TabControl;
            if (tabControl != null && tabControl.ToolBar != null)
            {
                // The toolbar is skipped when it is absent, so the children list then matches the
                // base peer's.
                children.Add(UIElementAutomationPeer.CreatePeerForElement(tabControl.ToolBar));
            }

            children.AddRange(base.GetChildrenCore());

            return children;
        }
    }
}
