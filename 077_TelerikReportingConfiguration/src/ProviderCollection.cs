/*
 * Typed collection of provider elements keyed by name; with the BasicMap type each one is read
 * from a child element named Provider rather than from add, remove and clear tags.
 */
using System.Configuration;

namespace Telerik.Reporting.Configuration
{
    public sealed class ProviderCollection : ConfigurationElementCollection<ProviderElement>
    {
        protected override ProviderElement CreateNewElementOverride()
        {
            return new ProviderElement();
        }

        protected override object GetElementKeyOverride(ProviderElement element)
        {
            return element.Name;
        }

        protected override string ElementName
        {
            get { return "Provider"; }
        }
        public override ConfigurationElementCollectionType CollectionType
        {
            get { return ConfigurationElementCollectionType.BasicMap; }
        }
    }
}
