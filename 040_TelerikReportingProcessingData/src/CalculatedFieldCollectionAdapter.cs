/*
 * Turns a sequence of report calculated-field definitions into processing calculated fields. Each
 * non-empty expression is parsed, checked, and added to the given collection. A definition with a
 * null or empty expression is skipped, and a null sequence adds nothing.
 */
using System.Collections.Generic;
using Telerik.Reporting.Expressions;
using Telerik.Reporting.Processing.Expressions;

namespace Telerik.Reporting.Processing.Data
{
    internal class CalculatedFieldCollectionAdapter
    {
        readonly IEnumerable<Telerik.Reporting.CalculatedField> calculatedFields;
        readonly CalculatedFieldExpressionValidator validator = new CalculatedFieldExpressionValidator();

        public CalculatedFieldCollectionAdapter(IEnumerable<Telerik.Reporting.CalculatedField> calculatedFields)
        {
            this.calculatedFields = calculatedFields;
        }

        public void Fill(CalculatedFieldCollection collection)
        {
            if (calculatedFields != null)
            {
                foreach (var calculatedField in this.calculatedFields)
                {
                    if (!string.IsNullOrEmpty(calculatedField.Expression))
                    {
                        // Parsing sits outside the try block, so parse errors reach the caller of
                        // Fill.
                        ExpressionNode expr = ReportingExpressionParser.Parse(calculatedField.Expression);
                        try
                        {
                            // If validation throws, the field is still added, but with a null
                            // expression, and the remaining fields are still processed.
                            this.validator.Validate(expr);
                        }
                        catch
                        {
                            expr = null;
                        }
                        collection.Add(new CalculatedField(calculatedField, expr));
                    }
                }
            }
        }
    }
}
