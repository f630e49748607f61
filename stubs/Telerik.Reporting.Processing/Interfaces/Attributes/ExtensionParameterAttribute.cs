// Stand-in for the reporting engine's declared parameter of an extension (Telerik.Reporting.Interfaces.Attributes.ExtensionParameterAttribute); plain form, only the members the paging and
// rendering parts in this repository use.
using System;

namespace Telerik.Reporting.Interfaces.Attributes
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class ExtensionParameterAttribute : Attribute
    {
        public ExtensionParameterAttribute(string name, Type type, object defaultValue)
        {
            this.Name = name;
            this.Type = type;
            this.DefaultValue = defaultValue;
        }

        public string Name { get; private set; }

        public Type Type { get; private set; }

        public object DefaultValue { get; private set; }
    }
}
