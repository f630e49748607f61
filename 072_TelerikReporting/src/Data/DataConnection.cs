/*
 * Base for named data connection components. When no explicit name is set, Name falls back to the
 * component's site name.
 */
using System.ComponentModel;

namespace Telerik.Reporting.Data
{       
    /// <summary>
    /// An abstract class that represents a named data connection component.
    /// </summary>
    [ToolboxItemFilter("EUD.Telerik.Reporting.6.2.13.109", ToolboxItemFilterType.Require)]
    abstract class DataConnection : Component, IDataConnection
    {
        private string name;
        [Browsable(false)]
        [DefaultValue("")]
        public string Name
        {
            // A non-empty explicit name wins; otherwise the designer site's name is used, or an
            // empty string when the component has no site.
            get
            {
                if (!string.IsNullOrEmpty(name))
                {
                    return name;
                }

                if (Site != null)
                {
                    return Site.Name;
                }

                return string.Empty;
            }

            set
            {
                this.name = value;
            }
        }

        protected DataConnection()
        {
        }
    }
}
