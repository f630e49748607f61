/*
 * Supplies object data from an OpenAccessDataSource by creating the context object that instance
 * data methods are called on. The context is built once: with a resolved connection string, plus a
 * Provider key when one is missing, or through the parameterless constructor when no connection
 * string resolves. It is kept for later calls. When the source is sited, a database object is also
 * fetched by reflection. Dispose releases both objects.
 */
using System;
using System.Diagnostics;
using System.Reflection;

using System.Data;
using System.Data.Common;


namespace Telerik.Reporting.Processing.Data
{
    class OpenAccessQueryProvider : ObjectDataProviderBase<OpenAccessDataSource>
    {
        DataConnectionResolver connectionResolver;

        IDisposable objectContext;
        IDisposable queryDatabase;

        protected override void Initialize()
        {
            base.Initialize();

            // The resolver is created in the initialization hook because DataSource is set only
            // just before that hook runs.
            this.connectionResolver = new DataConnectionResolver(this);
        }

        protected override object CreateDataSource(Type objectType)
        {
            // The context is created on the first call and returned on every later call, so all
            // instance data methods of this provider share one context.
            if (this.objectContext == null)
            {
                string cs = this.connectionResolver.GetConnectionString(this.DataSource.ConnectionString, this.DataSource.ConnectionString);
                if (!string.IsNullOrEmpty(cs))
                {
                    string provider = this.connectionResolver.GetProviderName(this.DataSource.ConnectionString, this.DataSource.ProviderName);
                    if (!string.IsNullOrEmpty(provider))
                    {
                        // Parsing the string with DbConnectionStringBuilder lets the Provider key
                        // be checked and added without duplicating one already present. The
                        // rebuilt string is what the type's string constructor receives.
                        var builder = new System.Data.Common.DbConnectionStringBuilder();
                        builder.ConnectionString = cs;

                        if (!builder.ContainsKey("Provider"))
                        {
                            builder["Provider"] = provider; // Note: OpenAccess connection base requires Provider
                        }

                        cs = builder.ConnectionString;
                    }

                    this.objectContext = (IDisposable)Activator.CreateInstance(objectType, new object[] { cs });
                }
                else
                {
                    // An empty resolved connection string falls back to the type's parameterless
                    // constructor.
                    this.objectContext = (IDisposable)Activator.CreateInstance(objectType);
                }

                if (this.DataSource.Site != null)
                {
                    this.queryDatabase = OpenAccessQueryProvider.GetQueryDatabase(this.objectContext);
                }
            }
            return this.objectContext;
        }

        protected override void Dispose(bool disposing)
        {
            // The context is disposed before the database object, and both fields are set to null,
            // so a second Dispose call does nothing more.
            if (disposing)
            {
                if (this.objectContext != null)
                {
                    this.objectContext.Dispose();
                    this.objectContext = null;
                }

                if (this.queryDatabase != null)
                {
                    this.queryDatabase.Dispose();
                    this.queryDatabase = null;
                }
            }

            base.Dispose(disposing);
        }

        static IDisposable GetQueryDatabase(object objectContext)
        {
            // If the GetScope method, its result, the Database property or an IDisposable value is
            // missing, the method returns null. Any exception also gives null and is only written
            // to trace output.
            try
            {
                Type t = objectContext.GetType();

                MethodInfo mi = t.GetMethod("GetScope", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy);
                if (null == mi)
                {
                    return null;
                }

                object scopeObject = mi.Invoke(objectContext, null);
                if (scopeObject == null)
                {
                    return null;
                }

                t = scopeObject.GetType();

                PropertyInfo pi = t.GetProperty("Database", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy);
                if (null == pi)
                {
                    return null;
                }

                object database = pi.GetValue(scopeObject, null);
                return database as IDisposable;
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex);
                return null;
            }
        }
    }
}
