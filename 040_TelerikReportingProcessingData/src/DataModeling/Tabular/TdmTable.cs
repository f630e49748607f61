/*
 * A named table of a tabular model that holds its columns, relations and primary keys, each in a
 * collection created with the table. The public properties give the concrete collections used to
 * build the table. The ITdmTable members return these same instances as read-only sequences.
 */
using Telerik.Reporting.Processing.Data.DataModeling.Interfaces;

namespace Telerik.Reporting.Processing.Data.DataModeling.Tabular
{
    internal class TdmTable : NamedDataModelElement, ITdmTable
    {
        private readonly TdmColumnCollection columns;
        private readonly TdmRelationCollection relations;
        private readonly TdmPrimaryKeyCollection primaryKeys;

        public TdmColumnCollection Columns
        {
            get
            {
                return this.columns;
            }
        }

        public TdmRelationCollection Relations
        {
            get
            {
                return this.relations;
            }
        }

        public TdmPrimaryKeyCollection PrimaryKeys
        {
            get
            {
                return this.primaryKeys;
            }
        }

        /// <summary>
        /// Returns the same collection object as Columns, so items added through the public
        /// property appear here too.
        /// </summary>
        System.Collections.Generic.IEnumerable<ITdmColumn> ITdmTable.Columns
        {
            get
            {
                return this.columns;
            }
        }

        System.Collections.Generic.IEnumerable<ITdmRelation> ITdmTable.Relations
        {
            get
            {
                return this.relations;
            }
        }

        System.Collections.Generic.IEnumerable<ITdmPrimaryKey> ITdmTable.PrimaryKeys
        {
            get
            {
                return this.primaryKeys;
            }
        }

        /// <summary>
        /// The three collections are readonly and created here, so they are never null and never
        /// swapped for other instances.
        /// </summary>
        public TdmTable()
        {
            this.columns = new TdmColumnCollection();
            this.relations = new TdmRelationCollection();
            this.primaryKeys = new TdmPrimaryKeyCollection();
        }

        /// <summary>
        /// Visitors without the tabular interface are ignored.
        /// </summary>
        public override void Accept(IDataModelVisitor visitor)
        {
            ITabularDataModelVisitor tydv = visitor as ITabularDataModelVisitor;
            if (tydv != null)
            {
                tydv.Visit(this);
            }
        }
    }
}
