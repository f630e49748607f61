/*
 * Builds the measure tree of a simple data model. Fill adds one measure per calculated field of
 * the provider. ExpandMeasure gives each measure of a composite type a lazy child list,
 * MeasureExpando, which on enumeration turns each property of that type into a further measure and
 * expands it the same way. Nullable value types are unwrapped first, so whether a measure expands
 * depends on the underlying type.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Telerik.Reporting.Processing.Data.DataModeling.Simple;
using System.ComponentModel;
using Telerik.Reporting.Processing.Data.DataModeling.Interfaces;

namespace Telerik.Reporting.Processing.Data
{
    /// <summary>
    /// Provides basic schema adaptation facilities for simple data sources
    /// </summary>
    abstract class SimpleSchemaAdapter
    {
		#region Fields
		private readonly ISimpleDataProvider provider;
		#endregion
			
        #region Constructor
        protected SimpleSchemaAdapter(ISimpleDataProvider provider)
        {
			this.provider = provider;
        }
        #endregion

		#region Properties
		protected ISimpleDataProvider Provider
		{
			get { return this.provider; }
		}
		#endregion

		#region SimpleSchemaAdapter members
		/// <summary>
        /// Populates the simple data model.
        /// </summary>
        /// <param name="model">The model.</param>
        public virtual void Fill(SimpleDataModel model)
        {
            AddCalculatedMeasures(model);
        }
        #endregion

        #region Private members
        /// <summary>
        /// Calculated measures are parented to the model itself and appended in the collection's
        /// enumeration order; with no calculated fields, nothing is added.
        /// </summary>
        private void AddCalculatedMeasures(SimpleDataModel model) {
            CalculatedFieldCollection calculatedFields = this.provider.CalculatedFields;

            if (null != calculatedFields) {
                foreach (CalculatedField calculatedField in calculatedFields) {
                    model.Measures.Add(CreateCalculatedMeasure(model, calculatedField));
                }
            }
        }

        private static SimpleMeasure CreateCalculatedMeasure(IDataModelElement parent, CalculatedField field)
		{
			StringBuilder description = new StringBuilder();
			// The description is "Name (full type name)", a line break, then the expression text
			// as originally written, e.g. "Total (System.Decimal)" followed by the expression.
			description.AppendFormat("{0} ({1})", field.Name, field.DataType.FullName);
			description.AppendLine();
			description.Append(field.OriginalExpression);

			return ExpandMeasure(new SimpleCalculatedMeasure
			                     	{
			                     		Name = field.Name,
			                     		DataType = field.DataType,
			                     		Description = description.ToString(),
			                     		Parent = parent
			                     	});
		}

        /// <summary>
        /// Returns the same measure it receives and sets Measures only when the type is composite;
        /// otherwise Measures is not touched.
        /// </summary>
        protected static SimpleMeasure ExpandMeasure(SimpleMeasure sm)
        {
            Type actualType = GetActualType(sm);

            if (IsExpandable(actualType))
            {
                sm.Measures = new MeasureExpando(sm);
            }

            return sm;
        }

        private static Type GetActualType(SimpleMeasure sm)
        {
            return GetActualType(sm.DataType);
        }

        private static Type GetActualType(Type dataType)
        {
            // Only value types can be Nullable<T>: int? becomes int and DateTime? becomes
            // DateTime, while reference types pass through unchanged.
            if (dataType.IsValueType)
            {
                Type nullableType = Nullable.GetUnderlyingType(dataType);
                if (null != nullableType)
                {
                    dataType = nullableType;
                }
            }
            return dataType;
        }

        private static bool IsExpandable(Type dataType)
        {
            // Primitives, arrays, enums, string, decimal and Guid are leaves. Any other type,
            // including DateTime and every class, counts as composite and gets child measures.
            if (dataType.IsPrimitive || dataType.IsArray || dataType.IsEnum)
            {
                return false;
            }
            if (typeof(string) == dataType || typeof(decimal) == dataType || typeof(Guid) == dataType)
            {
                return false;
            }
            return true;
        }

        private class MeasureExpando : IEnumerable<ISimpleMeasure>
        {
            private readonly SimpleMeasure owner;
            public MeasureExpando(SimpleMeasure owner)
            {
                this.owner = owner;
            }

            /// <summary>
            /// Children are created by a deferred iterator, so each enumeration builds new measure
            /// objects from TypeDescriptor properties, and nested levels are built only when they
            /// themselves are enumerated.
            /// </summary>
            IEnumerable<ISimpleMeasure> GetMeasures()
            {
                Type parentType = GetActualType(this.owner.DataType);

                foreach (PropertyDescriptor pd in TypeDescriptor.GetProperties(parentType))
                {
                    Type propType = pd.PropertyType;

                    SimpleMeasure measure = new SimpleMeasure();
                    measure.Name = pd.Name;
                    
                    // Child descriptions carry only "Name (full type name)", without the
                    // expression line that calculated measures have.
                    measure.Description = string.Format("{0} ({1})",pd.Name,propType.FullName);
                    measure.DataType = propType;
                    measure.Parent = this.owner;

                    yield return ExpandMeasure(measure);
                }
            }

            #region IEnumerable<ISimpleMeasure> Members

            public IEnumerator<ISimpleMeasure> GetEnumerator()
            {
                return this.GetMeasures().GetEnumerator();
            }

            #endregion

            #region IEnumerable Members

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }

            #endregion
        }
        #endregion		
    }
}
