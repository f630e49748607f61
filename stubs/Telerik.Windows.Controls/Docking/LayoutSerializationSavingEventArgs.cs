// Stands in for Telerik.Windows.Controls.LayoutSerializationSavingEventArgs of Telerik UI for WPF: an element about to be written to a docking layout; Cancel leaves it out.
using System.Collections.Generic;
using System.Windows;

namespace Telerik.Windows.Controls
{
    public class LayoutSerializationSavingEventArgs : LayoutSerializationEventArgs
    {
        public LayoutSerializationSavingEventArgs(DependencyObject affectedElement, string affectedElementSerializationTag, Dictionary<string, string> elementProperties)
            : base(affectedElement, affectedElementSerializationTag)
        {
            this.ElementProperties = elementProperties;
        }

        public Dictionary<string, string> ElementProperties { get; }

        public bool Cancel { get; set; }
    }
}
