// Stand-in for the reporting engine's name of a rendering extension (Telerik.Reporting.Interfaces.Attributes.ExtensionNameAttribute); compiled into the image rendering part, only the
// members the parts in this repository use.
using System;

namespace Telerik.Reporting.Interfaces.Attributes
{
    [AttributeUsage(AttributeTargets.Class)]
    internal sealed class ExtensionNameAttribute : Attribute
    {
        public ExtensionNameAttribute(string name)
        {
            this.Name = name;
        }

        public string Name { get; private set; }
    }
}
