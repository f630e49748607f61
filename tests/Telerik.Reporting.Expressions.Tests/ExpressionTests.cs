/*
 * Parses and evaluates expressions under the invariant culture, covering string functions,
 * arithmetic, comparisons, aggregates over a group of rows, SQL integer types and rejected input.
 * Eval parses the text into a node, fixes its culture and evaluates it against an optional row.
 * Rows stands in as a group by handing its objects to aggregates through GetData.
 */
using System.Collections;
using System.Data.SqlTypes;
using System.Globalization;
using Telerik.Reporting.Expressions;
using Xunit;

namespace Telerik.Reporting.Expressions.Tests
{
    public class ExpressionTests
    {
        class Rows : IDataAggregate
        {
            readonly object[] rows;
            public Rows(params object[] rows) { this.rows = rows; }
            public IEnumerable GetData() { return this.rows; }
        }

        class Item
        {
            public int Quantity { get; set; }
        }

        class SqlItem
        {
            public SqlInt32 Quantity { get; set; }
        }

        class Measure
        {
            public float Weight { get; set; }
        }

        /// <summary>
        /// Setting the culture before Eval keeps number formatting and parsing independent of the
        /// machine's regional settings.
        /// </summary>
        static object Eval(string expression, object row = null)
        {
            ExpressionNode node = ExpressionParser.Parse(expression);
            node.Culture = CultureInfo.InvariantCulture;
            return node.Eval(row, new ExpressionContext());
        }

        [Fact]
        public void BuiltInFunctionsAndOperatorsEvaluate()
        {
            // Substr('Telerik', 0, 3) gives 'Tel', which is upper-cased to 'TEL'; Len("abc") is 3,
            // so the concatenation is 'TEL-3', and both single and double quotes delimit strings.
            Assert.Equal("TEL-3", Eval("=ToUpper(Substr('Telerik', 0, 3)) + '-' + Len(\"abc\")"));
            Assert.Equal(7, Eval("=1 + 2 * 3"));
            // Dividing two integers yields a double here: 5 / 2 is 2.5, not 2.
            Assert.Equal(2.5, Eval("=(4 + 1) / 2"));
            Assert.Equal("yes", Eval("=IIf(2 >= 1 And Not False, 'yes', 'no')"));
        }

        [Fact]
        public void AggregatesRunOverTheRowsOfAGroup()
        {
            var group = new Rows(new Item { Quantity = 2 }, new Item { Quantity = 5 }, new Item { Quantity = 1 });

            // The boxed result must have the exact expected type: Sum over int values gives the
            // long 8, while Max keeps the int 5.
            Assert.Equal(8L, Eval("=Sum(Quantity)", group));
            Assert.Equal(5, Eval("=Max(Quantity)", group));
            Assert.Equal(3, Eval("=Count(Quantity)", group));
        }

        [Fact]
        public void SumAndAvgAddUpSqlIntegerColumns()
        {
            var group = new Rows(new SqlItem { Quantity = 2 }, new SqlItem { Quantity = 5 }, new SqlItem { Quantity = 1 });

            Assert.Equal(new SqlInt64(8), Eval("=Sum(Quantity)", group));
            // Avg of 2, 5 and 1 is 8 / 3, which comes back truncated to SqlInt64(2).
            Assert.Equal(new SqlInt64(2), Eval("=Avg(Quantity)", group));
        }

        [Fact]
        public void AbsOfASinglePrecisionValueGivesItsMagnitude()
        {
            // Compared as an object, so the float input must come back as the double 2.5.
            Assert.Equal(2.5, Eval("=Abs(Weight)", new Measure { Weight = -2.5f }));
        }

        [Fact]
        public void UnknownNamesAndBadSyntaxAreRejected()
        {
            Assert.Throws<InvalidExpressionException>(() => Eval("=NoSuchFunction(1)"));
            Assert.Throws<InvalidExpressionException>(() => ExpressionParser.Parse("=1 +"));
        }
    }
}
