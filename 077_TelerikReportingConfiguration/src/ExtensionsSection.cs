/*
 * Groups extension collections; Render is the default collection, so its Extension children sit
 * directly under this element.
 */
using System.Configuration;

namespace Telerik.Reporting.Configuration
{
    public sealed class ExtensionsSection : ConfigurationElement
    {
        [ConfigurationProperty("Render", IsDefaultCollection = true, IsRequired = false)]
        public ExtensionCollection Render
        {
            get { return (ExtensionCollection)this["Render"]; }
        }

        ExtensionCollection allExtensions;
        public ExtensionCollection All
        {
            get
            {
                // Built once on first read as a separate collection filled from Render; items
                // added to Render afterwards do not show up here.
                if (allExtensions == null)
                {
                    allExtensions = new ExtensionCollection();
                    allExtensions.AddRange(this.Render);
                }

                return allExtensions;
            }
        }
    }
}
