/*
 * Carries the type resolver factory used by reader and writer, and the fixed text "null" that
 * marks a null value in attributes and elements.
 */
using System.ComponentModel.Design;
using System.Xml;
using Telerik.Reporting.Xml.Obsolete;

namespace Telerik.Reporting.Xml
{
    internal class SerializationSettings
    {
        public ITypeResolver TypeResolver
        {
            get;
            set;
        }

        public string NullString
        {
            get
            {
                return "null";
            }
        }
    }
}
