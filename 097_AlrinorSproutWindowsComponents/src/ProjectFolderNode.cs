using System.IO;
using System.Linq;
using System.Windows;

using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Windows.Components.Properties;
using Alrinor.Sprout.Windows.Controls.Telerik;

namespace Alrinor.Sprout.Windows.Components
{
  /// <summary>
  /// Navigation tree special node pointing to the project folder.
  /// </summary>
  internal class ProjectFolderNode : IDirectoryTreeSpecialNode
  {
    #region Private Fields

    private readonly string completePath;
    private readonly DirectoryInfo[] directories;
    private readonly string groupHeader;
    private readonly bool hideFromRecent;
    private readonly string imageKey;

    #endregion Private Fields

    #region Public Constructors

    /// <summary>
    /// All values are captured at construction, so the node describes the project that was active
    /// at that moment.
    /// </summary>
    public ProjectFolderNode()
    {
      // The project folder is the directory that holds the active project's local database file.
      // This requires an active project when the node is created.
      this.completePath = System.IO.Path.GetDirectoryName(ProjectPerspective.ActiveProject.Catalog.Storage.LocalDatabasePath());
      // Only immediate subfolders are listed, and hidden or system folders are left out. The array
      // is built once here, so folders created or removed later are not reflected until a new node
      // is constructed.
      this.directories = new DirectoryInfo(this.completePath).EnumerateDirectories().Where(d => !d.Attributes.HasFlag(FileAttributes.Hidden) && !d.Attributes.HasFlag(FileAttributes.System)).ToArray();
      this.groupHeader = Properties.Resources.ProjectFolderNode_ProjectFolderNode_Active_Project;
      this.hideFromRecent = true;
      this.imageKey = "project.sprproj-Small";
    }

    #endregion Public Constructors

    #region Public Properties

    /// <summary>
    /// Complete path to project folder.
    /// </summary>
    public string CompletePath
    {
      get
      {
        return this.completePath;
      }
    }

    /// <summary>
    /// Child directories of view.
    /// </summary>
    public DirectoryInfo[] Directories
    {
      get
      {
        return this.directories;
      }
    }

    /// <summary>
    /// Header for group.
    /// </summary>
    public string GroupHeader
    {
      get
      {
        return this.groupHeader;
      }
    }

    /// <summary>
    /// If true, items pointing to this directory should not be
    /// stored in the recent places item data source.
    /// </summary>
    public bool HideFromRecent
    {
      get
      {
        return this.hideFromRecent;
      }
    }
   
    /// <summary>
    /// Gets base path used when set hide from most frequently used items list.
    /// </summary>
    public string HideFromRecentBasePath
    {
      get
      {
        // This is the same path as CompletePath, so recent-place entries are hidden for the
        // project folder.
        return this.completePath;
      }
    }

    /// <summary>
    /// Image key to use when this view is added to the menu.
    /// </summary>
    public string ImageKey
    {
      get
      {
        return this.imageKey;
      }
    }

    /// <summary>
    /// View for group box.
    /// </summary>
    FrameworkElement IDirectoryTreeSpecialNode.GroupView
    {
      get
      {
        // Null means this node supplies no custom group view.
        return null;
      }
    }

    /// <summary>
    /// ViewModel for group box.
    /// </summary>
    Caliburn.Micro.PropertyChangedBase IDirectoryTreeSpecialNode.GroupViewModel
    {
      get
      {
       // Null means this node supplies no group view model.
       return null;
      }
    }

    /// <summary>
    /// Special directory key. This is unique for this node
    /// </summary>
    public string SpecialDirectoryKey 
    {
      // This must stay distinct from other special nodes' keys, since the summary above declares
      // it unique for this node.
      get { return "__project__folder"; }
    }

    #endregion Public Properties
  }
}
