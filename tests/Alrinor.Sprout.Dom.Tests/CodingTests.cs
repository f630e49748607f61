/*
 * Checks how coding rules are applied. Cardinal attributes must fall within their range, a lookup
 * table without field tables finds nothing, and building a table from two default groups merges
 * them without touching the caller's groups.
 */
using System.Collections.Generic;
using Alrinor.Sprout.Dom.Coding;
using Xunit;

namespace Alrinor.Sprout.Dom.Tests
{
    public class CodingTests
    {
        [Fact]
        public void Coding_CardinalAttributeOutsideItsRangeIsInvalid()
        {
            var code = new Code("TREE");
            // Count is cardinal with a range of 1 to 3, and Kind is free text.
            code.Attributes.Add(new CodeAttribute("Count", CodeAttributeType.Cardinal) { ValueRegion = CodeAttributeRegion.Range, RangeFrom = 1, RangeTo = 3 });
            code.Attributes.Add(new CodeAttribute("Kind", CodeAttributeType.Text));

            var tooMany = new CodeInstance("TREE") { Attributes = new Dictionary<string, object> { { "Count", 5 }, { "Kind", "Oak" } } };
            // The value 5 lies outside 1 to 3. The value 2 is given as a long, which shows that a
            // long within the range is accepted like an int.
            var inRange = new CodeInstance("TREE") { Attributes = new Dictionary<string, object> { { "Count", 2L }, { "Kind", "Oak" } } };

            Assert.False(CodeInstance.AreAttributesValid(code, tooMany));
            Assert.True(CodeInstance.AreAttributesValid(code, inRange));
        }

        [Fact]
        public void Coding_LookupByDataSourceInATableWithoutFieldTablesFindsNothing()
        {
            var table = new CodeLookupTable();
            // The table is synchronized while it is still empty.
            table.Synchronize();

            // A failed lookup returns false and leaves the out value null.
            Assert.False(table.TryGet(new DataSource { Name = "Job" }, "TREE", CodeKind.Point, out var codeInfo));
            Assert.Null(codeInfo);
        }

        [Fact]
        public void Coding_BuildingATableLeavesTheCallersDefaultGroupAsItWas()
        {
            var first = CodeGroup.CreateDefaultCodeGroup();
            first.Codes.Add(new Code("A"));
            var second = CodeGroup.CreateDefaultCodeGroup();
            second.Codes.Add(new Code("B"));

            var builder = new CodeTableBuilder();
            // Both groups are default groups, so the builder merges them.
            builder.AddCodeGroup(first);
            builder.AddCodeGroup(second);
            var table = builder.Build();

            // The table holds one group with both codes, yet the first group still has only A. The
            // merge therefore does not add codes into the group the caller passed in.
            Assert.Equal(2, Assert.Single(table.CodeGroups).Codes.Count);
            Assert.Equal("A", Assert.Single(first.Codes).Name);
        }
    }
}
