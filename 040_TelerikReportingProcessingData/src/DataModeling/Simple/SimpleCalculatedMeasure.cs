/*
 * A simple measure that also carries an expression. It is compared by name, data type and
 * expression text.
 */
using System;
using Telerik.Reporting.Processing.Data.DataModeling.Interfaces;

namespace Telerik.Reporting.Processing.Data.DataModeling.Simple
{
    internal class SimpleCalculatedMeasure : SimpleMeasure, ISimpleCalculatedMeasure
    {
        /// <summary>
        /// Equal only when the base comparison holds (same reference, or same Name and DataType)
        /// and the other object is also a SimpleCalculatedMeasure whose Expression matches,
        /// ignoring case under the invariant culture.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (base.Equals(obj))
            {
                var other = obj as SimpleCalculatedMeasure;
                if (other != null)
                {
                    return (string.Equals(this.Expression, other.Expression,
                        StringComparison.InvariantCultureIgnoreCase));
                }
            }

            return false;
        }

        public override int GetHashCode()
        {
            return ObjectUtils.GetHashCode(this.Name, this.DataType, this.Expression);
        }

        /// <summary>
        /// Only visitors implementing ISimpleDataModelVisitor are called back; others are skipped
        /// without error.
        /// </summary>
        public override void Accept(IDataModelVisitor visitor)
        {
            ISimpleDataModelVisitor sdmVisitor = visitor as ISimpleDataModelVisitor;
            if (sdmVisitor != null)
            {
                sdmVisitor.Visit(this);
            }
        }
    }
}
