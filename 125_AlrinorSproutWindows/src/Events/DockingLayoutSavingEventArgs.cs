/*
 * Describes one docking-layout element that is about to be serialized: the element itself, its
 * serialization tag and a string-to-string property map. Deriving from CancelEventArgs gives
 * handlers a Cancel flag that the code raising the event can check.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;

namespace Alrinor.Sprout.Windows.Events
{
    public class DockingLayoutSavingEventArgs : CancelEventArgs
    {
        private readonly Dictionary<string, string> _affectedElementProperties;
        private readonly string _affectedElementSerializationTag;
        private readonly DependencyObject _affectedElement;

        public DockingLayoutSavingEventArgs(DependencyObject affectedElement, string affectedElementSerializationTag, Dictionary<string, string> elementProperties)
        {
            this._affectedElement = affectedElement;
            this._affectedElementSerializationTag = affectedElementSerializationTag;
            // The dictionary reference is stored as given rather than copied, so any change a
            // handler makes through ElementProperties is visible to whoever passed the map in.
            this._affectedElementProperties = elementProperties;
        }

        public Dictionary<string, string> ElementProperties
        {
            get { return this._affectedElementProperties; }
        }

        public string AffectedElementSerializationTag
        {
            get { return this._affectedElementSerializationTag; }
        }

        public DependencyObject AffectedElement { get { return this._affectedElement; } }
    }
}
