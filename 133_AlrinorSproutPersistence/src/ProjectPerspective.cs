using Alrinor.Sprout.Configuration;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.ImportExport;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Persistence.Cache;
using Alrinor.Sprout.Persistence.Settings;
using Alrinor.Sprout.Utility.Events;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Dynamic;

namespace Alrinor.Sprout.Persistence
{
    /// <summary>
    /// The project perspective.
    /// </summary>
    public sealed class ProjectPerspective : IDisposable,
        IWeakEventListener<SettingsSavedEventArgs<ProjectSettings>>
    {
        /// <summary>
        /// The constructor is private, so instances come only from Create, which keeps the
        /// construction path in one place.
        /// </summary>
        private ProjectPerspective(IProjectCatalog projectCatalog)
        {
        }
        #region Public Properties
        /// <summary>
        /// The global associated project perspective.
        /// </summary>
        public static ProjectPerspective ActiveProject
        {
            get;
            // The setter is private, so only this class can change which perspective is the shared
            // active one.
            private set;
        }
        /// <summary>
        /// Gets a value indicating whether this instance has active project.
        /// </summary>
        public static bool HasActiveProject
        {
            // This is true exactly when ActiveProject is not null, so callers can test this before
            // reading ActiveProject.
            get { return (ProjectPerspective.ActiveProject != null); }
        }
        /// <summary>
        /// Gets the code lookup table.
        /// </summary>
        /// <value>
        /// The code lookup table.
        /// </value>
        public CodeLookupTable CodeLookupTable
        {
            get
            {
                // This is resolved on every read rather than stored in a backing field, so each
                // access goes through GetCodeLookupTable.
                return this.GetCodeLookupTable();
            }
        }
        /// <summary>
        /// Gets the context.
        /// </summary>
        /// <value>
        /// The context.
        /// </value>
        public IDictionary<string, object> Context
        {
            get;
            private set;
        }
        /// <summary>
        /// Gets the event aggregator.
        /// </summary>
        /// <value>
        /// The event aggregator.
        /// </value>
        public WeakEventAggregator EventAggregator
        {
            get;
            private set;
        }
        /// <summary>
        /// Gets a value indicating whether this instance is disposed.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is disposed; otherwise, <c>false</c>.
        /// </value>
        public bool IsDisposed
        {
            get {
                // Disposal is tracked through the catalogue reference alone, so anything that
                // clears ProjectCatalog also makes this instance report itself as disposed, and
                // there is no separate flag to keep in step.
                return (this.ProjectCatalog == null);
            }
        }
        /// <summary>
        /// Gets the project catalog.
        /// </summary>
        /// <value>
        /// The project catalog.
        /// </value>
        public IProjectCatalog ProjectCatalog
        {
            get;
            private set;
        }
        /// <summary>
        /// Gets the project metadata.
        /// </summary>
        /// <value>
        /// The project metadata.
        /// </value>
        public IProjectMetadata ProjectMetadata
        {
            get;
            private set;
        }
        /// <summary>
        /// Gets the project settings.
        /// </summary>
        /// <value>
        /// The project settings.
        /// </value>
        public ProjectSettings ProjectSettings
        {
            get
            {
                // This is resolved on every read through GetProjectSettings, with no cached copy
                // held in the property itself.
                return (this.GetProjectSettings());
            }
        }
        /// <summary>
        /// Gets the query cache.
        /// </summary>
        /// <value>
        /// The query cache.
        /// </value>
        public QueryCache QueryCache
        {
            get
            {
                // This is resolved on every read through GetQueryCache, not held in a field of its
                // own.
                return this.GetQueryCache();
            }
        }
        /// <summary>
        /// Gets the representation provider associated with the project.
        /// </summary>
        /// <value>
        /// The representation provider.
        /// </value>
        public EntityRepresentationProvider RepresentationProvider
        {
            get {
                // This is resolved on every read through GetRepresentationProvider, with no field
                // behind the property.
                return (this.GetRepresentationProvider());
            }
        }
        /// <summary>
        /// Gets the settings event aggregator.
        /// </summary>
        /// <value>
        /// The settings event aggregator.
        /// </value>
        public SettingsEventAggregator SettingsEventAggregator
        {
            get;
            private set;
        }
        /// <summary>
        /// Gets the transformation set provider.
        /// </summary>
        /// <value>
        /// The transformation set provider.
        /// </value>
        public TransformationSetProvider TransformationSetProvider
        {
            get {
                // A provider that already exists is returned as is, and one is created only when
                // the lookup yields null, so callers never have to check for a missing provider
                // themselves.
                return (this.GetTransformationSetProvider() ?? this.CreateTransformationSetProvider());
            }
        }
        #endregion
        #region Public Methods

        /// <summary>
        /// Create is the only public way to obtain an instance, because the constructor cannot be
        /// reached from outside the class.
        /// </summary>
        public static ProjectPerspective Create(IProjectCatalog projectCatalog)
        {
            return null;
        }

        public void Close()
        {
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// Refreshes the perspective.
        /// </summary>
        public void Refresh()
        {
        }
        #endregion
        #region IWeakEventListener<SettingsSavedEventArgs<ProjectSettings>> Members

        /// <summary>
        /// This is implemented explicitly, so it can be called only through the IWeakEventListener
        /// interface and not as a public member of the class.
        /// </summary>
        void IWeakEventListener<SettingsSavedEventArgs<ProjectSettings>>.Listen(object sender, SettingsSavedEventArgs<ProjectSettings> message)
        {
        }
        #endregion

        #region Private Methods
        private void Cleanup()
        {
        }
        private QueryCache GetQueryCache()
        {
            return null;
        }
        private ProjectSettings GetProjectSettings()
        {
            return null;
        }
        private CodeLookupTable GetCodeLookupTable()
        {
            return null;
        }
        private EntityRepresentationProvider GetRepresentationProvider()
        {
            return null;
        }
        private TransformationSetProvider GetTransformationSetProvider()
        {
            return null;
        }
        private TransformationSetProvider CreateTransformationSetProvider()
        {
            return null;
        }
        private CodeLookupTable CreateCodeLookupTable()
        {
            return null;
        }
        #endregion

    }
}
