/*
 * Builds a small table with two body rows and two columns, then checks that inserting a row group
 * next to the detail group through TableLayout adds both a body row and a sibling group. NewTable
 * wires a Region group that holds a static child and the detail group. The test refreshes the
 * layout, inserts after the detail group, and inspects the table once the layout is disposed.
 */
using System.Linq;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;
using Xunit;

namespace Telerik.Reporting.Tests
{
    public class TableLayoutTests
    {
        // A 2 x 2 table: a "Region" row group over a detail group, and two static column groups.
        private static Table NewTable(out TableGroup detail)
        {
            Table table = new Table { Name = "table1" };
            table.Body.Columns.Add(new TableBodyColumn(Unit.Inch(1)));
            table.Body.Columns.Add(new TableBodyColumn(Unit.Inch(1)));
            table.Body.Rows.Add(new TableBodyRow(Unit.Inch(0.25)));
            table.Body.Rows.Add(new TableBodyRow(Unit.Inch(0.25)));
            // Fills all four cells so that every body position has content before the layout is
            // built.
            for (int r = 0; r < 2; r++)
            {
                for (int c = 0; c < 2; c++)
                {
                    table.Body.SetCellContent(r, c, new TextBox { Name = "cell" + r + c, Value = "=Fields.Amount" });
                }
            }

            table.ColumnGroups.Add(new TableGroup { ReportItem = new TextBox { Name = "h1", Value = "A" } });
            table.ColumnGroups.Add(new TableGroup { ReportItem = new TextBox { Name = "h2", Value = "B" } });

            TableGroup region = new TableGroup { Name = "Region" };
            region.Groupings.Add(new Grouping("=Fields.Region"));
            detail = new TableGroup { Name = "Detail" };
            // Detail gets a Grouping with no expression, unlike Region, which groups by
            // Fields.Region.
            detail.Groupings.Add(new Grouping());
            // The unnamed static child is added first, so Detail is the second of Region's two
            // children, matching the two body rows.
            region.ChildGroups.Add(new TableGroup());
            region.ChildGroups.Add(detail);
            table.RowGroups.Add(region);
            return table;
        }

        [Fact]
        public void InsertingARowGroupAfterTheDetailAddsABodyRowAndAGroupInTheSameParent()
        {
            TableGroup detail;
            Table table = NewTable(out detail);
            using (TableLayout layout = new TableLayout(table))
            {
                // Refresh builds the layout's view of the table before any insert is attempted.
                layout.Refresh();

                // The call must return true; the new group is named Product and groups by
                // Fields.Product.
                Assert.True(layout.InsertAdjacentRowGroup(detail, InsertPosition.After, "Product", new[] { new Grouping("=Fields.Product") }, true));
            }

            Assert.Equal(3, table.Body.Rows.Count);
            TableGroup region = table.RowGroups.Single();
            // Region now holds its static child, then Detail, then Product at index 2.
            Assert.Equal(3, region.ChildGroups.Count);
            Assert.Equal("Product", region.ChildGroups[2].Name);
            Assert.Same(region, region.ChildGroups[2].Parent);
        }
    }
}
