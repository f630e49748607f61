// Own member written from its callers (TimelineControl.MarkersAndPositions GetItemPanelPositionInfo): position, panel (canvas) width, item width.
namespace Alrinor.Sprout.Windows.Components.Gnss.TimeLine
{
	internal sealed partial class ItemPanelPositionInfo
	{
		public ItemPanelPositionInfo(double x, double y, double panelWidth, double itemWidth)
		{
			this.x = x;
			this.y = y;
			this.itemPanelWidth = panelWidth;
			this.itemWidth = itemWidth;
		}
	}
}
