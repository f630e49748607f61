namespace Alrinor.Sprout.Workspace.Project
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;

    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Persistence;
    using Alrinor.Sprout.Persistence.Contracts;
    using Alrinor.Sprout.Workspace.Session;

    /// <summary>
    /// A singleton class that manages templates of project settings.
    /// Within different sub-modules of Workspace we need a central authority to get default
    /// settings for a new project (e.g. coordinate system for surveying, report settings, etc.).
    /// If the user modifies a new project by default, it might be useful to have a supervised
    /// channel to access the just modified settings. This is the purpose of the SettingsCache:
    /// storing and retrieving current template of settings.
    /// </summary>
    public class ProjectSettingsTemplateManager
    {
        /// <summary>
        /// Lazy is thread-safe by default, so concurrent first calls build only one instance. If
        /// the constructor throws, Lazy caches that exception, and every later access to Instance
        /// rethrows it.
        /// </summary>
        private static readonly Lazy<ProjectSettingsTemplateManager> InstanceField = new Lazy<ProjectSettingsTemplateManager>(() => new ProjectSettingsTemplateManager());

        private readonly IPersistenceCatalog catalog;

        private readonly IDictionary<string, ProjectSettingsTemplate> templatesCache;

        /// <summary>
        /// This starts as an empty handler so that raising the event needs no null check.
        /// </summary>
        private EventHandler projectSettingsTemplatesChangedHandler = (sender, e) => { }; // null object

        /// <summary>
        /// Prevents a default instance of the <see cref="ProjectSettingsTemplateManager"/> class from being created.
        /// </summary>
        /// <exception cref="ActiveSessionRequiredException">Session not available.</exception>
        private ProjectSettingsTemplateManager()
        {
            // An active session must exist at first access. The catalog taken from it stays in use
            // for the life of the process, even if the session changes later.
            Session session = SessionManager.Instance.ActiveSession;
            if (session == null)
            {
                throw new ActiveSessionRequiredException();
            }

            // All templates live in the local user inventory catalog under the single
            // "ProjectSettingsRepository" record.
            this.catalog = session.LocalUserInventory.Catalog;
            // A concurrent dictionary lets loads and stores on different threads touch the cache
            // without a lock.
            this.templatesCache = new ConcurrentDictionary<string, ProjectSettingsTemplate>();
        }

        /// <summary>
        /// Signals when a new set of templates has been generated.
        /// </summary>
        public event EventHandler ProjectSettingsTemplatesChanged
        {
            add
            {
                // The loop rereads the field on each attempt.
                EventHandler oldHandler, combinedHandler;
                // This is a lock-free add, and the published delegate changes only by
                // compare-exchange.
                do
                {
                    // The current delegate is read before it is compared.
                    oldHandler = this.projectSettingsTemplatesChangedHandler;
                    // Combine builds a new delegate each time, so the field is only ever replaced
                    // as a whole.
                    combinedHandler = (EventHandler)Delegate.Combine(oldHandler, value);
                }
                while (oldHandler != Interlocked.CompareExchange(ref this.projectSettingsTemplatesChangedHandler, combinedHandler, oldHandler));
            }

            remove
            {
                // The remove path mirrors the add path, so the same retry rule applies.
                EventHandler oldHandler, combinedHandler;
                // The loop rereads the field on each attempt.
                do
                {
                    // The current delegate is read before it is compared.
                    oldHandler = this.projectSettingsTemplatesChangedHandler;
                    // Removing a handler never removes the initial no-op delegate, so the field
                    // stays non-null and can be invoked without a null check.
                    combinedHandler = (EventHandler)Delegate.Remove(oldHandler, value);
                }
                while (oldHandler != Interlocked.CompareExchange(ref this.projectSettingsTemplatesChangedHandler, combinedHandler, oldHandler));
            }
        }

        /// <summary>
        /// Gets class instance.
        /// </summary>
        public static ProjectSettingsTemplateManager Instance
        {
            // First access triggers construction, which needs an active session.
            get { return InstanceField.Value; }
        }

        /// <summary>
        /// Returns the current default template of project settings.
        /// </summary>
        /// <returns>An instance of <see cref="ProjectSettingsTemplate" /> containing the default project settings.</returns>
        /// <remarks>The returned template is meant only for reading, and its modification is strongly discouraged.</remarks>
        public ProjectSettingsTemplate LoadDefaultTemplate()
        {
            // "default" is the shared key that StoreDefaultTemplate also uses.
            return this.LoadTemplate("default");
        }

        /// <summary>
        /// Returns the current template of project settings identified by an arbitrary key.
        /// </summary>
        /// <param name="templateKey">Identifier key.</param>
        /// <returns>An instance of <see cref="ProjectSettingsTemplate" /> containing the project settings.</returns>
        /// <remarks>The returned template is meant only for reading, and its modification is strongly discouraged.</remarks>
        public ProjectSettingsTemplate LoadTemplate(string templateKey)
        {
            // An empty key is rejected the same way as null.
            if (string.IsNullOrEmpty(templateKey))
            {
                // The parameter name matches the argument so callers see which input failed.
                throw new ArgumentNullException("templateKey");
            }

            // The factory runs only on a cache miss, and under contention it may run more than
            // once, with one result kept. A key with no stored template caches null, and later
            // loads keep returning null until StoreTemplate replaces the entry.
            return this.templatesCache.GetOrAdd(templateKey, tk =>
            {
                // The unit is opened read-write because a missing repository is created here.
                using (ICatalogOperationUnit ou = this.catalog.BeginReadWrite())
                {
                    // The repository record holds every template keyed by name.
                    GenericSettings projectSettingsRepository;

                    // retrieve all project settings templates
                    projectSettingsRepository = ou.Get<GenericSettings, string>("ProjectSettingsRepository");

                    // create and store the repository if it does not exist yet
                    if (projectSettingsRepository == null)
                    {
                        // A new repository starts with an empty property map so later lookups
                        // never meet null properties.
                        projectSettingsRepository = new GenericSettings("ProjectSettingsRepository") { Properties = new Dictionary<string, object>() };
                        // The empty repository is persisted even on a read, so the next access
                        // finds it instead of creating it again.
                        ou.Put(projectSettingsRepository, false);
                    }

                    // Values in the repository are untyped, so the cast below relies on
                    // StoreTemplate having written a byte array.
                    object templateObject;
                    // Stored values are byte arrays written by StoreTemplate, and each is
                    // deserialized into a read-only copy.
                    if (projectSettingsRepository.Properties.TryGetValue(tk, out templateObject))
                    {
                        // get specified template
                        return BinaryConverter.FromByteArray<ProjectSettingsTemplate>((byte[])templateObject).AsReadOnly<ProjectSettingsTemplate>();
                    }

                    // A missing template yields null, and that null stays cached for this key.
                    return null;
                }
            });
        }

        /// <summary>
        /// Saves a single project settings template given by an arbitrary instance
        /// of <see cref="ProjectPerspective"/>. The settings template be retrieved
        /// through calling <see cref="LoadDefaultTemplate"/>.
        /// </summary>
        /// <param name="project">Target project providing settings to store.</param>
        /// <exception cref="ArgumentNullException"> Project is null.</exception>
        /// <remarks>The template is stored by an internal key <i>default</i>.</remarks>
        public void StoreDefaultTemplate(ProjectPerspective project)
        {
            // This writes under the same "default" key that LoadDefaultTemplate reads.
            this.StoreTemplate(project, "default");
        }

        /// <summary>
        /// Saves a multiple project settings. Each settings template
        /// can be retrieved by calling <see cref="LoadTemplate"/> and passing a
        /// templateKey.
        /// </summary>
        /// <param name="project">Target project providing settings to store.</param>
        /// <param name="templateKey">Template key that uniquely identifies project settings template.</param>
        /// <exception cref="ArgumentNullException">Project is null or template key is null.</exception>
        public void StoreTemplate(ProjectPerspective project, string templateKey)
        {
            // Project is checked before the key, so a call with both null reports project.
            if (project == null)
            {
                // A null project is rejected before any catalog work starts.
                throw new ArgumentNullException("project");
            }

            // A null key and an empty key both throw ArgumentNullException.
            if (string.IsNullOrEmpty(templateKey))
            {
                throw new ArgumentNullException("templateKey");
            }

            // The settings are captured from the project before the catalog unit is opened.
            ProjectSettingsTemplate newTemplate = project.ToSettingsTemplate();
            using (ICatalogOperationUnit ou = this.catalog.BeginReadWrite())
            {
                // The repository is read fresh on each store, so templates under other keys
                // written meanwhile are kept.
                GenericSettings projectSettingsRepository;
                // This records whether the repository was created in this call, which decides how
                // it is put back.
                bool isNew = false;

                // retrieve all project settings templates
                projectSettingsRepository = ou.Get<GenericSettings, string>("ProjectSettingsRepository");

                // create the repository if it does not exist yet
                if (projectSettingsRepository == null)
                {
                    // The repository is built in memory here and written only after the template
                    // is added.
                    projectSettingsRepository = new GenericSettings("ProjectSettingsRepository") { Properties = new Dictionary<string, object>() };
                    // The put below then treats the record as new.
                    isNew = true;
                }

                // An existing entry under this key is overwritten, and other keys in the
                // repository are left as they are.
                projectSettingsRepository.Properties[templateKey] = BinaryConverter.ToByteArray(newTemplate);

                // The flag tells the catalog whether the repository record already existed, which
                // is false when it was created above.
                ou.Put(projectSettingsRepository, !isNew);
            }

            // update local cache
            this.templatesCache[templateKey] = newTemplate;

            // notify changes
            this.projectSettingsTemplatesChangedHandler(this, EventArgs.Empty);
        }
    }
}
