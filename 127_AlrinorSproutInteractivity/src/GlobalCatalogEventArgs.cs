/*
 * Event arguments for a global catalog, carrying a required catalog id and a settable Reload flag
 * on top of the persistence catalog arguments. The copy constructor passes the source to the base
 * class and then copies both values, so a derived event can be rebuilt from an existing one.
 */
using System;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Interactivity
{
    public class GlobalCatalogEventArgs : PersistenceCatalogEventArgs
    {
        protected GlobalCatalogEventArgs(String globalCatalogId)
        {
            // An empty id is rejected as well as null, and both cases raise ArgumentNullException.
            if (String.IsNullOrEmpty(value: globalCatalogId))
            {
                throw new ArgumentNullException(paramName: "globalCatalogId");
            }
            this.GlobalCatalogId = globalCatalogId;
        }

        protected GlobalCatalogEventArgs(GlobalCatalogEventArgs globalCatalogEventArgs): base(globalCatalogEventArgs)
        {
            if (globalCatalogEventArgs == null)
            {
                throw new ArgumentNullException(paramName: "globalCatalogEventArgs");
            }
            // The id setter is private, so after construction the id can only come from a
            // constructor.
            this.GlobalCatalogId = globalCatalogEventArgs.GlobalCatalogId;
            // Reload is copied as it stands, so a flag set on the source carries over to the copy.
            this.Reload = globalCatalogEventArgs.Reload;
        }

        public Boolean Reload
        {
            get
            {
                return this.m_reload;
            }
            set
            {
                this.m_reload = value;
            }
        }

        public String GlobalCatalogId
        {
            get
            {
                return this.m_globalCatalogId;
            }
            private set
            {
                this.m_globalCatalogId = value;
            }
        }

        private Boolean m_reload;
        private String m_globalCatalogId;
    }
}
