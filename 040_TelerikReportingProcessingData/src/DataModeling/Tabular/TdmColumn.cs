/*
 * Tabular model column that carries its CLR data type, null until assigned. Accept dispatches only
 * to tabular visitors and does nothing for any other visitor kind.
 */
using System;
using Telerik.Reporting.Processing.Data.DataModeling.Interfaces;

namespace Telerik.Reporting.Processing.Data.DataModeling.Tabular
{
    class TdmColumn : NamedDataModelElement, ITdmColumn
    {
        #region ITdmColumn members

        public Type DataType
        {
            get;
            set;
        }

        #endregion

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
