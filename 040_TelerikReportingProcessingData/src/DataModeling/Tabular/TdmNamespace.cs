/*
 * Named group of tables in a tabular model. Its table collection is created in the constructor and
 * exposed both directly and, through a deferred cast, as ITdmTable items. Accept reaches only
 * tabular visitors.
 */
using System.Collections.Generic;
using System.Linq;
using Telerik.Reporting.Processing.Data.DataModeling.Interfaces;

namespace Telerik.Reporting.Processing.Data.DataModeling.Tabular
{
    class TdmNamespace : NamedDataModelElement, ITdmNamespace
    {
        private readonly TdmTableCollection tables;

        public TdmTableCollection Tables
        {
            get { return this.tables; }
        }

        #region ITdmNamespace members

        IEnumerable<ITdmTable> ITdmNamespace.Tables
        {
            get { return this.tables.Cast<ITdmTable>(); }
        }

        #endregion

        public TdmNamespace()
        {
            this.tables = new TdmTableCollection();
        }

        /// <summary>
        /// Visits only this namespace; reaching the tables is left to the visitor.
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
