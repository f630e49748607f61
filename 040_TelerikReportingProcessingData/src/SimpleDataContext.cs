/*
 * Resolves field names against calculated fields supplied by an optional provider, evaluating each
 * field's expression against a data item.
 */
using Telerik.Reporting.Expressions;
using System.Data.SqlTypes;

namespace Telerik.Reporting.Processing.Data
{
    /// <summary>
    /// Represents a base class that implements basic member
    /// resolution against simple data sources.
    /// </summary>
    abstract class SimpleDataContext
    {
        #region Fields
        private readonly ISimpleDataProvider provider;
        #endregion

        #region Properties
        /// <summary>
        /// Both properties return null when there is no provider, so TryGetValue then reports every
        /// name as unresolved.
        /// </summary>
        CalculatedFieldCollection CalculatedFields
        {
            get
            {
                if (null != this.provider)
                    return this.provider.CalculatedFields;

                return null;
            }
        }

        object ExpressionContext
        {
            get
            {
                if (null != this.provider)
                    return this.provider.ExpressionContext;

                return null;
            }
        }
        #endregion

        #region Constructor
        protected SimpleDataContext(ISimpleDataProvider provider)
        {
            this.provider = provider;
        }
        #endregion                

        /// <summary>
        /// Returns true only for a calculated field that has an Expression. That expression is
        /// evaluated on every call, with data as the current item and the provider's
        /// ExpressionContext, so no result is cached. A name that yields no field, or a field
        /// without an Expression, gives false with value null.
        /// </summary>
        public virtual bool TryGetValue(string fieldName, object data, out object value)
        {
            CalculatedFieldCollection calculatedFields = this.CalculatedFields;
            if (null != calculatedFields)
            {
                CalculatedField calculatedField = calculatedFields[fieldName];
                if (null != calculatedField && null != calculatedField.Expression)
                {
                    value = calculatedField.Expression.Eval(data, this.ExpressionContext);
                    return true;
                }
            }

            value = null;
            return false;
        }
    }
}
