/*
 * Builds DataContext instances that pair the session currently active in SessionManager with
 * either a persistence catalog or a perspective, plus shared application information.
 * FromDocumentContext and FromPerspective dispatch on the runtime type of the perspective to the
 * global, project or catalog-based creation methods. Every path reads ApplicationInformation,
 * which is created once on first use and then reused.
 */
namespace Alrinor.Sprout.Windows.Components
{
    using Alrinor.Sprout.Branding;
    using Alrinor.Sprout.Data;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Workspace;
    using Alrinor.Sprout.Workspace.Project;
    using Alrinor.Sprout.Workspace.Session;

    using System;

    /// <summary>
    /// Creates data contexts to be used by repository and factory methods.
    /// </summary>
    public abstract class DataContextFactory
    {
        /// <summary>
        /// Cached by the ApplicationInformation getter and never assigned anywhere else in this
        /// class.
        /// </summary>
        private static ApplicationInformation applicationInformation;

        /// <summary>
        /// Gets information about the application.
        /// </summary>
        public static ApplicationInformation ApplicationInformation
        {
            get
            {
                // Built on first access from the Product values and returned unchanged on later
                // calls.
                if (applicationInformation == null)
                {
                    applicationInformation = new ApplicationInformation(Product.Name, Product.Version, Product.CompanyName, Product.CompanyUrl);
                }

                return applicationInformation;
            }
        }

        /// <summary>
        /// Creates a data context based on the given catalog.
        /// </summary>
        /// <param name="catalog">The catalog.</param>
        /// <returns>The data context.</returns>
        public static DataContext FromCatalog(IPersistenceCatalog catalog)
        {
            // The session is read at call time, so the context is tied to whichever session is
            // active when it is created.
            return new DataContext(SessionManager.Instance.ActiveSession, catalog, ApplicationInformation);
        }

        /// <summary>
        /// Creates a data context based on the given document context.
        /// </summary>
        /// <param name="documentContext">The document context.</param>
        /// <returns>The data context.</returns>
        public static DataContext FromDocumentContext(IDocumentContext documentContext)
        {
            // Checked up front because reading Perspective on a null reference would otherwise
            // throw a NullReferenceException instead.
            if (documentContext == null)
            {
                throw new ArgumentNullException("documentContext");
            }

            return FromPerspective(documentContext.Perspective);
        }

        /// <summary>
        /// Creates a data context based on the given perspective.
        /// </summary>
        /// <param name="perspective">The perspective.</param>
        /// <returns>The data context.</returns>
        public static DataContext FromPerspective(IPerspective perspective)
        {
            // The type tests run before the null check; a null perspective fails both as-casts and
            // then reaches the ArgumentNullException below.
            var global = perspective as GlobalPerspective;
            if (global != null)
            {
                return FromGlobal(global);
            }

            // The global case is tested first, so a perspective matching both types would be
            // treated as global.
            var project = perspective as ProjectPerspective;
            if (project != null)
            {
                return FromProject(project);
            }

            if (perspective == null)
            {
                throw new ArgumentNullException("perspective");
            }

            // Any other perspective type falls back to its catalog, giving the same context that
            // FromCatalog builds.
            return FromCatalog(perspective.Catalog);
        }

        /// <summary>
        /// Creates a data context based on the given global perspective.
        /// </summary>
        /// <param name="perspective">The global perspective.</param>
        /// <returns>The data context.</returns>
        public static DataContext FromGlobal(GlobalPerspective perspective)
        {
            // Passes the global perspective object itself rather than its catalog.
            return new DataContext(SessionManager.Instance.ActiveSession, perspective, ApplicationInformation);
        }

        /// <summary>
        /// Creates a data context based on the given project perspective.
        /// </summary>
        /// <param name="project">The project perspective.</param>
        /// <returns>The data context.</returns>
        public static DataContext FromProject(ProjectPerspective project)
        {
            // Passes the project perspective object itself rather than its catalog.
            return new DataContext(SessionManager.Instance.ActiveSession, project, ApplicationInformation);
        }
    }
}
