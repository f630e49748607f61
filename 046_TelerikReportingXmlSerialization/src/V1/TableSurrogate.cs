/*
 * Converts tables between the current and V1 cell layouts. Serializing first lets the base create
 * the V1 wrapper, then turns each current TableCell in the body and corner into an item wrapper
 * that carries the cell's indexes and spans. Deserializing first unwraps the table, then rebuilds
 * TableCell objects from the V1 items by reading the placement stored on each item.
 */
namespace Telerik.Reporting.XmlSerialization.V1
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;

    using Telerik.Reporting.XmlSerialization.Current;

    internal class TableSurrogate<T> : ObjectSurrogate<Current.TableSerializable<T>, V1.TableSerializable<T>>
        where T : Table, new()
    {
        protected override TableSerializable<T> GetObjectToSerialize(Current.TableSerializable<T> o)
        {
            // The base call must come first, because the Body and Corner wrappers it exposes are
            // what the cells are copied into.
            var surrogate = base.GetObjectToSerialize(o);
            new V1TableCellsAdapter(surrogate.Body.Cells).Fill(o.Body.Cells);
            new V1TableCellsAdapter(surrogate.Corner.Cells).Fill(o.Corner.Cells);
            return surrogate;
        }

        protected override Current.TableSerializable<T> GetDeserializedObject(TableSerializable<T> tableSerializable)
        {
            var table = base.GetDeserializedObject(tableSerializable);
            new CurrentTableCellsAdapter(table.Body.Cells).Fill(tableSerializable.Body.Cells);
            new CurrentTableCellsAdapter(table.Corner.Cells).Fill(tableSerializable.Corner.Cells);
            return table;
        }

        class CurrentTableCellsAdapter
        {
            readonly ICollection<TableCell> cells;

            public CurrentTableCellsAdapter(ICollection<TableCell> cells)
            {
                this.cells = cells;
            }

            public void Fill(Collection<object> v1Cells)
            {
                // Each element must be a ReportItem, or the foreach cast throws. Placement that
                // was never set reads as the defaults, index 0 and span 1.
                foreach (ReportItem item in v1Cells)
                {
                    CellPropertiesAdapter cell = new CellPropertiesAdapter(item);
                    this.cells.Add(new TableCell()
                        {
                            ColumnIndex = cell.ColumnIndex,
                            ColumnSpan = cell.ColumnSpan,
                            RowIndex = cell.RowIndex,
                            RowSpan = cell.RowSpan,
                            ReportItem = item
                        });
                }
            }
        }

        class V1TableCellsAdapter
        {
            readonly Collection<object> cells;

            public V1TableCellsAdapter(Collection<object> cells)
            {
                this.cells = cells;
            }

            public Collection<object> Fill(ICollection<Current.TableCell> cells)
            {
                foreach (var cell in cells)
                {
                    // The factory result must implement ITableCell. The placement is copied onto
                    // it before it is added, so every added wrapper already carries its cell
                    // position.
                    var adapter = (ITableCell)ReportItemSerializableFactory.CreateItem(cell.ReportItem);
                    adapter.RowIndex = cell.RowIndex;
                    adapter.ColumnIndex = cell.ColumnIndex;
                    adapter.RowSpan = cell.RowSpan;
                    adapter.ColumnSpan = cell.ColumnSpan;
                    this.cells.Add(adapter);
                }

                return this.cells;
            }
        }
    }
}
