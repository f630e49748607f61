/*
 * Object-based provider that resolves its enumerable data and property list; ObjectSchemaAdapter
 * builds measures from these properties.
 */
using System.Collections;
using System.ComponentModel;

namespace Telerik.Reporting.Processing.Data
{
    interface IObjectDataProvider : ISimpleDataProvider
    {
        IEnumerable ResolveDataSource();
        PropertyDescriptorCollection ResolveDataSourceProperties();
    }
}
