/*
 * Gives an object data provider one disposable object context. The context is built by reflection
 * from the requested type and a resolved connection string, and it is disposed along with the
 * provider.
 */
using System;

namespace Telerik.Reporting.Processing.Data
{
    /// <summary>
    /// Provides access to objects streamed over the specified connection string.
    /// </summary>
    internal class EntityQueryProvider : ObjectDataProviderBase<EntityDataSource>
    {
        private DataConnectionResolver connectionResolver;
        private IDisposable objectContext;

        protected override void Initialize()
        {
            base.Initialize();
            this.connectionResolver = new DataConnectionResolver(this);
        }

        /// <summary>
        /// The context is created once and cached, so later calls return the same instance whatever
        /// objectType is passed. A non-empty resolved string selects the constructor taking a
        /// connection string; otherwise the parameterless one is used. A type that is not
        /// IDisposable fails the cast. Initialize must have run first so that connectionResolver is
        /// set.
        /// </summary>
        protected override object CreateDataSource(Type objectType)
        {
            if (this.objectContext == null)
            {
                string connectionString = this.connectionResolver.GetConnectionString(this.DataSource.ConnectionString, this.DataSource.ConnectionString);
                if (!string.IsNullOrEmpty(connectionString))
                {
                    objectContext = (IDisposable)Activator.CreateInstance(objectType, connectionString);
                }
                else
                {
                    objectContext = (IDisposable)Activator.CreateInstance(objectType);
                }
            }
            return objectContext;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Nulling the field lets a later CreateDataSource build a fresh context instead of
                // returning a disposed one.
                if (this.objectContext != null)
                {
                    this.objectContext.Dispose();
                    this.objectContext = null;
                }
            }
            base.Dispose(disposing);
        }
    }
}
