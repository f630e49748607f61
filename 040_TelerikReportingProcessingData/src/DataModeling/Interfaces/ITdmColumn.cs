/*
 * Named tabular column that reports its CLR data type.
 */
using System;

namespace Telerik.Reporting.Processing.Data.DataModeling.Interfaces
{
    interface ITdmColumn : INamedDataModelElement
    {
        Type DataType { get; }
    }
}
