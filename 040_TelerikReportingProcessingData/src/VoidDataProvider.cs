/*
 * Serves as the data provider for reports with no data source. It rejects any data source and
 * describes its schema as "(No data source)". Every query gets a result set filled from a single
 * void data object. That object reports every field name as present with a null value, and has no
 * properties and no raw data.
 */
using System;
using System.ComponentModel;

using Telerik.Reporting.Processing.Data.DataModeling.Interfaces;

namespace Telerik.Reporting.Processing.Data
{
    internal class VoidDataProvider : IDataProvider, IDisposable
    {
        object expressionContext;

        #region IDataProvider

        public void Dispose()
        {
        }

        public void Initialize(IDataSource dataSource, object expressionContext)
        {
            // Null is the only accepted data source; any real one throws.
            if (null != dataSource)
                throw new ArgumentException("VoidDataProvider accepts no data source (null)", "dataSource");

            // Stored for Execute; if Execute is called before Initialize, the result set gets a
            // null context.
            this.expressionContext = expressionContext;
        }

        public IDataModel GetSchema()
        {
            return new VoidSchema();
        }

        public ResultSet Execute(MultidimensionalQuery query)
        {
            // Whatever the query asks for, the result is filled from the one shared void object.
            return new ResultSet(query, this.expressionContext).Fill(VoidDataObject.Data);
        }

        #endregion
    }

    internal class VoidSchema : IVoidDataModel
    {
        #region IVoidDataModel Members

        public string Name
        {
            get { return "(No data source)"; }
        }

        public string Description
        {
            get { return "(No data source)"; }
        }

        public void Accept(IDataModelVisitor visitor)
        {
            // Only visitors that implement IVoidDataModelVisitor are called; any other visitor is
            // skipped without error.
            IVoidDataModelVisitor voidVisitor = visitor as IVoidDataModelVisitor;
            if (null != voidVisitor)
                voidVisitor.Visit(this);
        }

        public IDataSource DataSource
        {
            get { return null; }
        }

        public IDataModelElement Parent
        {
            get { return null; }
        }

        public string Expression
        {
            get { return null; }
        }
        #endregion
    }

    internal class VoidDataObject : DataObjectBase
    {
        /// <summary>
        /// The private constructor makes Instance the only void object; Data wraps it in one array
        /// shared by every caller.
        /// </summary>
        public static readonly VoidDataObject Instance = new VoidDataObject();

        public static readonly IDataObject[] Data = new IDataObject[] { VoidDataObject.Instance };

        private VoidDataObject()
        {
        }

        protected override bool TryGetValueOverride(string name, out object value)
        {
            // Returning true with null means any field name resolves to null instead of being
            // reported as missing.
            value = null;
            return true;
        }

        protected override PropertyDescriptorCollection GetPropertiesInternal()
        {
            return null;
        }

        public override object RawData
        {
            get { return null; }
        }
    }
}
