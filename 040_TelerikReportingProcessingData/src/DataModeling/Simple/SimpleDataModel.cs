/*
 * A flat data model that holds a list of simple measures and accepts simple-model visitors.
 */
using System;
using System.Collections.Generic;
using Telerik.Reporting.Processing.Data.DataModeling.Interfaces;

namespace Telerik.Reporting.Processing.Data.DataModeling.Simple
{
    internal class SimpleDataModel : DataModel, ISimpleDataModel
    {
        private readonly SimpleMeasureCollection measures;
        
        /// <summary>
        /// A simple model has no expression: reading it gives an empty string and assigning to it
        /// throws NotSupportedException.
        /// </summary>
        public override string Expression
        {
            get
            {
                return string.Empty;
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        public SimpleMeasureCollection Measures
        {
            get
            {
                return this.measures;
            }
        }

        /// <summary>
        /// Exposes the same measure collection through the interface, with each element cast to
        /// ISimpleMeasure.
        /// </summary>
        IEnumerable<ISimpleMeasure> ISimpleDataModel.Measures
        {
            get
            {
                return EnumerableExtensions.Cast<ISimpleMeasure>(this.measures);
            }
        }

        public SimpleDataModel()
        {
            // The collection is created once here and, being readonly, is never replaced for the
            // model's lifetime.
            this.measures = new SimpleMeasureCollection();
        }

        /// <summary>
        /// Visitors without the simple-model interface are ignored.
        /// </summary>
        public override void Accept(IDataModelVisitor visitor)
        {
            ISimpleDataModelVisitor tdmVisitor = visitor as ISimpleDataModelVisitor;
            if (tdmVisitor != null)
            {
                tdmVisitor.Visit(this);
            }
        }
    }
}
