/*
 * Keeps calculated fields in an ordered list that can also be searched by name, and defines the
 * calculated field itself. The collection overrides the insert, remove and clear hooks of
 * Collection<T> so that a name dictionary follows every change to the list. Each field holds its
 * name, data type, parsed expression and the expression text it was parsed from, all set once in
 * the constructor.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Telerik.Reporting.Processing.Data
{
	using Telerik.Reporting.Expressions;

    internal class CalculatedFieldCollection : Collection<CalculatedField>
    {
        #region internal structure

        /// <summary>
        /// Keys compare with StringComparer.CurrentCultureIgnoreCase, so "Total" and "TOTAL" find
        /// the same field.
        /// </summary>
        readonly IDictionary<string, CalculatedField> nameIndex;

        #endregion

        #region indexers

        public CalculatedField this[string name]
        {
            get
            {
                CalculatedField result;
                // An unknown name gives null instead of an exception.
                return this.nameIndex.TryGetValue(name, out result) ? result : null;
            }
        }

        #endregion

        #region constructor

        public CalculatedFieldCollection()
        {
            this.nameIndex = new Dictionary<string, CalculatedField>(StringComparer.CurrentCultureIgnoreCase);
        }

        #endregion

        #region overridden methods

        protected override void InsertItem(int index, CalculatedField item)
        {
            base.InsertItem(index, item);
            // A second field whose name differs only in case replaces the index entry, so a name
            // lookup returns the last one inserted while both stay in the list.
            this.nameIndex[item.Name] = item;
        }

        protected override void RemoveItem(int index)
        {
            // The item is read before the base removal, because after it the index points at a
            // different item or past the end.
            var toRemove = this[index];
            this.nameIndex.Remove(toRemove.Name);
            base.RemoveItem(index);
        }

        protected override void ClearItems()
        {
            this.nameIndex.Clear();
            base.ClearItems();
        }

        #endregion
    }

    internal class CalculatedField
    {
        private readonly string name;

        private readonly Type dataType;

        private readonly ExpressionNode expression;

        private readonly string originalExpression;

        public string Name
        {
            get
            {
                return this.name;
            }
        }

        public Type DataType
        {
            get
            {
                return this.dataType;
            }
        }

        public ExpressionNode Expression
        {
            get
            {
                return this.expression;
            }
        }

        public string OriginalExpression
        {
            get
            {
                return this.originalExpression;
            }
        }

        /// <summary>
        /// Takes the name, data type and expression text from the report definition and pairs them
        /// with a parsed expression supplied by the caller.
        /// </summary>
        public CalculatedField(Telerik.Reporting.CalculatedField cf, ExpressionNode expression)
            : this(cf.Name, cf.DataType, expression, cf.Expression)
        {
        }

        public CalculatedField(string name, Type dataType, ExpressionNode expression, string originalExpression)
        {
            this.name = name;
            this.originalExpression = originalExpression;
            this.dataType = dataType;
            this.expression = expression;
        }
    }
}
