using Telerik.Reporting.ExcelRendering.LayoutEngine;
using Telerik.Reporting.Processing;
using Telerik.Reporting.Drawing;

namespace Telerik.Reporting.ExcelRendering
{
	/// <summary>
	/// Table whose cells are laid out as they stand, without the gap filling and joining done for
	/// other containers.
	/// </summary>
	internal class Table : RenderingItemContainer
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="Table"/> class.
		/// </summary>
		public Table(Telerik.Reporting.Processing.ProcessingElement processingElement)
			: base(processingElement)
		{
			this.processingTable = (Telerik.Reporting.Processing.Table)this.LayoutElement;
		}

		private Telerik.Reporting.Processing.Table processingTable;

		/// <summary>
		/// Gets a value indicating whether the items collection should be adjusted to make the 
		/// collection a "Rubic table". The corrective actions include filling gaps with <see cref="DataArea"/> objects
		/// and joining overlapping areas.
		/// </summary>
		public override bool ShouldAdjustItems
		{
			// False keeps the items as they are; no DataArea fillers are added and no overlaps are
			// joined.
			get { return false; }
		}
	}
}
