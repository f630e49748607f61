/*
 * Evaluates reporting expressions that read row fields, report parameters and aggregates,
 * including text with expressions embedded in braces, and checks that misused aggregates and
 * fields are rejected while parsing. ContextWithParameter stores one parameter object in a
 * ValueObject, registered under the name Parameters in a fresh context. Rows supplies the group
 * that aggregates run over.
 */
using System.Collections;
using Telerik.Reporting.Expressions;
using Telerik.Reporting.Processing.Expressions;
using Xunit;

namespace Telerik.Reporting.Processing.Expressions.Tests
{
    public class ProcessingExpressionTests
    {
        class Rows : IDataAggregate
        {
            readonly object[] rows;
            public Rows(params object[] rows) { this.rows = rows; }
            public IEnumerable GetData() { return this.rows; }
        }

        class Line
        {
            public string Product { get; set; }
            public decimal Amount { get; set; }
        }

        class Parameter
        {
            public object Value { get; set; }
        }

        /// <summary>
        /// The value is wrapped in an object with a Value property, the shape that an expression
        /// reaches through Parameters.Name.Value.
        /// </summary>
        static ExpressionContext ContextWithParameter(string name, object value)
        {
            var parameters = new ValueObject();
            parameters.SetValue(name, new Parameter { Value = value });
            var context = new ExpressionContext();
            context.SetValue("Parameters", parameters);
            return context;
        }

        [Fact]
        public void FieldsParametersAndEmbeddedAggregatesEvaluate()
        {
            var context = ContextWithParameter("Currency", "EUR");
            var group = new Rows(new Line { Product = "a", Amount = 1.5m }, new Line { Product = "b", Amount = 2m });

            ExpressionNode text = EmbeddedExpressionsParser.Parse("Total {Sum(Fields.Amount)} {Parameters.Currency}");
            // Sum over 1.5 and 2 gives 3.5, which is written into the surrounding literal text.
            Assert.Equal("Total 3.5 EUR", text.Eval(group, context));

            ExpressionNode field = EmbeddedExpressionsParser.Parse("=Fields.Product + '-' + Parameters.Currency.Value");
            // Evaluated against a single row rather than a group, so Product 'b' joined with the
            // parameter value gives 'b-EUR'.
            Assert.Equal("b-EUR", field.Eval(new Line { Product = "b" }, context));
        }

        // Escaped braces in the text stay literal next to an embedded expression.
        [Fact]
        public void EscapedBracesBesideEmbeddedExpressionsStayLiteral()
        {
            ExpressionNode text = EmbeddedExpressionsParser.Parse("{{Product}} {Fields.Product}");

            // Each pair of doubled braces becomes one literal brace, while the single-braced part
            // is evaluated to 'b'.
            Assert.Equal("{Product} b", text.Eval(new Line { Product = "b" }, new ExpressionContext()));
        }

        [Fact]
        public void NestedAggregatesAndBareFieldsAreRejected()
        {
            // An aggregate nested inside another aggregate fails while parsing, before any
            // evaluation happens.
            Assert.Throws<InvalidExpressionException>(() => ReportingExpressionParser.Parse("=Sum(Max(Fields.Amount))"));
            Assert.Throws<InvalidExpressionException>(() => ReportingExpressionParser.Parse("=Fields"));
        }
    }
}
