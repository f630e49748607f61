/*
 * Holds a name and value string pair. Both can be read and written freely, with no checks on
 * either.
 */
using System.Diagnostics.CodeAnalysis;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Persistence;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Workspace.Session;
using NLog;
using Strings = Alrinor.Sprout.Windows.Components.Data.Properties.Strings;

namespace Alrinor.Sprout.Windows.Components.Data
{
    public class Detail
    {
        private string nameField;
        private string valueField;

        /// <summary>
        /// Leaves Name and Value null until they are assigned through the properties.
        /// </summary>
        public Detail()
        {
        }

        /// <summary>
        /// Stores both arguments exactly as given, null included, through the property setters.
        /// </summary>
        public Detail(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name
        {
            get
            {
                return this.nameField;
            }

            set
            {
                this.nameField = value;
            }
        }

        public string Value
        {
            get
            {
                return this.valueField;
            }

            set
            {
                this.valueField = value;
            }
        }
    }
}
