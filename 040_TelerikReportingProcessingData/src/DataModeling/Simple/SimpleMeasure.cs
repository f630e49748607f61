/*
 * A named measure with a data type, compared by value rather than by reference.
 */
using System;
using System.Collections.Generic;
using Telerik.Reporting.Processing.Data.DataModeling.Interfaces;

namespace Telerik.Reporting.Processing.Data.DataModeling.Simple
{
    internal class SimpleMeasure : NamedDataModelElement, ISimpleMeasure
    {
        public Type DataType { get; set; }

        public IEnumerable<ISimpleMeasure> Measures { get; set; }

        public SimpleMeasure()
        {
        }

        /// <summary>
        /// Sets Name and DataType, the two values that Equals and GetHashCode are based on.
        /// </summary>
        public SimpleMeasure(string name, Type dataType)
        {
            this.Name = name;
            this.DataType = dataType;
        }

        /// <summary>
        /// Two measures are equal when they are the same object, or when the other is a
        /// SimpleMeasure (subclasses included) with the same Name, compared ordinally, and the same
        /// DataType. The Measures property plays no part.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (object.ReferenceEquals(this, obj))
            {
                return true;
            }

            var other = obj as SimpleMeasure;
            return
                other != null &&
                other.Name == this.Name &&
                other.DataType == this.DataType;
        }

        public override int GetHashCode()
        {
            return ObjectUtils.GetHashCode(this.Name, this.DataType);
        }

        /// <summary>
        /// Visitors that do not implement ISimpleDataModelVisitor are skipped.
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
