using Alrinor.Sprout.Windows.Components.ViewModels;

namespace Alrinor.Sprout.Windows.Components.Gnss.TimeLine
{
	/// <summary>
	///  Holds information and Position of the timeline ItemPanel within the ItemPanelViewport
	/// </summary>
	internal sealed partial class ItemPanelPositionInfo
	{
		/// <summary>
		/// The witdh of one item
		/// </summary>
		private readonly double itemWidth;

		/// <summary>
		/// The width of the ItemPanel
		/// </summary>
		private readonly double itemPanelWidth;

		/// <summary>
		/// The x position of the ItemPanel
		/// </summary>
		private double x;

		/// <summary>
		/// The y position of the ItemPanel
		/// </summary>
		private double y;

		/// <summary>
		/// The width of one item in the item panel
		/// </summary>
		public double ItemWidth
		{
			// Fixed at construction; only the panel position changes afterwards.
			get { return this.itemWidth; }
		}

		/// <summary>
		/// The width of the item panel itself
		/// </summary>
		public double PanelWidth
		{
			get { return this.itemPanelWidth; }
		}

		/// <summary>
		/// The x poition of item panel within the ItemPanelViewPart.
		/// </summary>
		public double X
		{
			// X and Y are mutable so the panel can be moved within the viewport while its widths
			// stay constant.
			get { return this.x; }
			set { this.x = value; }
		}

		/// <summary>
		///  The y poition of item panel within the ItemPanelViewPart.
		/// </summary>
		public double Y
		{
			get { return this.y; }
			set { this.y = value; }
		}
	}
}
