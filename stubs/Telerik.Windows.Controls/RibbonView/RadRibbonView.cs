// Stands in for Telerik.Windows.Controls.RadRibbonView of Telerik UI for WPF: a ribbon whose tabs are its items, with a backstage and a quick access toolbar position.
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Telerik.Windows.Controls
{
    public class RadRibbonView : Selector
    {
        public RadRibbonBackstage Backstage { get; set; }

        public bool IsBackstageOpen { get; set; }

        public bool IsMinimizedPopupOpen { get; set; }

        public QuickAccessToolBarPosition QuickAccessToolBarPosition { get; set; }

        /// <summary>
        /// Raised before the selected tab changes.
        /// </summary>
        public event RadSelectionChangedEventHandler PreviewSelectionChanged;

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            this.PreviewSelectionChanged?.Invoke(this, new RadSelectionChangedEventArgs(e.RoutedEvent, e.RemovedItems, e.AddedItems));
            base.OnSelectionChanged(e);
        }
    }
}
