// Stand-in for the reporting engine's localized description of an extension
// (Telerik.Reporting.Interfaces.Attributes.ExtensionLocalizedDescriptionAttribute); only the members the
// parts in this repository use.
using System;

namespace Telerik.Reporting.Interfaces.Attributes
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExtensionLocalizedDescriptionAttribute : Attribute
    {
        public ExtensionLocalizedDescriptionAttribute(string resourceName)
        {
            this.ResourceName = resourceName;
        }

        public string ResourceName { get; private set; }
    }
}
