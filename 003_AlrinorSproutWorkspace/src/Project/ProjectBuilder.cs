using System;
using System.Linq;
using System.Threading.Tasks;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility.Comparer;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Workspace.Session;

namespace Alrinor.Sprout.Workspace.Project
{
  /// <summary>
  /// This class builds projects.
  /// </summary>
  public sealed class ProjectBuilder : IWeakEventListener<ProjectInstantiatedEventArgs>
  {
    readonly Session.Session session;
    readonly IProjectReference projectReference;
    readonly ICatalogOperationUnitProvider transformationSetCatalog;
    readonly ProjectSettingsTemplate projectSettingsTemplate;
    readonly ICatalogOperationUnitProvider sourceCatalog;

    readonly CodeTable codeTable;
    readonly TransformationSet transformationSet;

    /// <summary>
    /// Initializes a new instance of the <see cref="ProjectBuilder"/> class.
    /// </summary>
    /// <param name="session">The current <see cref="Session.Session"/>.</param>
    /// <param name="projectReference">The <see cref="IProjectReference"/> that specifies the project which
    /// is to be built.</param>
    /// <param name="transformationSetCatalog">The <c>AccessProvider</c> which can be used to access
    /// the default transformation sets.</param>
    /// <param name="transformationSet">An optional <see cref="ITransformationSet"/> that is being used
    /// to instantiate the new project.</param>
    /// <param name="codeTable">An optional <see cref="ICodeTable"/> that is being used to instantiate the
    /// new project.</param>
    /// <param name="projectSettingsTemplate">The <see cref="ProjectSettingsTemplate"/> that defines the new project's settings.</param>
    /// <param name="sourceCatalog">The <c>AccessProvider</c> which can be used to access
    /// a project session catalog.</param>
    public ProjectBuilder(Session.Session session, IProjectReference projectReference, ICatalogOperationUnitProvider transformationSetCatalog, ITransformationSet transformationSet, ICodeTable codeTable, ProjectSettingsTemplate projectSettingsTemplate, ICatalogOperationUnitProvider sourceCatalog)
    {
      if (session == null)
        throw new ArgumentNullException(nameof(session));

      if (projectReference == null)
        throw new ArgumentNullException(nameof(projectReference));

      if (projectSettingsTemplate == null)
        throw new ArgumentNullException(nameof(projectSettingsTemplate));

      // A transformation set is optional, but when one is given, its models are copied from
      // transformationSetCatalog, so that catalog becomes required. Transient sets and any type
      // other than TransformationSet are rejected because the set is later put into the project
      // catalog as that concrete type.
      if (transformationSet != null)
      {
        if (transformationSetCatalog == null)
          throw new ArgumentNullException(nameof(transformationSetCatalog));

        if (transformationSet.IsTransient() || !(transformationSet is TransformationSet))
          throw new ArgumentException("Can only handle transformation sets of type " + nameof(TransformationSet),
            nameof(transformationSet));
      }

      if ((codeTable != null) && (codeTable.IsTransient() || !(codeTable is CodeTable)))
        throw new ArgumentException("Can only handle code tables of type " + nameof(CodeTable), nameof(codeTable));

      this.session = session;
      this.projectReference = projectReference;
      this.transformationSetCatalog = transformationSetCatalog;
      // Read-only sets are cloned here so that the MakeMaster call and the catalog write in Listen
      // act on a writable instance rather than on the caller's object.
      this.transformationSet = (transformationSet as TransformationSet)?.CloneIfReadOnly();
      this.codeTable = codeTable as CodeTable;
      this.projectSettingsTemplate = projectSettingsTemplate;
      this.sourceCatalog = sourceCatalog;
    }

    /// <summary>
    /// Creates a new project and opens it.
    /// </summary>
    public void CreateOpenAndActivate()
    {
      var projectManager = session.ProjectManager;
      var eventAggregator = projectManager.EventAggregator;

      try
      {
        // The subscription exists only for the duration of OpenAndActivate, so Listen runs only
        // for the project instantiated by this call. The finally block unsubscribes even when
        // opening throws, which stops later projects from being initialized by this builder.
        eventAggregator.Subscribe(this);

        session.OpenAndActivate(projectReference);
      }
      finally
      {
        eventAggregator.Unsubscribe(this);
      }
    }

    /// <summary>
    /// Creates a new project and opens it asynchronously.
    /// </summary>
    public Task CreateOpenAndActivateAsync()
    {
      // The whole create-and-open sequence runs on a thread-pool thread, including Listen, which
      // is raised during OpenAndActivate.
      return Task.Run(() => CreateOpenAndActivate());
    }

