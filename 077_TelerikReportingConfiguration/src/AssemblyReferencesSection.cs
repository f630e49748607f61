/*
 * Holds the configured assembly references keyed by their name attribute; with the default
 * collection type, entries come from add, remove and clear tags, and Remove(string) deletes by
 * that same name.
 */
using System.Configuration;

namespace Telerik.Reporting.Configuration
{
    [ConfigurationCollection(typeof(AssemblyNameElement))]
    public sealed class AssemblyReferencesSection : ConfigurationElementCollection<AssemblyNameElement>
    {
        protected override AssemblyNameElement CreateNewElementOverride()
        {
            return new AssemblyNameElement();
        }

        protected override object GetElementKeyOverride(AssemblyNameElement element)
        {
            return element.Name;
        }

        public void Remove(string name)
        {
            base.BaseRemove(name);
        }
    }
}
