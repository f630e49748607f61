/*
 * Reads named values from wrapped data objects and lists properties, optionally including
 * calculated fields.
 */
using System.ComponentModel;

namespace Telerik.Reporting.Processing.Data
{
    interface IObjectDataDescriptor
    {
        bool TryGetValue(ObjectDataEnumerable.DataObject data, string name, out object value);
        PropertyDescriptorCollection GetProperties(object data, bool includeCalculatedFields);
    }
}
