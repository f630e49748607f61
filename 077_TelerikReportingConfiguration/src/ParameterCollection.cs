/*
 * Typed collection of parameter elements keyed by their name attribute; in BasicMap mode each item
 * comes from a child element named Parameter rather than from add, remove and clear tags, and the
 * string indexer returns the item with that name.
 */
using System.Configuration;

namespace Telerik.Reporting.Configuration
{
    public sealed class ParameterCollection : ConfigurationElementCollection<ParameterElement>
    {
        protected override ParameterElement CreateNewElementOverride()
        {
            return new ParameterElement();
        }

        protected override object GetElementKeyOverride(ParameterElement element)
        {
            return element.Name;
        }

        public override ConfigurationElementCollectionType CollectionType
        {
            get { return ConfigurationElementCollectionType.BasicMap; }
        }

        protected override string ElementName
        {
            get { return "Parameter"; }
        }

        public new ParameterElement this[string name]
        {
            get
            {
                return (ParameterElement)BaseGet(name);
            }

        }
    }
}
