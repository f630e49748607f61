/*
 * A named relation between two tables of a tabular model, described by a parent end and a child
 * end, that tabular-model visitors can visit.
 */
using Telerik.Reporting.Processing.Data.DataModeling.Interfaces;

namespace Telerik.Reporting.Processing.Data.DataModeling.Tabular
{
    class TdmRelation: NamedDataModelElement, ITdmRelation
    {
        private TdmRelationEnd parentEnd;
        private TdmRelationEnd childEnd;

        public TdmRelationEnd ParentEnd
        {
            get
            {
                return this.parentEnd;
            }
            set
            {
                this.parentEnd = value;
            }
        }

        public TdmRelationEnd ChildEnd
        {
            get
            {
                return this.childEnd;
            }

            set
            {
                this.childEnd = value;
            }
        }

        /// <summary>
        /// The interface exposes both ends read-only and returns the same objects held in the
        /// fields; they can be replaced only through the public properties of this class.
        /// </summary>
        ITdmRelationEnd ITdmRelation.ChildEnd
        {
            get
            {
                return this.childEnd;
            }
        }

        ITdmRelationEnd ITdmRelation.ParentEnd
        {
            get
            {
                return this.parentEnd;
            }
        }

        /// <summary>
        /// Only visitors implementing ITabularDataModelVisitor receive this relation.
        /// </summary>
        public override void Accept(IDataModelVisitor visitor)
        {
            ITabularDataModelVisitor tdmVisitor = visitor as ITabularDataModelVisitor;
            if (tdmVisitor != null)
            {
                tdmVisitor.Visit(this);
            }
        }

        public TdmRelation()
        {
        }
    }
}
