/*
 * Base for data model nodes: each element can hold its own data source and a parent link, and each
 * concrete subclass supplies Accept for visitor traversal.
 */
using Telerik.Reporting.Processing.Data.DataModeling.Interfaces;
using Telerik.Reporting.Processing.Data;

namespace Telerik.Reporting.Processing.Data.DataModeling
{
    abstract class DataModelElement : IDataModelElement
    {
        #region Fields
        private IDataSource dataSource;  
        #endregion

        #region Constructor
        protected DataModelElement()
        {
        }
        #endregion                 

        #region IDataModelElement Members
        public abstract void Accept(IDataModelVisitor visitor);
        
        public IDataModelElement Parent { get; set; }

        /// <summary>
        /// The element's own source wins; otherwise the getter walks up the parent chain, so a
        /// source set on a root reaches all its descendants, and a chain with none yields null.
        /// </summary>
        public IDataSource DataSource
        {
            get
            {
                if (null != this.dataSource)
                    return this.dataSource;
                else if (null != this.Parent)
                    return this.Parent.DataSource;
                else
                    return null;
            }
            set { this.dataSource = value; }
        }

        public virtual string Description { get; set; } 
        #endregion
    }
}
