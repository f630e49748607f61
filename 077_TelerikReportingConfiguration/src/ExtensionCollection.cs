/*
 * Typed collection of extension elements keyed by their name attribute; in BasicMap mode each item
 * is read from a child element named Extension rather than from add, remove and clear tags, and
 * the string indexer looks an item up by that name.
 */
using System.Configuration;

namespace Telerik.Reporting.Configuration
{
    public sealed class ExtensionCollection : ConfigurationElementCollection<ExtensionElement>
    {
        protected override ExtensionElement CreateNewElementOverride()
        {
            return new ExtensionElement();
        }

        protected override object GetElementKeyOverride(ExtensionElement element)
        {
            return element.Name;
        }

        public override ConfigurationElementCollectionType CollectionType
        {
            get { return ConfigurationElementCollectionType.BasicMap; }
        }

        protected override string ElementName
        {
            get { return "Extension"; }
        }

        public new ExtensionElement this[string name]
        {
            get
            {
                return (ExtensionElement)BaseGet(name);
            }
        }
    }
}
