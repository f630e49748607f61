using System;

namespace Alrinor.Sprout.Workspace.Project
{
  using Alrinor.Sprout.Dom.Project;

  /// <summary>
  /// Provides information to the <see cref="WorkspaceManager.ProjectRegistering"/> event.
  /// </summary>
  public sealed class ProjectRegisteringEventArgs : ProjectReferenceEventArgs
  {
    private readonly Inventory inventory;

    /// <summary>
    /// The base constructor runs first, so a null projectReference is reported before a null
    /// inventory.
    /// </summary>
    internal ProjectRegisteringEventArgs(Inventory inventory, IProjectReference projectReference) :
      base(projectReference)
    {
      // Rejecting null keeps Inventory non-null for handlers, matching the base class's rule for
      // the project reference.
      if (null == inventory)
        throw new ArgumentNullException("inventory");

      this.inventory = inventory;
    }

    /// <summary>
    /// Gets the inventory.
    /// </summary>
    public Inventory Inventory
    {
      get { return this.inventory; }
    }
  }
}
