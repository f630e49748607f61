using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Text.RegularExpressions;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Persistence.KeyValue;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Workspace.Session;
using Xunit;
using KeyValueFactory = Alrinor.Sprout.Persistence.KeyValue.EntityManagerFactory;
using StoreFactory = Cyvovan.Persistence.EntityManagerFactory;

// The workspace keeps one session manager, and the operations their registry, in statics.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Alrinor.Sprout.Operations.Tests
{
    /// <summary>
    /// A workspace in a temp folder with an open project; the operation services are the ones that
    /// 030's Assembly.Initialize exports, as the program's module start does.
    /// </summary>
    sealed class Workspace : IDisposable
    {
        readonly string folder = Path.Combine(Path.GetTempPath(), "ops-" + Guid.NewGuid().ToString("N"));

        internal Workspace()
        {
            Directory.CreateDirectory(this.folder);
            WorkspaceConfiguration.DefaultDataPath = this.folder;
            WorkspaceConfiguration.UserDataPath = this.folder;
            WorkspaceConfiguration.SharedDataPath = this.folder;
            WorkspaceConfiguration.ProfilesDirectory = "Profiles";
            WorkspaceConfiguration.DatabaseFileExtension = "db";
            WorkspaceConfiguration.IsUserModeForced = true;

            var container = new CompositionContainer();
            container.ComposeExportedValue<IPersistenceProvider>(new FolderPersistenceProvider());
            var locator = new ServiceLocator(container);
            ServiceProvider.SetProvider(() => locator);
            Assembly.Uninitialize();
            Assembly.Initialize();
            // The program's UI (part 097) exports the feedback provider that asks the user; here the user confirms.
            ServiceProvider.Current.RegisterExport<IFeedbackProvider>(new ConfirmingFeedbackProvider());

            var session = SessionManager.Instance.OpenAndActivate(new SessionDefinition { Profile = new ProfileDefinition("surveyor") });
            var reference = session.ProjectManager.Create(new ProjectMetadata { Name = "Survey" }, StorageReference.CreateFromFilename(Path.Combine(this.folder, "Survey.db")));
            this.Project = session.OpenAndActivate(reference);
        }

        internal ProjectPerspective Project { get; }

        public void Dispose()
        {
            try
            {
                // An undo or redo notifies before its item has left the scheduler's queue.
                Operation.Scheduler.WaitForEmptyQueue();
                SessionManager.Instance.ActiveSession?.Close();
            }
            finally
            {
                Directory.Delete(this.folder, true);
            }
        }
    }

    /// <summary>
    /// Answers every question of an operation as a user confirming it.
    /// </summary>
    sealed class ConfirmingFeedbackProvider : IFeedbackProvider
    {
        /// <summary>Every feedback answered, in order.</summary>
        internal readonly List<Feedback> Answered = new List<Feedback>();

        public void GetFeedback(OperationState state, IEnumerable<Feedback> feedbacks)
        {
            foreach (var feedback in feedbacks)
            {
                this.Answered.Add(feedback);
                feedback.State = FeedbackState.Continue;
            }
        }
    }

    /// <summary>
    /// Stands in for part 105's persistence provider (not built yet): a catalog is a folder of the
    /// key-value store stand-in beside the file that its storage names, one per factory kind.
    /// </summary>
    sealed class FolderPersistenceProvider : PersistenceProviderBase
    {
        internal static readonly HashSet<Type> Types = new HashSet<Type>
        {
            typeof(ProjectReference), typeof(InventoryDefinition), typeof(GenericSettings),
            typeof(AbstractPoint), typeof(TechnicalPoint),
        };

        public override IEntityManagerFactory GetFactory(EntityManagerFactoryKind factoryKind, string connectionString, string path)
        {
            var file = new Uri(Regex.Match(connectionString, "Uri=\"([^\"]*)\"").Groups[1].Value).LocalPath;
            return new KeyValueFactory(
                StoreFactory.CreateEntityManagerFactory(file + "." + factoryKind, new Cyvovan.Persistence.PersistenceConfiguration { RootNamespace = path ?? "/" }),
                Types);
        }

        public override IStorageServices GetStorageServices() => throw new NotSupportedException();
    }
}
