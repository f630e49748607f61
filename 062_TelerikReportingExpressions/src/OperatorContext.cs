/*
 * Holds the current row, a format provider and an expression context, fixed at construction, for
 * operators to read while they evaluate.
 */
using System;

namespace Telerik.Reporting.Expressions
{
	/// <summary>
	/// It is immutable, and the constructor accepts nulls without checking.
	/// </summary>
	internal sealed class OperatorContext
	{
		readonly object row;
		readonly IFormatProvider formatProvider;
		readonly object expressionContext;

		public OperatorContext( object row, IFormatProvider formatProvider, object expressionContext )
		{
			this.row = row;
			this.formatProvider = formatProvider;
			this.expressionContext = expressionContext;
		}

		public IFormatProvider FormatProvider
		{
			get { return this.formatProvider; }
		}

		public object Row
		{
			get { return this.row; }
		}

		public object ExpressionContext
		{
			get { return this.expressionContext; }
		}
	}
}
