namespace Alrinor.Sprout.Windows.Components.Data.ViewModels
{
    using System;
    using System.Collections.Generic;

    using Caliburn.Micro;

    using Core.Modularity;

    using NLog;

    using Sprout.Workspace;
    using Workspace.Project;
    using Workspace.Session;

    using Persistence;

    using Dom.Data;

    using Dom;

    using Contracts;

    /// <summary>
    /// Base view model for data options.
    /// </summary>
    public abstract class DataOptionViewModelBase : PropertyChangedBase
    {
        /// <summary>
        /// The logger
        /// </summary>
        private static readonly Logger Logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The global perspective
        /// </summary>
        private readonly Lazy<GlobalPerspective> perspective;

        /// <summary>
        /// The error message
        /// </summary>
        private string errorMessage;

        /// <summary>
        /// The is file name enabled
        /// </summary>
        private bool isFileNameEnabled;

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DataOptionViewModelBase" /> class.
        /// </summary>
        protected DataOptionViewModelBase()
        {
            // Resolved on first use, not at construction, so the panel can be built before a
            // session exists; the first settings call with no active session throws
            // ActiveSessionRequiredException.
            this.perspective = new Lazy<GlobalPerspective>(() =>
            {
                var session = SessionManager.Instance.ActiveSession ??
                              throw new ActiveSessionRequiredException();
                return (GlobalPerspective)session[Alrinor.Sprout.Workspace.GlobalCatalogId.Predefined];
            });

            // The file name starts out editable until a derived panel turns it off.
            this.isFileNameEnabled = true;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the error message.
        /// </summary>
        /// <value>The error message.</value>
        public string ErrorMessage
        {
            get { return this.errorMessage; }

            protected set
            {
                // Ordinal comparison skips notifications when the text is unchanged; null and
                // empty count as different here, though HasErrors treats both as no error.
                if (string.Equals(this.errorMessage, value, StringComparison.Ordinal))
                {
                    // no change
                    return;
                }

                this.errorMessage = value;
                this.NotifyOfPropertyChange(() => this.ErrorMessage);
                // HasErrors is computed from errorMessage, so it must be re-raised here or
                // bindings on it would go stale.
                this.NotifyOfPropertyChange(() => this.HasErrors);
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has errors.
        /// </summary>
        /// <value><c>true</c> if this instance has errors; otherwise, <c>false</c>.</value>
        public bool HasErrors => !string.IsNullOrEmpty(this.errorMessage);

        /// <summary>
        /// Gets or sets a value indicating whether this instance is file name enabled.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is file name enabled; otherwise, <c>false</c>.
        /// </value>
        public bool IsFileNameEnabled
        {
            get { return this.isFileNameEnabled; }

            set
            {
                if (this.isFileNameEnabled != value)
                {
                    this.isFileNameEnabled = value;
                    this.NotifyOfPropertyChange(() => this.IsFileNameEnabled);
                }
            }
        }

        /// <summary>
        /// Gets the project perspective.
        /// </summary>
        /// <value>The project perspective.</value>
        protected ProjectPerspective ProjectPerspective =>
            (ProjectPerspective)ServiceProvider.Current.GetExport<IDocumentContextManager>().Value.GetProjectDocumentContext().Perspective;

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Creates the options.
        /// </summary>
        /// <returns></returns>
        public abstract IDataOptions CreateOptions();

        /// <summary>
        /// Sets the selection.
        /// </summary>
        /// <param name="selectedFileSystemItems">The selected file system items.</param>
        public virtual void SetSelection(IList<FileSystemItemViewModel> selectedFileSystemItems)
        {
        }

        /// <summary>
        /// Loads the settings.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="settingKey">The data item key.</param>
        /// <returns></returns>
        protected T LoadSettings<T>(string settingKey)
        {
            // A read-only unit suffices because loading never writes back to the catalog.
            using (var operationUnit = this.perspective.Value.Catalog.BeginRead())
            {
                var genericSettings = operationUnit.Get<GenericSettings, string>(GenericSettings.GenericSettingsKey);

                if (genericSettings != null && genericSettings.Properties.ContainsKey(settingKey))
                {
                    // The stored entry is cast to byte[], so it must have been written by
                    // SaveSetting; another type makes the cast throw.
                    return BinaryConverter.FromByteArray<T>((byte[])genericSettings.Properties[settingKey]);
                }
            }

            // A missing record or key yields default(T), so callers cannot tell an absent setting
            // from a stored default.
            return default(T);
        }

        /// <summary>
        /// Loads the settings.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="settingKey">The data item key.</param>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        protected bool TryLoadSettings<T>(string settingKey, out T value)
        {
            value = default(T);

            try
            {
                // Catches deserialization and catalog failures alike, including a missing active
                // session.
                value = this.LoadSettings<T>(settingKey);
            }
            catch (Exception ex)
            {
                Logger.Error(
                    ex,
                    $"Failed to load data item [{settingKey}]  object {typeof(T).FullName} from project options");
                // On failure value stays default(T), and the caller must check the return value.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Saves the setting.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="settingValue">The setting value.</param>
        /// <param name="settingKey">The data item key.</param>
        protected void SaveSetting<T>(T settingValue, string settingKey)
        {
            using (var operationUnit = this.perspective.Value.Catalog.BeginReadWrite())
            {
                var firstSave = false;
                var genericSettings = operationUnit.Get<GenericSettings, string>(GenericSettings.GenericSettingsKey);
                // With no shared record yet, a new one is built so the first save of any key
                // creates it.
                if (genericSettings == null)
                {
                    genericSettings = new GenericSettings(GenericSettings.GenericSettingsKey)
                    {
                        Properties = new Dictionary<string, object>()
                    };
                    // Just for first time to add new GenericSettings 
                    firstSave = true;
                }

                var serializedObject = BinaryConverter.ToByteArray(settingValue);
                // The indexer overwrites an existing entry, so saving the same key twice keeps
                // only the latest value.
                genericSettings.Properties[settingKey] = serializedObject;

                // The second argument is false only when the record was just created here, so a
                // new record is added and an existing one is updated.
                operationUnit.Put(genericSettings, !firstSave);
            }
        }

        #endregion
    }
}
