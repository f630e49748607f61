namespace Alrinor.Sprout.Windows.Components.ViewModels
{
  using System;
  using System.Diagnostics.CodeAnalysis;
  using System.IO;

  using Alrinor.Sprout.ComponentModel.ViewModels;
  using Alrinor.Sprout.Dom;
  using Alrinor.Sprout.Dom.Project;
  using Alrinor.Sprout.Math.Units;
  using Alrinor.Sprout.Windows.Components.Properties;
  using Alrinor.Sprout.Workspace.Session;

  /// <summary>
  /// Encapsulates a project reference in a grid.
  /// </summary>
  public sealed class ProjectReferenceViewModel : BaseViewModel
  {
    /// <summary>
    /// The project meta data.
    /// </summary>
    private readonly IProjectMetadata metadata;

    /// <summary>
    /// The project reference.
    /// </summary>
    private readonly IProjectReference reference;

    /// <summary>
    /// Is this the currently active project?
    /// </summary>
    private bool isProjectActive;

    /// <summary>
    /// Shows the given project reference with its metadata.
    /// </summary>
    public ProjectReferenceViewModel(IProjectReference reference)
    {
      this.reference = reference ?? throw new ArgumentNullException(nameof(reference));
      this.metadata = reference.ProjectMetadata;
    }

    /// <summary>
    /// Gets the comments.
    /// </summary>
    public string Comments
    {
      get
      {
        return this.metadata.Comments;
      }
    }

    /// <summary>
    /// Gets the created.
    /// </summary>
    public string Created
    {
      get
      {
        return DateTimeFormatter.Default.ToString(this.metadata.Created);
      }
    }

    /// <summary>
    /// Gets the created.
    /// </summary>
    public DateTime CreatedDateTime
    {
      get
      {
        return this.metadata.Created;
      }
    }

    /// <summary>
    /// Gets the customer contact number.
    /// </summary>
    public string CustomerContactNumber
    {
      get
      {
        return this.metadata.CustomerContactNumber;
      }
    }

    /// <summary>
    /// Gets the customer contact person.
    /// </summary>
    public string CustomerContactPerson
    {
      get
      {
        return this.metadata.CustomerContactPerson;
      }
    }

    /// <summary>
    /// Gets the customer email.
    /// </summary>
    public string CustomerEmail
    {
      get
      {
        return this.metadata.CustomerEmail;
      }
    }

    /// <summary>
    /// Gets the customer ID.
    /// </summary>
    public string CustomerId
    {
      get
      {
        return this.metadata.CustomerId;
      }
    }

    /// <summary>
    /// Gets the customer skype.
    /// </summary>
    public string CustomerSkype
    {
      get
      {
        return this.metadata.CustomerSkype;
      }
    }

    /// <summary>
    /// Gets the customer website.
    /// </summary>
    public string CustomerWebsite
    {
      get
      {
        return this.metadata.CustomerWebsite;
      }
    }

    /// <summary>
    /// Gets the description.
    /// </summary>
    public string Description
    {
      get
      {
        return this.metadata.Description;
      }
    }

    /// <summary>
    /// Gets the file name.
    /// </summary>
    public string FileName
    {
      get
      {
        // The file name is the full local database path, not only the leaf name.
        return this.Reference.Storage.LocalDatabasePath();
      }
    }

    /// <summary>
    /// Is this a deleted local project?
    /// </summary>
    public bool IsDeletedLocalProject
    {
      get
      {
        // Only local storage can count as deleted; a non-local reference is never reported
        // missing, even though no file is checked for it.
        return this.Reference.Storage.IsLocal() && !File.Exists(this.Reference.Storage.LocalDatabasePath());
      }
    }

    /// <summary>
    /// Is this a pinnable project?
    /// </summary>
    public bool IsPinnable
    {
      get
      {
        return !this.IsPinned;
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether this instance is pinned.
    /// </summary>
    public bool IsPinned
    {
      get
      {
        return this.reference.ProjectMetadata.IsPinned;
      }

      set
      {
        // Setting the same value returns early, so no notifications are raised and no update is
        // sent to the project manager.
        if (value.Equals(this.reference.ProjectMetadata.IsPinned))
        {
          return;
        }

        // Changing the flag alone is not enough: the grid rows bound to PinnedText and IsPinnable
        // derive from IsPinned, so all three must be raised or those cells stay stale.
        this.reference.ProjectMetadata.IsPinned = value;
        this.NotifyOfPropertyChange("IsPinned");
        this.NotifyOfPropertyChange("PinnedText");
        this.NotifyOfPropertyChange("IsPinnable");
        // The change is persisted only through the active session's project manager, after the
        // notifications; this assumes a session is active whenever a row can be pinned.
        SessionManager.Instance.ActiveSession.ProjectManager.Update(this.reference);
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether this instance is project active.
    /// </summary>
    public bool IsProjectActive
    {
      get
      {
        return this.isProjectActive;
      }

      set
      {
        // Only a real change raises IsProjectActive.
        if (this.isProjectActive == value)
        {
          return;
        }

        this.isProjectActive = value;
        this.NotifyOfPropertyChange("IsProjectActive");
      }
    }

    /// <summary>
    /// Gets if the project file is available or not.
    /// </summary>
    public bool IsProjectFileAvailable
    {
      get 
      { 
        return !this.IsDeletedLocalProject;
      }
    }

    /// <summary>
    /// Gets a value indicating whether this instance is project read only.
    /// </summary>
    public bool IsProjectReadOnly
    {
      get
      {
        try
        {
          // FileInfo can throw for a null, empty or malformed path, which the catch turns into
          // "not read-only".
          var x = new FileInfo(this.FileName);
          // A missing file is reported as writable, not read-only, so a deleted project does not
          // also show as locked.
          return x.Exists && x.IsReadOnly;
        }
        catch
        {
          return false;
        }
      }
    }

    /// <summary>
    /// Gets the last accessed.
    /// </summary>
    public string LastAccessed
    {
      get
      {
        // The "last accessed" text is taken from the last-modified time, not from any access time.
        return DateTimeFormatter.Default.ToString(this.metadata.LastModified);
      }
    }

    /// <summary>
    /// Gets the last accessed date time.
    /// </summary>
    public DateTime LastAccessedDateTime
    {
      get
      {
        return this.metadata.LastModified;
      }
    }

    /// <summary>
    /// Gets the location.
    /// </summary>
    public string Location
    {
      get
      {
        return Resources.Default;
      }
    }

    /// <summary>
    /// Gets the text displayed on the pinned column cell for this row.
    /// </summary>
    public string PinnedText
    {
      get
      {
        // The pinned column groups rows by these two labels.
        if (this.IsPinned)
        {
          return Resources.Pinned_Projects;
        }

        return Resources.Projects;
      }
    }

    /// <summary>
    /// Gets the preview image.
    /// </summary>
    public byte[] PreviewImage
    {
      get
      {
        return this.metadata.PreviewImage;
      }
    }

    /// <summary>
    /// Gets the name.
    /// </summary>
    public string ProjectName
    {
      get
      {
        return this.metadata.Name;
      }
    }

    /// <summary>
    /// Gets the project owner.
    /// </summary>
    public string ProjectOwner
    {
      get
      {
        return this.metadata.ProjectOwner;
      }
    }

    /// <summary>
    /// Gets the reference.
    /// </summary>
    public IProjectReference Reference
    {
      get
      {
        return this.reference;
      }
    }

    /// <summary>
    /// Gets the size.
    /// </summary>
    public double Size
    {
      get
      {
        // NaN marks "no size" for non-local projects and missing files, so the grid can tell them
        // apart from a real empty file of size 0.
        if (!this.Reference.Storage.IsLocal())
        {
          return double.NaN;
        }

        var fileName = this.Reference.Storage.LocalDatabasePath();
        if (!File.Exists(fileName))
        {
          return double.NaN;
        }

        var file = new FileInfo(fileName);

        // Bytes to mebibytes: 1048576 = 1024 * 1024, so a 5242880-byte database shows as 5.0.
        return file.Length / 1048576.0;
      }
    }

    /// <summary>
    /// Gets the storage.
    /// </summary>
    public IStorageReference Storage
    {
      get
      {
        return this.reference.Storage;
      }
    }

    /// <summary>
    /// Gets the surveyor email.
    /// </summary>
    public string SurveyorEmail
    {
      get
      {
        return this.metadata.SurveyorEmail;
      }
    }

    /// <summary>
    /// Gets the name of the surveyor.
    /// </summary>
    public string SurveyorName
    {
      get
      {
        return this.metadata.SurveyorName;
      }
    }

    /// <summary>
    /// Gets the surveyor number.
    /// </summary>
    public string SurveyorNumber
    {
      get
      {
        return this.metadata.SurveyorNumber;
      }
    }

    /// <summary>
    /// Gets the tags.
    /// </summary>
    public string Tags
    {
      get
      {
        return this.metadata.Tags;
      }
    }
  }
}
