/*
 * A simple data context that also carries the property descriptors describing the fields of cube
 * data rows.
 */
namespace Telerik.Reporting.Processing.Data
{
    using System.ComponentModel;

    class CubeDataContext : SimpleDataContext
    {
        public PropertyDescriptorCollection Properties { get; private set; }

        public CubeDataContext(ISimpleDataProvider provider, PropertyDescriptorCollection properties)
            : base(provider)
        {
            this.Properties = properties;
        }
    }
}
