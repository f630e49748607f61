// Stands in for Telerik.Windows.Controls.LayoutSerializationEventArgs of Telerik UI for WPF: the element of a docking layout being loaded, with its serialization tag.
using System;
using System.Windows;

namespace Telerik.Windows.Controls
{
    public class LayoutSerializationEventArgs : EventArgs
    {
        public LayoutSerializationEventArgs(DependencyObject affectedElement, string affectedElementSerializationTag)
        {
            this.AffectedElement = affectedElement;
            this.AffectedElementSerializationTag = affectedElementSerializationTag;
        }

        public DependencyObject AffectedElement { get; }

        public string AffectedElementSerializationTag { get; }
    }
}
