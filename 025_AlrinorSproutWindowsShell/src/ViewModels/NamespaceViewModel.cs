using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Alrinor.Sprout.Dom.Project;

namespace Alrinor.Sprout.Windows.Shell.ViewModels
{
  /// <summary>
  /// NamespaceViewModel class.
  /// </summary>
  public class NamespaceViewModel
  {
    /// <summary>
    /// Storage for PopulateChildren property.
    /// </summary>
    private Func<List<NamespaceViewModel>> populateChildren;

    /// <summary>
    /// Storage for Children property.
    /// </summary>
    private List<NamespaceViewModel> children;

    /// <summary>
    /// Storage for IsSelectable property.
    /// </summary>
    private bool isSelectable;

    /// <summary>
    /// Storage for Name property.
    /// </summary>
    private string name;

    /// <summary>
    /// Storage for Path property.
    /// </summary>
    private string path;

    /// <summary>
    /// Storage for Storage property.
    /// </summary>
    private IStorageReference storage;

    /// <summary>
    /// Gets the children.
    /// </summary>
    /// <value>Returns a ICollection of NamespaceViewModels.</value>
    public ICollection<NamespaceViewModel> Children
    {
      get
      {
        // Children are built once, on first read, and then cached. Replacing PopulateChildren
        // after that first read has no effect on this node.
        if (this.children == null)
        {
          if (this.PopulateChildren != null)
          {
            // A populate function that returns null still yields an empty list, so callers never
            // see a null collection.
            this.children = this.PopulateChildren() ?? new List<NamespaceViewModel>(0);
          }
          else
          {
            // With no populate function the node is a leaf with an empty, writable list rather
            // than null.
            this.children = new List<NamespaceViewModel>(0);
          }
        }

        // The cached list itself is returned, so items added or removed through this collection
        // persist on the node.
        return this.children;
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether this instance is selectable.
    /// </summary>
    /// <value>Returns a bool.</value>
    public bool IsSelectable
    {
      get
      {
        return this.isSelectable;
      }

      set
      {
        this.isSelectable = value;
      }
    }

    /// <summary>
    /// Gets or sets the name.
    /// </summary>
    /// <value>Returns a string.</value>
    public string Name
    {
      get
      {
        return this.name;
      }

      set
      {
        this.name = value;
      }
    }

    /// <summary>
    /// Gets or sets the path.
    /// </summary>
    /// <value>Returns a string.</value>
    public string Path
    {
      get
      {
        return this.path;
      }

      set
      {
        this.path = value;
      }
    }

    /// <summary>
    /// Gets or sets the populate children function.
    /// </summary>
    /// <value>Returns a Func of List of NamespaceViewModels.</value>
    public Func<List<NamespaceViewModel>> PopulateChildren
    {
      get
      {
        return this.populateChildren;
      }

      // The function is called at most once per node, and only if it is set before Children is
      // first read.
      set
      {
        this.populateChildren = value;
      }
    }

    /// <summary>
    /// Gets or sets the storage.
    /// </summary>
    /// <value>Returns an <see cref="IStorageReference"/>.</value>
    public IStorageReference Storage
    {
      get
      {
        return this.storage;
      }

      set
      {
        this.storage = value;
      }
    }
  }
}