    /// <summary>
    /// Handles event
    /// </summary>
    /// <param name="sender">The sender of the event.</param>
    /// <param name="message">The <see cref="ProjectInstantiatedEventArgs"/> that contains the
    /// event data.</param>
    public void Listen(Object sender, ProjectInstantiatedEventArgs message)
    {
      // The instantiated project is assumed to be a ProjectPerspective. Any other type throws an
      // InvalidCastException.
      var perspective = (ProjectPerspective)message.Project;

      // Copying from the source catalog happens before the transaction opens, so the code table,
      // transformation set and settings steps below run on top of the copied data and take
      // precedence over it.
      if (sourceCatalog != null)
      {
        IPersistenceProvider persistenceProvider = Alrinor.Sprout.Core.Modularity.ServiceProvider.Current.GetExport<IPersistenceProvider>().Value;

        IStorageServices storageServices = persistenceProvider?.GetStorageServices();

        if (storageServices != null)
          storageServices.Copy(sourceCatalog, perspective.Catalog, CopyMode.All);
      }

      using (var projectTransaction = perspective.Catalog.BeginReadWrite())
      {
        var codeLookupTable = projectTransaction.Get<CodeLookupTable>().FirstOrDefault() ?? new CodeLookupTable();

        {
          foreach (var candidate in codeLookupTable.CodeTables.OfType<CodeTable>())
            projectTransaction.Remove(candidate);

          codeLookupTable.CodeTables.Clear();
        }

        {
          var codeTables = codeLookupTable.CodeTables;

          // If no code table was supplied, a new empty table is created and named after the
          // project.
          var updatedCodeTable = codeTable.CloneIfReadOnly();

          if (updatedCodeTable == null)
          {
            updatedCodeTable = new CodeTable();
            updatedCodeTable.Name = projectReference.ProjectMetadata.Name;
          }

          codeTables.Add(updatedCodeTable);
        }

        // Duplicate layers are resolved before the lookup table is stored, with names used as the
        // identity.
        DomainObject.FixDuplicates<ILayer>(codeLookupTable, new GenericComparer<ILayer>(x => x.Name));

        projectTransaction.Put(codeLookupTable, true);

        // An existing set whose name matches the incoming one is removed, so the incoming set
        // replaces it rather than duplicating it. Every other master set loses its Master flag,
        // which leaves the incoming set as the only master once MakeMaster runs below.
        foreach (var candidate in projectTransaction.Get<TransformationSet>())
        {
          if ((transformationSet != null) && string.Equals(transformationSet.Name, candidate.Name))
          {
            projectTransaction.Remove(candidate);
          }
          else if (candidate.IsMaster())
          {
            var updatedCandidate = candidate.CloneIfReadOnly();

            updatedCandidate.TransformationSetFlags &= ~TransformationSetFlags.Master;

            projectTransaction.Update(updatedCandidate);
          }
        }

        if (transformationSet != null)
        {
          CscsModel cscsModel;
          GeoidModel geoidModel;

          // Models that the set refers to are copied from the transformation set catalog into the
          // project before the set itself is stored, so the set's references can be resolved
          // inside the project. The returned models are not used afterwards.
          transformationSet.CopyModels(transformationSetCatalog, projectTransaction, false, out cscsModel, out geoidModel);

          transformationSet.MakeMaster();

          projectTransaction.Put(transformationSet, true);
        }

        // Each settings group is initialized from the matching group in the template within the
        // same transaction as the data above.
        SettingGovernor.Create(perspective.ProjectSettings, projectTransaction, projectSettingsTemplate.ProjectSettings);

        SettingGovernor.Create(perspective.AdjustmentSettings, projectTransaction, projectSettingsTemplate.AdjustmentSettings);

        SettingGovernor.Create(perspective.TPSSettings, projectTransaction, projectSettingsTemplate.TPSSettings);

        SettingGovernor.Create(perspective.GNSSSettings, projectTransaction, projectSettingsTemplate.GNSSSettings);

        SettingGovernor.Create(perspective.CogoSettings, projectTransaction, projectSettingsTemplate.CogoSettings);

        SettingGovernor.Create(perspective.ContourSettings, projectTransaction, projectSettingsTemplate.ContourSettings);

        SettingGovernor.Create(perspective.CutFillMapSettings, projectTransaction, projectSettingsTemplate.CutFillMapSettings);

        SettingGovernor.Create(perspective.MeshingSettings, projectTransaction, projectSettingsTemplate.MeshingSettings);

        SettingGovernor.Create(perspective.LevelSettings, projectTransaction, projectSettingsTemplate.LevelSettings);

        SettingGovernor.Create(perspective.StakeoutSettings, projectTransaction, projectSettingsTemplate.StakeoutSettings);

        SettingGovernor.Create(perspective.InfrastructureSettings, projectTransaction, projectSettingsTemplate.InfrastructureSettings);

        SettingGovernor.Create(perspective.ImagingSettings, projectTransaction, projectSettingsTemplate.ImagingSettings);

        // The default layer settings come from the workspace catalog where the session has one.
        if (session.TryGetGlobalCatalog("Workspace", out var workspace))
          perspective.LayerProvider.LoadDefaultLayers(workspace.Catalog);

        var maintenanceManager = perspective.MaintenanceManager;

        // The manager is loaded only when it is not already loaded, so that state loaded earlier
        // is not overwritten before the flags are set.
        if (!maintenanceManager.IsLoaded)
          maintenanceManager.Load(projectTransaction);

        // A newly built project has nothing to clean, so these maintenance steps are marked as
        // done and saved to prevent them from running on the project.
        maintenanceManager.CoordinateSystemsCleaned = true;
        maintenanceManager.DataSourcesCleaned = true;
        maintenanceManager.EllipsoidsCleaned = true;

        maintenanceManager.Save(projectTransaction);
      }
    }
  }
}
