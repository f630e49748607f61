/*
 * Chooses how a table cell container's cells are exposed. A container that already has cells, as
 * when writing, yields a read-only snapshot of plain TableCell records copied from it. An empty
 * one, as when reading into a fresh table, yields an InsertOnlyTableCellContainer that places
 * every added record into the container via SetCellContent.
 */
namespace Telerik.Reporting.XmlSerialization.Current
{
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using Telerik.Reporting;

	internal static class CreateTableCellContainerFactory
	{
		public static ICollection<TableCell> CreateTableCellContainer(TableCellContainer cellContainer)
		{
			if (cellContainer.Cells.Count > 0)
			{
				Collection<TableCell> result = new Collection<TableCell>();

				new SerializableTableCellContainerAdapter(result)
					.Fill(cellContainer.Cells);

				return new ReadOnlyCollection<TableCell>(result);
			}
			else
			{
				return new InsertOnlyTableCellContainer(cellContainer);
			}
		}

		private class SerializableTableCellContainerAdapter
		{
			readonly ICollection<TableCell> cells;

			public SerializableTableCellContainerAdapter(ICollection<TableCell> cells)
			{
				this.cells = cells;
			}

			public void Fill(IEnumerable<Telerik.Reporting.TableCell> cells)
			{
				foreach (var cell in cells)
				{
					this.cells.Add(new TableCell
					{
						RowIndex = cell.RowIndex,
						ColumnIndex = cell.ColumnIndex,
						RowSpan = cell.RowSpan,
						ColumnSpan = cell.ColumnSpan,
						ReportItem = cell.ReportItem
					});
				}
			}
		}
	}

	internal class InsertOnlyTableCellContainer : Collection<TableCell>
	{
		private readonly TableCellContainer cellContainer;

		public InsertOnlyTableCellContainer(TableCellContainer cellContainer)
		{
			this.cellContainer = cellContainer;
		}

		protected override void InsertItem(int index, TableCell item)
		{
			// The cell is placed in the container before it is stored here, so the table fills in
			// as the reader adds each cell.
			this.cellContainer.SetCellContent(item.RowIndex, item.ColumnIndex, item.ReportItem, item.RowSpan, item.ColumnSpan);

			base.InsertItem(index, item);
		}
	}

	/// <summary>
	/// Plain position, span and item record that the reader can create and fill property by
	/// property.
	/// </summary>
	internal class TableCell
	{
		public int RowIndex { get; set; }
		public int ColumnIndex { get; set; }
		public int RowSpan { get; set; }
		public int ColumnSpan { get; set; }
		public ReportItem ReportItem { get; set; }
	}
}
