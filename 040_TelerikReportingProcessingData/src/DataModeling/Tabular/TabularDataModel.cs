/*
 * Root of a tabular data model that holds a namespace collection, created empty in the constructor
 * and never replaced. The interface view casts items lazily. Accept calls back only visitors that
 * handle tabular models.
 */
using System.Collections.Generic;
using System.Linq;
using Telerik.Reporting.Processing.Data.DataModeling.Interfaces;

namespace Telerik.Reporting.Processing.Data.DataModeling.Tabular
{
    class TabularDataModel : DataModel, ITabularDataModel
    {
        private readonly TdmNamespaceCollection namespaces;

        public TdmNamespaceCollection Namespaces
        {
            get { return this.namespaces; }
        }

        #region ITabularDataModel members

        /// <summary>
        /// The cast is deferred, so each enumeration reflects the live collection at that moment.
        /// </summary>
        IEnumerable<ITdmNamespace> ITabularDataModel.Namespaces
        {
            get { return this.namespaces.Cast<ITdmNamespace>(); }
        }

        #endregion

        public TabularDataModel()
        {
            this.namespaces = new TdmNamespaceCollection();
        }

        /// <summary>
        /// Only this node is visited; walking the namespaces and tables is left to the visitor.
        /// </summary>
        public override void Accept(IDataModelVisitor visitor)
        {
            var modelVisitor = visitor as ITabularDataModelVisitor;
            if (modelVisitor != null)
            {
                modelVisitor.Visit(this);
            }
        }
    }
}
