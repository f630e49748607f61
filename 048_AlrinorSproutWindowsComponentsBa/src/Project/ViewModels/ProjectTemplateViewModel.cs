/*
 * Represents one project template file for the backstage view, opening its project perspective
 * lazily on first use and deriving the code table, transformation set, settings and metadata from
 * that one load. Read-only state is also checked lazily from the file system. Both loads turn any
 * exception into a null or read-only result rather than throwing. A shared default instance built
 * without a file has no perspective and reports read-only. Dispose disposes the perspective only
 * if it was already loaded, and Delete disposes it before removing the file.
 */
using System;
using System.IO;
using System.Linq;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Windows.Components.Backstage.Project.ViewModels
{
  using Alrinor.Sprout.Dom.Coding;
  using Alrinor.Sprout.Dom.CoordinateSystems;
  using Alrinor.Sprout.Dom.Persistence.Settings;
  using Alrinor.Sprout.Dom.Project;
  using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
  using Alrinor.Sprout.Windows.Components.Backstage.Properties;
  using Alrinor.Sprout.Workspace;
  using Alrinor.Sprout.Workspace.Project;

  using global::Caliburn.Micro;

  public sealed class ProjectTemplateViewModel : PropertyChangedBase, IDisposable
  {
    public ProjectTemplateViewModel(string fileName)
    {
      // Both null and empty names throw, so every file-based instance has a usable path.
      if (string.IsNullOrEmpty(fileName))
        throw new ArgumentNullException("fileName");

      this.fileName = fileName;
      Name = Path.GetFileNameWithoutExtension(this.fileName);
      // The factory runs at most once; its result, including null, is cached and shared by the
      // code table, transformation set, metadata and settings getters.
      projectPerspective = new Lazy<ProjectPerspective>(
        () =>
        {
          // Disposal before the first access makes the load return null without touching the file,
          // and that null stays cached.
          if (isDisposed)
            return null;

          try
          {
            StorageReference storage = StorageReference.CreateFromFilename(fileName);
            // The catalog and the read unit are closed on return; the perspective returned is
            // built from its own project catalog and outlives them.
            using (var catalog = InventoryCatalog.Create(storage))
            {
              using (var operationUnit = catalog.BeginRead())
              {
                // Only the first project reference is used; with none, the template yields no
                // perspective.
                var projectReference = operationUnit.Get<ProjectReference>().FirstOrDefault();
                if (projectReference != null)
                {
                  projectReference.Storage = storage;
                  return ProjectPerspective.Create(ProjectCatalog.Create(projectReference));
                }
                return null;
              }
            }
          }
          catch (Exception)
          {
            // Any failure reads as "no perspective", which the dependent getters pass on as null.
            return null;
          }
        });
      isReadOnly = new Lazy<bool>(
        () =>
        {
          // A missing file counts as read-only, so ImageKey reports "InvalidStorage" for it.
          if (!File.Exists(fileName))
            return true;

          try
          {
            return new FileInfo(fileName).IsReadOnly;
          }
          catch (Exception)
          {
            return true;
          }
        });
      codeTable = new Lazy<ICodeTable>(
        () =>
        {
          var perspective = projectPerspective.Value;
          if (perspective == null)
            return null;

          var codeLookupTable = perspective.CodeLookupTable;
          return codeLookupTable == null ? null : codeLookupTable.CodeTables.FirstOrDefault();
        });
      transformationSet = new Lazy<ITransformationSet>(
        () =>
        {
          var perspective = projectPerspective.Value;
          if (perspective == null)
            return null;

          var transformationSetProvider = perspective.TransformationSetProvider;
          return transformationSetProvider == null ? null : transformationSetProvider.Master;
        });
    }

    /// <summary>
    /// Leaves fileName and every lazy except isReadOnly null, which is why the getters check the
    /// lazy fields before reading them.
    /// </summary>
    private ProjectTemplateViewModel()
    {
      isReadOnly = new Lazy<bool>(() => true);
    }

    public static ProjectTemplateViewModel DefaultProjectTemplateViewModel
    {
      get { return defaultProjectTemplateViewModel; }
    }

    public ICodeTable CodeTable
    {
      get
      {
        var lazyCodeTable = codeTable;
        return lazyCodeTable == null ? null : lazyCodeTable.Value;
      }
    }

    public string ImageKey
    {
      get
      {
        // Predefined wins regardless of the file, for example giving "ProjectTemplate" even if
        // read-only; otherwise a writable file gives "ProjectLocation", and a read-only or missing
        // one gives "InvalidStorage".
        return IsPredefined
          ? "ProjectTemplate"
          : !IsReadOnly
              ? "ProjectLocation"
              : "InvalidStorage";
      }
    }

    public bool IsPredefined
    {
      get { return isPredefined; }
      private set { isPredefined = value; }
    }

    public bool IsReadOnly
    {
      get { return isReadOnly.Value; }
    }

    public string Name
    {
      get { return name; }
      private set { name = value; }
    }

    /// <summary>
    /// The template file the entry was made from (what the recent new-project settings remember).
    /// </summary>
    public string Location
    {
      get { return fileName; }
    }

    public IPerspective Perspective
    {
      get
      {
        var lazyProjectPerspective = projectPerspective;
        return lazyProjectPerspective == null ? null : lazyProjectPerspective.Value;
      }
    }

    public IProjectMetadata ProjectMetadata
    {
      get
      {
        var lazyProjectPerspective = projectPerspective;
        if (lazyProjectPerspective == null)
        {
          return null;
        }

        var perspective = lazyProjectPerspective.Value;
        return (perspective == null ? null : perspective.ProjectMetadata);
      }
    }

    public IProjectSettings ProjectSettings
    {
      get
      {
        var lazyProjectPerspective = projectPerspective;
        if (lazyProjectPerspective == null)
        {
          return null;
        }

        var perspective = lazyProjectPerspective.Value;
        if (perspective == null)
        {
          return null;
        }

        var projectSettings = perspective.ProjectSettings;
        return (projectSettings == null ? null : projectSettings.Current);
      }
    }

    public ITransformationSet TransformationSet
    {
      get
      {
        var lazyTransformationSet = transformationSet;
        return lazyTransformationSet == null ? null : lazyTransformationSet.Value;
      }
    }

    public IUnitSettings UnitSettings
    {
      get
      {
        var lazyProjectSettings = ProjectSettings;
        // Null when there is no perspective or it has no project settings.
        return lazyProjectSettings == null ? null : lazyProjectSettings.UnitSettings;
      }
    }

    public void Delete(bool moveToRecycleBin)
    {
      // The default instance has no file name and returns here, so deleting it does nothing.
      if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
      {
        return;
      }

      // Reading Perspective starts the load if it has not run yet, so the perspective is disposed
      // before the file is removed.
      var perspective = Perspective;
      if (perspective != null)
      {
        perspective.Dispose();
      }

      FileUtils.Delete(fileName, moveToRecycleBin);
    }

    public void Dispose()
    {
      isDisposed = true;

      // Checking IsValueCreated first avoids starting a load merely to dispose its result.
      if (projectPerspective != null && projectPerspective.IsValueCreated && projectPerspective.Value != null)
      {
        projectPerspective.Value.Dispose();
      }
    }

    private readonly Lazy<ICodeTable> codeTable;
    private readonly string fileName;
    private readonly Lazy<bool> isReadOnly;
    private readonly Lazy<ProjectPerspective> projectPerspective;
    private readonly Lazy<ITransformationSet> transformationSet;
    private bool isDisposed;
    /// <summary>
    /// Built with the private constructor, so it has no file, no perspective and reports read-only.
    /// </summary>
    private static readonly ProjectTemplateViewModel defaultProjectTemplateViewModel = new ProjectTemplateViewModel();
    private bool isPredefined;
    private string name;
  }
}
