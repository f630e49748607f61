using System.Diagnostics.CodeAnalysis;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Shell.ViewModels
{
  /// <summary>
  /// InventoryViewModel class.
  /// </summary>
  public sealed class InventoryViewModel : Caliburn.Micro.PropertyChangedBase
  {
    /// <summary>
    /// Storage for IsChecked property.
    /// </summary>
    private bool isChecked;

    /// <summary>
    /// Storage for Inventory property.
    /// </summary>
    private Inventory inventory;

    /// <summary>
    /// Initializes a new instance of the InventoryViewModel class.
    /// </summary>
    /// <param name="inventory">The inventory.</param>
    public InventoryViewModel(Inventory inventory)
    {
      // The inventory is stored without a null check, so a null here surfaces only later, when
      // InventoryName is read.
      this.Inventory = inventory;
    }

    /// <summary>
    /// Gets the inventory.
    /// </summary>
    /// <value>Returns a <see cref="Inventory"/>.</value>
    public Inventory Inventory
    {
      get
      {
        return this.inventory;
      }

      private set
      {
        this.inventory = value;
      }
    }

    /// <summary>
    /// Gets the name.
    /// </summary>
    /// <value>Returns a string.</value>
    public string InventoryName
    {
      get
      {
        // Reads through Inventory.Definition on every call, so a null inventory or definition
        // throws here rather than yielding an empty name.
        return this.Inventory.Definition.Name;
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether this instance is checked.
    /// </summary>
    /// <value>
    ///   <c>true</c> if this instance is checked; otherwise, <c>false</c>.
    /// </value>
    public bool IsChecked
    {
      get
      {
        return this.isChecked;
      }

      set
      {
        // Change notification is raised only when the value actually flips, so setting the same
        // value twice notifies nothing.
        if (value != this.isChecked)
        {
          this.isChecked = value;
          this.NotifyOfPropertyChange("IsActiveInventory");
        }
      }
    }
  }
}
