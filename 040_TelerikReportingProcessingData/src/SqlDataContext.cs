/*
 * A simple data context for SQL rows that also carries their property descriptors and a field-name
 * array, which the SQL reader fills with upper-cased names.
 */
namespace Telerik.Reporting.Processing.Data
{
    using System.ComponentModel;

    class SqlDataContext : SimpleDataContext
    {
        public readonly PropertyDescriptorCollection Properties;
        public readonly string[] Names;

        public SqlDataContext(ISqlDataProvider provider, string[] names, PropertyDescriptorCollection properties)
            : base(provider)
        {
            this.Names = names;
            this.Properties = properties;
        }
    }
}
