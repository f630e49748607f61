/*
 * Measure with a CLR data type that can contain nested measures.
 */
using System;
using System.Collections.Generic;

namespace Telerik.Reporting.Processing.Data.DataModeling.Interfaces
{
    interface ISimpleMeasure : INamedDataModelElement
    {
        Type DataType { get; }
        IEnumerable<ISimpleMeasure> Measures { get; }
    }
}
