/*
 * Declares the root reporting configuration section with its child elements Cache, Extensions and
 * AssemblyReferences, each fetched through the ConfigurationElement indexer under its XML name. A
 * SessionState property of the same type as Cache and an empty subclass in a second namespace are
 * marked obsolete and name their replacements.
 */
using System.Configuration;
using System;

namespace Telerik.Reporting.Configuration
{
    public class ReportingConfigurationSection : ConfigurationSection
    {
        [ConfigurationProperty("Cache", IsRequired = false)]
        public CacheSection Cache
        {
            get { return (CacheSection)this["Cache"]; }
        }

        [ConfigurationProperty("Extensions", IsRequired = false)]
        public ExtensionsSection Extensions
        {
            get { return (ExtensionsSection)this["Extensions"]; }
        }

        [ConfigurationProperty("AssemblyReferences", IsRequired = false, IsDefaultCollection = false)]
        public AssemblyReferencesSection AssemblyReferences
        {
            get { return (AssemblyReferencesSection)this["AssemblyReferences"]; }
        }

        /// <summary>
        /// Reads its own SessionState element, separate from Cache; this code does not merge its
        /// values into Cache.
        /// </summary>
        [Obsolete("Telerik.Reporting.Configuration.SessionState section is now obsolete. Please, use Telerik.Reporting.Configuration.Cache section instead.")]
        [ConfigurationProperty("SessionState", IsRequired = false)]
        public CacheSection SessionState
        {
            get { return (CacheSection)this["SessionState"]; }
        }
    }
}

namespace Telerik.Reporting.Processing.Config
{
    /// <summary>
    /// Adds no members, so a section declared with this type behaves exactly like the base section.
    /// </summary>
    [Obsolete("Telerik.Reporting.Processing.Config.ReportingConfigurationSection class is now obsolete. Please use Telerik.Reporting.Configuration.ReportingConfigurationSection class instead")]
    public sealed class ReportingConfigurationSection : Telerik.Reporting.Configuration.ReportingConfigurationSection
    {
    }
}
