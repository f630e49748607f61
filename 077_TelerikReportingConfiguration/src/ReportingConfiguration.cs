/*
 * Gives process-wide, lazy access to the reporting section of the application configuration,
 * loaded on first use and cached for all later calls.
 */
using System.Configuration;

namespace Telerik.Reporting.Configuration
{
    internal static class ReportingConfiguration
    {
        private const string SectionName = "Telerik.Reporting";

        static readonly object lockObj = new object();
        static ReportingConfigurationSection section;

        public static ReportingConfigurationSection Current
        {
            get
            {
                if(section == null)
                {
                    lock(lockObj)
                    {
                        // Checked again under the lock so that only one thread loads the section;
                        // when the configuration has no such section, a default-constructed one is
                        // stored so Current does not return null.
                        if( section == null )
                        {
                            section = (ReportingConfigurationSection)ConfigurationManager.GetSection(ReportingConfiguration.SectionName);
                            if(section == null)
                            {
                                section = new ReportingConfigurationSection();
                            }
                        }
                   }
                }

                return section;
            }
        }
    }
}
