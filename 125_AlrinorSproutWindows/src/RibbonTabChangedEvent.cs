using Alrinor.Sprout.Windows.ViewModels;

namespace Alrinor.Sprout.Windows
{
    /// <summary>
    /// This class represents a Ribbon Tab Changed event. 
    /// You get this event if you change the selected tab.
    /// </summary>
    public sealed class RibbonTabChangedEvent
    {
        /// <summary>
        /// The previously selected tab.
        /// </summary>
        private RibbonTabViewModel previousSelectedTab;

        /// <summary>
        /// The newly selected tab.
        /// </summary>
        private RibbonTabViewModel newSelectedTab;

        /// <summary>
        /// Gets / sets the previously selected tab.
        /// </summary>
        public RibbonTabViewModel PreviousSelectedTab
        {
            // Neither tab is validated: either can be null, and both can hold the same tab.
            // Handlers should check before use.
            get { return this.previousSelectedTab; }
            set { this.previousSelectedTab = value; }
        }

        /// <summary>
        /// Gets / sets the newly selected tab.
        /// </summary>
        public RibbonTabViewModel NewSelectedTab
        {
            get { return newSelectedTab; }
            set { newSelectedTab = value; }
        }
    }
}
