namespace Alrinor.Sprout.Windows.Components.ViewModels
{
  using System;
  using System.Linq;
  using System.Windows;
  using Caliburn.Micro;
  using Alrinor.Sprout.ComponentModel.ViewModels;
  using Alrinor.Sprout.Dom;
  using Telerik.Windows.Controls;
  using Alrinor.Sprout.Dom.Bim;
  using Alrinor.Sprout.Dom.Extended;
  using Alrinor.Sprout.Dom.Persistence;
  using Alrinor.Sprout.ComponentModel;
  using Alrinor.Sprout.Model;
  using Alrinor.Sprout.Windows.Controls.Telerik;
  using System.Windows.Controls;
  using Alrinor.Sprout.Windows.Components.Contracts;
  using Alrinor.Sprout.Utility;
  using Alrinor.Sprout.Dom.Features;

  /// <summary>
  /// IfcCategoryGridViewModel.
  /// </summary>
  public sealed class IfcCategoryGridViewModel : IfcObjectGridViewModel
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="IfcCategoryGridViewModel"/> class.
    /// </summary>
    /// <param name="domainItemViewModelContext">Context.</param>
    public IfcCategoryGridViewModel(
      DomainItemViewModelContext domainItemViewModelContext,
      IIfcObject ifcObject,
      EntityRepresentation entityRepresentation,
      IIfcModel ifcModel)
      : base(domainItemViewModelContext, ifcObject, entityRepresentation, ifcModel)
    {
    }

    /// <summary>
    /// Gets an informal name for the filter. For debugging purposes.
    /// </summary>
    /// <returns>The name of the filter.</returns>
    public override string FilterName
    {
      get
      {
        // The type name is appended so that two categories with the same name but different types
        // give different filter text.
        return base.FilterName + this.TypeName;
      }
    }

    /// <summary>
    /// Called to update the IfcObject with the new modifications.
    /// </summary>
    /// <param name="modifiedIfcObject">The modified IfcObject.</param>
    /// <param name="entityRepresentation">The entity representation.</param>
    /// <exception cref="NotSupportedException">Cannot update an IfcCategory from another entity</exception>
    public override void UpdateIfcObject(IfcObject modifiedIfcObject, EntityRepresentation entityRepresentation)
    {
      // Updates from another entity are always refused, so a category row keeps the object it was
      // built with and changes only through ResetCategory.
      throw new NotSupportedException("Cannot update an IfcCategory from another entity");
    }

    /// <summary>
    /// Resets the category.
    /// </summary>
    /// <param name="name">The new category name.</param>
    /// <param name="typeName">The new category type name.</param>
    public void ResetCategory(string name, string typeName)
    {
      // Reset runs first so the new name and type are applied to a cleared row and are not
      // overwritten by the reset.
      this.Reset();
      this.Name = name;
      this.TypeName = typeName;
    }

    /// <summary>
    /// Called when [replace domain object].
    /// </summary>
    /// <param name="oldObject">The old object.</param>
    /// <param name="newObject">The new object.</param>
    /// <exception cref="NotSupportedException">Cannot replace an IfcCategory with another domain object.</exception>
    protected override void OnReplaceDomainObject(IDomainObject oldObject, IDomainObject newObject)
    {
      // Replacement is refused for the same reason as UpdateIfcObject: a category row is never
      // switched to another domain object.
      throw new NotSupportedException("Cannot replace an IfcCategory with another domain object.");
    }
  }
}
