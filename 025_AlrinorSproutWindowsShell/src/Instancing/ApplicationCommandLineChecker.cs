/*
 * Turns command-line arguments of the form "/key:value" into a dictionary and passes each value to
 * the handler registered for its key. The handlers open a project by id, open a project file,
 * import a data file into a new temporary project, or start automation clients. One lazily created
 * instance registers these handlers in its constructor and then hooks itself to the external
 * command relay. Command lines forwarded through OnRecieveCommandLine are moved onto the UI
 * dispatcher and run only while exactly one application window is open. Project opens are queued
 * at ApplicationIdle priority, while imports run on a background task that waits for the new
 * project to activate.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.Caching;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using Caliburn.Micro;
using Alrinor.Sprout.Automation.Contracts;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.Contracts;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility.Caching;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Windows.Components;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Shell.Properties;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Workspace.Session;
using NLog;

namespace Alrinor.Sprout.Windows.Shell.Instancing
{
    internal class ApplicationCommandLineChecker : IExternalCommandReciever
    {
        #region Fields

        /// <summary>
        /// Splits key from value at the first occurrence, so "/import:C:\a.csv" yields key "import"
        /// and value "C:\a.csv".
        /// </summary>
        public const string CommandArgSeparator = ":";

        /// <summary>
        /// Arguments not starting with this prefix are ignored by ParseCommandLineArguments.
        /// </summary>
        public const string CommandToken = "/";

        public const string ImportFileToken = "import";

        public const string OpenProjectFileToken = "openproject";

        public const string OpenProjectToken = "open";

        public const string RunTestToken = "startautomation";

        /// <summary>
        /// Lazy&lt;T&gt; in its default mode creates the instance once even under concurrent first
        /// access, so the constructor and its relay registration run a single time.
        /// </summary>
        private static readonly Lazy<ApplicationCommandLineChecker> instance = new Lazy<ApplicationCommandLineChecker>(() => new ApplicationCommandLineChecker());

        private static readonly NLog.Logger log = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Keys are tokens without the leading "/", compared with the default case-sensitive
        /// ordinal comparer. Access is guarded by locking this dictionary during both registration
        /// and dispatch.
        /// </summary>
        private readonly Dictionary<string, Action<string>> commandCallbacks;

        /// <summary>
        /// Set to true after a successful open, or before the import project is opened.
        /// </summary>
        private bool isProjectOpenedByCommandLine;

        #endregion Fields

        /// <summary>
        /// Registers the command-line commands and receives the command lines that a second start forwards.
        /// </summary>
        private ApplicationCommandLineChecker()
        {
            // The dictionary must exist before the registrations below, which write into it.
            this.commandCallbacks = new Dictionary<string, Action<string>>();
            RegisterCommandCallback(OpenProjectToken, OpenProjectCallback);
            RegisterCommandCallback(OpenProjectFileToken, OpenProjectFileCallback);
            RegisterCommandCallback(ImportFileToken, ImportFileCallback);
            RegisterCommandCallback(RunTestToken, RunTestCallback);
            // The receiver is handed to the relay only after every handler is registered, so
            // forwarded command lines find a complete table.
            ExternalCommandRelay.Instance.SetReciever(this);
        }

        #region Properties

        public static ApplicationCommandLineChecker Instance
        {
             get => ApplicationCommandLineChecker.instance.Value;
        }

        public bool IsProjectOpenedByCommandLine
        {
             get => this.isProjectOpenedByCommandLine;
             private set => this.isProjectOpenedByCommandLine = value;
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Dispatches in the dictionary's enumeration order while holding the lock. Handlers that
        /// queue work return at once, but RunTestCallback runs its clients inside the lock.
        /// </summary>
        public void CheckCommandLine(string[] args, Session activeSession)
        {
            IDictionary<string, string> commands = ParseCommandLineArguments(args);

            lock (this.commandCallbacks)
            {
                foreach (KeyValuePair<string, string> command in commands)
                {
                    // Matching is exact and case-sensitive: "/Open:x" misses "open" and is only
                    // logged as unknown.
                    if (!this.commandCallbacks.TryGetValue(command.Key, out Action<string> handler))
                    {
                        log.Warn(CultureInfo.InvariantCulture, Resources.UnknownCommand_0, command.Key);
                        continue;
                    }

                    string argument = command.Value;
                    handler(argument);
                }
            }
        }

        /// <summary>
        /// Registers the command callback.
        /// </summary>
        /// <param name="commandToken">Token command, such as <see cref="CommandToken" />.</param>
        /// <param name="commandHandler">The command handler.</param>
        public void RegisterCommandCallback(string commandToken, Action<string> commandHandler)
        {
            if (commandHandler == null)
            {
                throw new ArgumentNullException("commandHandler");
            }

            if (string.IsNullOrEmpty(commandToken))
            {
                throw new ArgumentException("commandToken must not be null or empty!", "commandToken");
            }

            lock (this.commandCallbacks)
            {
                // Uses the indexer, so registering a token a second time replaces the earlier
                // handler instead of throwing.
                this.commandCallbacks[commandToken] = commandHandler;
            }
        }

        /// <summary>
        /// Receives command lines forwarded by the relay. It does nothing when there is no
        /// application or when the dispatcher is shutting down.
        /// </summary>
        void IExternalCommandReciever.OnRecieveCommandLine(string[] arguments)
        {
            var current = Application.Current;
            if (current == null)
            {
                return;
            }

            var currentDispatcher = current.Dispatcher;
            if (currentDispatcher == null || currentDispatcher.HasShutdownStarted || currentDispatcher.HasShutdownFinished)
            {
                return;
            }

            // When called off the UI thread, it posts itself back to the dispatcher and returns.
            // The re-entered call passes this check and continues below.
            if (!currentDispatcher.CheckAccess())
            {
                // The view is disable to create in this thread!
                // but maybe it could be created in the main thread.
                currentDispatcher.BeginInvoke(new Action(() => ((IExternalCommandReciever)this).OnRecieveCommandLine(arguments)));
                return;
            }

            var mainWindow = current.MainWindow;
            if (mainWindow == null)
            {
                return;
            }

            // BringToFront, C# version
            mainWindow.Activate();
            // If any second window is open, the forwarded command line is dropped after the main
            // window is activated.
            if (current.Windows.Count == 1)
            {
                CheckCommandLine(arguments, SessionManager.Instance.ActiveSession);
            }
        }

        /// <summary>
        /// Does nothing when the resolved shell does not implement IShellViewModel.
        /// </summary>
        private static void ShowNewProjectCallback()
        {
            var ShellInstance = IoC.Get<IShell>() as IShellViewModel;
            if (ShellInstance != null)
            {
                ShellInstance.OpenBackstage();
                ShellInstance.ShowNewProject();
            }
        }

        /// <summary>
        /// Trace: "/open:abc" gives key "open" and value "abc", and "/startautomation" gives key
        /// "startautomation" and an empty value. A lone "/" gives an empty key. The key is trimmed
        /// only when a separator is present.
        /// </summary>
        private static IDictionary<string, string> ParseCommandLineArguments(IEnumerable<string> args)
        {
            var result = new Dictionary<string, string>();
            foreach (var arg in args)
            {
                if (arg.StartsWith(CommandToken, StringComparison.Ordinal))
                {
                    var key = arg.Contains(CommandArgSeparator) ? arg.Substring(1, arg.IndexOf(CommandArgSeparator, StringComparison.Ordinal) - 1).Trim() : arg.Substring(1, arg.Length - 1);
                    var value = arg.Contains(CommandArgSeparator) ? arg.Substring(arg.IndexOf(CommandArgSeparator, StringComparison.Ordinal) + 1).Trim() : string.Empty;
                    // Add throws ArgumentException when the same key appears twice, which aborts
                    // CheckCommandLine before any handler runs.
                    result.Add(key, value);
                }
            }

            return result;
        }

        private static void ShowProjectManagementCallback()
        {
            var ShellInstance = IoC.Get<IShell>() as IShellViewModel;
            if (ShellInstance != null)
            {
                ShellInstance.OpenBackstage();
                ShellInstance.ShowProjectManagement();
            }
        }

        private void ImportFileCallback(string filePath)
        {
            // Runs the import on the thread pool, reading the active session when the task starts
            // rather than when the callback is called.
            Task.Factory.StartNew(() => LoadFileFromCommandLine(filePath, SessionManager.Instance.ActiveSession));
        }

        /// <summary>
        /// Passing an empty id makes OpenProject fall back to the id cached under
        /// "OpenFileInformation".
        /// </summary>
        private void OpenPendingProjectCallback()
        {
            var current = Application.Current;
            if (current == null)
            {
                return;
            }

            var currentDispatcher = current.Dispatcher;
            if (currentDispatcher != null)
            {
                currentDispatcher.BeginInvoke(new Action(() => OpenProject(string.Empty)), DispatcherPriority.ApplicationIdle);
            }
        }

        private void LoadFileFromCommandLine(string filePath, Session activeSession)
        {
            // A bare "/import" yields an empty path and is ignored here.
            if (string.IsNullOrEmpty(filePath))
            {
                return;
            }

            ((CommandProvider)CommandProvider.Instance).ExecuteCommand(Resources.New_project, false);
            log.Info(CultureInfo.InvariantCulture, Resources.Trying_to_import_0_from_command_line, filePath);
            var extension = Path.GetExtension(filePath);
            var importers = ServiceProvider.Current.GetExports<IDataImport>().ToList();

            // First pass matches the file's extension against each importer's primary extension;
            // importers are tried in export order.
            var importer = importers.FirstOrDefault(i => i.Value.SupportedFileTypes.Any(s => s.PrimaryFileExtensionEquals(extension)));
            if (importer == null)
            {
                // Fallback pass matches the whole path against each file type's pattern, skipping
                // all-files filters so that a catch-all importer is not chosen by default.
                importer = importers.FirstOrDefault(i => i.Value.SupportedFileTypes.Any(s => !s.IsAllFilesFilter && s.IsMatch(filePath)));
            }

            if (importer == null)
            {
                log.Error(CultureInfo.InvariantCulture, Resources.No_importer_found_for_extension_0, extension);
                return;
            }

            // The busy ticket is disposed at the end of the using block, whether the import
            // succeeds or fails.
            using (var busyTicket = BusyManager.Instance.GetTicket(typeof(Views.ShellView), Resources.ProjectIsOpening))
            {
                var now = DateTime.Now;
                var metaData = new ProjectMetadata();
                // The current timestamp is appended to the name so that repeated command-line
                // imports get distinct names.
                metaData.Name = Resources.ShellModule_Initialize_Command_line_project_ + now.ToString();
                metaData.Created = now;
                metaData.LastModified = now;
                metaData.ApplicationVersion = Product.FullVersionedName;
                // Path.GetTempFileName creates an empty file with a unique name, which serves as
                // the new project's storage.
                var storageReference = StorageReference.CreateFromFilename(Path.GetTempFileName());
                IProjectReference projectReference = activeSession.ProjectManager.Create(metaData, storageReference);
                activeSession.ProjectManager.RegisterProject(projectReference, activeSession.DefaultLocalInventory);

                ProjectPerspective projectPerspective = null;
                IsProjectOpenedByCommandLine = true;

                var projectActivated = new ManualResetEvent(false);
                Action<object, ProjectPostActivatedEventArgs> onProjectActivated = (sender, message) => projectActivated.Set();
                // Subscribing before OpenAndActivate ensures the activation event cannot fire
                // before the handler is listening.
                activeSession.ProjectManager.EventAggregator.Subscribe<ProjectPostActivatedEventArgs>(onProjectActivated);
                try
                {
                    Execute.OnUIThread(() => projectPerspective = (ProjectPerspective)activeSession.OpenAndActivate(projectReference));
                    // Waits at most 20 seconds; on timeout it still goes on with the import.
                    projectActivated.WaitOne(TimeSpan.FromSeconds(20.0));
                }
                finally
                {
                    // Unsubscribes by the lambda's Target, the closure object that captures
                    // projectActivated.
                    activeSession.ProjectManager.EventAggregator.Unsubscribe(onProjectActivated.Target);
                }

                // Adds a fixed one-second pause after activation before importing.
                Thread.Sleep(1000);

                try
                {
                    // Imports into the activated project, writes an audit entry, refreshes the
                    // perspective, and only then completes the import.
                    var importResult = importer.Value.Import(filePath, DataContextFactory.FromProject(projectPerspective));
                    ImportResult.CreateAuditLogEntry(projectPerspective.Catalog, importResult);
                    projectPerspective.Refresh();
                    ImportResult.CompleteImport(projectPerspective.Catalog);
                    var ShellInstance = IoC.Get<IShell>() as IShellViewModel;
                    if (ShellInstance != null)
                    {
                        ShellInstance.CloseBackstage();
                    }
                }
                catch (Exception ex)
                {
                    // On any import failure, the temporary project is closed and deleted so that
                    // no empty command-line project remains registered.
                    log.Error(ex, "Error opening project");
                    var temp = projectPerspective.Catalog.ProjectReference;

                    // Get rid of the project from the application
                    projectPerspective.Close();
                    activeSession.ProjectManager.Delete(temp);
                }
            }
        }

        /// <summary>
        /// Opens a project of the active session by id. Exceptions are caught and logged, so a bad
        /// id never escapes to the dispatcher.
        /// </summary>
        private void OpenProject(string projectId)
        {
            try
            {
                var Session = SessionManager.Instance.ActiveSession;
                if (Session == null)
                {
                    log.Error("No active session!");
                    return;
                }

                var ObjectCache = UserFileSystemCache.Default;
                if (string.IsNullOrEmpty(projectId))
                {
                    // With no explicit id, it reuses the id that an earlier open stored in the
                    // user cache; if nothing is cached, it returns silently.
                    projectId = ObjectCache.Get("OpenFileInformation") as string;
                    if (projectId == null)
                    {
                        return;
                    }
                }

                // Returns the first registered project whose identity matches the id, or stops
                // with a warning when none matches.
                var projRef = Session.ProjectManager.GetProjects().FirstOrDefault(p => p.Project.IsIdentical(projectId));
                if (projRef == null)
                {
                    log.Warn("Project is already open!");
                    return;
                }

                log.Info(CultureInfo.CurrentCulture, Resources.Trying_to_open_0_from_command_line, projectId, projRef.Project.ProjectMetadata.Name);
                var ShellInstance = IoC.Get<IShell>() as IShellViewModel;
                if (ShellInstance != null)
                {
                    ShellInstance.CloseBackstage();
                }

                // Stores the id with no expiry, so a later call with an empty id reopens this same
                // project.
                ObjectCache.Set("OpenFileInformation", projRef.Project.Id(), DateTimeOffset.MaxValue);
                // A read-only project is cloned before opening, so the session never activates the
                // read-only instance itself.
                Session.OpenAndActivate(projRef.Project.CloneIfReadOnly());
                this.IsProjectOpenedByCommandLine = true;
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        private void OpenProjectFile(string filePath)
        {
            try
            {
                var Session = SessionManager.Instance.ActiveSession;
                if (Session == null)
                {
                    log.Error("No active session!");
                    return;
                }

                // The path must name an existing file; otherwise only an error is logged.
                if (!File.Exists(filePath))
                {
                    log.Error("File requested for import does not exists", filePath);
                    return;
                }

                // A null result means the file could not be read as a project, and the command is
                // dropped with a warning.
                var projRef = Inventory.GetProjectReferenceFromLocalFile(filePath);
                if (projRef == null)
                {
                    log.Warn("Could not read project from file {0}", filePath);
                    return;
                }

                log.Info(CultureInfo.CurrentCulture, Resources.Trying_to_open_0_from_command_line, filePath, projRef.ProjectMetadata.Name);
                var ShellInstance = IoC.Get<IShell>() as IShellViewModel;
                if (ShellInstance != null)
                {
                    ShellInstance.CloseBackstage();
                }

                Session.OpenAndActivate(projRef.CloneIfReadOnly());
                this.IsProjectOpenedByCommandLine = true;
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        private void OpenProjectCallback(string projectId)
        {
            var current = Application.Current;
            if (current == null)
            {
                return;
            }

            var currentDispatcher = current.Dispatcher;
            if (currentDispatcher != null)
            {
                // ApplicationIdle priority delays the open until higher-priority dispatcher work
                // has been processed.
                currentDispatcher.BeginInvoke(new Action(() => OpenProject(projectId)), DispatcherPriority.ApplicationIdle);
            }
        }

        private void OpenProjectFileCallback(string filePath)
        {
            var current = Application.Current;
            if (current == null)
            {
                return;
            }

            var currentDispatcher = current.Dispatcher;
            if (currentDispatcher != null)
            {
                // Queued the same way as OpenProjectCallback, so a file open also waits for the
                // dispatcher to go idle.
                currentDispatcher.BeginInvoke(new Action(() => OpenProjectFile(filePath)), DispatcherPriority.ApplicationIdle);
            }
        }

        private void RunTestCallback(string argument)
        {
            // Every exported automation client gets the same argument, synchronously and in export
            // order; an exception from one client stops the remaining ones.
            foreach (var automationClient in ServiceProvider.Current.GetExports<IAutomationClient>())
            {
                automationClient.Value.OnStartup(argument);
            }
        }

        #endregion Methods
    }
}
