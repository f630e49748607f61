namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
  using System;
  using System.Diagnostics.CodeAnalysis;

  using Caliburn.Micro;

  using Alrinor.Sprout.Dom;
  using Alrinor.Sprout.Math;
  using Alrinor.Sprout.Model;
  using Alrinor.Sprout.Windows.Components.Contracts;
  using Alrinor.Sprout.Workspace;
  using Alrinor.Sprout.Dom.Features;

  /// <summary>
  ///   PropertyGridItem class for the ProjectPropertyGridView. Used to bind the ComboBox in the view.
  /// </summary>
  public sealed class PropertyGridItem : PropertyChangedBase, IDomainObjectContainer
  {
    #region Fields

    /// <summary>
    ///   Label displayed on the UI
    /// </summary>
    private string label;

    /// <summary>
    ///   Key to identify the image
    /// </summary>
    private string imageKey;

    /// <summary>
    ///   Domain object associated with this item (PropertyCalculation)
    /// </summary>
    private readonly IDomainObject domainObject;

    /// <summary>
    ///   Entity hosts the corresponding PropertyCalculation
    /// </summary>
    private readonly IEntity entity;

    /// <summary>
    ///   Encapsulates reference to underlying DomainObject.
    /// </summary>
    private IObjectReference eRef;

    private SelectedItem selectionItem;

    #endregion

    #region Constructors and Destructors

    /// <summary>
    ///   Initializes a new instance of the <see cref="PropertyGridItem" /> class.
    /// </summary>
    /// <param name="item"> Selected item, not null. </param>
    /// <param name="activePerspective"> The active perspective. </param>
    public PropertyGridItem(SelectedItem item, IPerspective activePerspective)
    {
      this.SelectionItem = item;
      // Without an object provider no reference or entity is resolved, so ERef and Entity stay
      // null.
      if (item.ObjectProvider != null)
      {
        // The cast throws InvalidCastException when the selection's reference is not an
        // IObjectReference.
        this.ERef = (IObjectReference)item.ObjectReference;
        // The provider's root is preferred; the active perspective's resolver is used only when
        // that root is not an IEntity, so activePerspective may be null only when the root is one.
        this.entity = (item.ObjectProvider.Root as IEntity) ?? activePerspective.Resolver.FindRoot<IEntity>(this.ERef);
      }
    }

    /// <summary>
    ///   Initializes a new instance of the <see cref="PropertyGridItem" /> class.
    /// </summary>
    /// <param name="entity"> Not null. Entity hosts the corresponding PropertyCalculation. </param>
    /// <param name="representation"> An EntityRepresentation </param>
    public PropertyGridItem(IEntity entity, EntityRepresentation representation)
    {
      // The reference is built from the entity itself, so the selection created next always points
      // at that entity.
      this.ERef = (IObjectReference)ObjectReference.Create(entity);
      this.SelectionItem = new SelectedItem(this.ERef);
      // A null representation leaves ImageKey and Label null.
      if (representation != null)
      {
        this.ImageKey = representation.ImageKey;
        this.Label = representation.Label;
      }
      this.entity = entity;
    }
    #endregion

    #region Public Properties

    /// <summary>
    ///   Gets the domain object.
    /// </summary>
    public IDomainObject DomainObject
    {
      get
      {
        return this.domainObject;
      }
    }

    /// <summary>
    ///   Gets the entity.
    /// </summary>
    public IEntity Entity
    {
      get
      {
        return this.entity;
      }
    }

    /// <summary>
    ///   Gets or sets the e ref.
    /// </summary>
    public IObjectReference ERef
    {
      get
      {
        return this.eRef;
      }
      set
      {
        this.eRef = value;
      }
    }

    /// <summary>
    /// Key to identify the image
    /// </summary>
    public string ImageKey
    {
      get
      {
        return this.imageKey;
      }
      set
      {
        if (!string.Equals(this.imageKey, value))
        {
          this.imageKey = value;
          // Substring(4) strips the "set_" prefix of the setter's method name, so "set_ImageKey"
          // notifies "ImageKey".
          this.NotifyOfPropertyChange(System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4));
        }
      }
    }

    /// <summary>
    /// Label to display on the UI
    /// </summary>
    public string Label
    {
      get
      {
        return this.label;
      }
      set
      {
        if (!string.Equals(this.label, value))
        {
          this.label = value;
          // Gives "Label" from "set_Label", as in ImageKey.
          this.NotifyOfPropertyChange(System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4));
        }
      }
    }

    /// <summary>
    ///   Gets the DOM root object of the source of the target.
    /// </summary>
    public IEntity Root
    {
      get
      {
        // Read from the selection on every call, so after Clear this returns null while Entity
        // still returns the stored entity.
        var selectedItem = this.SelectionItem;
        if (selectedItem != null)
        {
          var provider = selectedItem.ObjectProvider;
          if (provider != null)
          {
            return provider.Root as IEntity;
          }
        }

        return null;
      }
    }

    /// <summary>
    ///   Gets the selection item.
    /// </summary>
    public SelectedItem SelectionItem
    {
      get
      {
        return this.selectionItem;
      }
      private set
      {
        this.selectionItem = value;
      }
    }

    #endregion

    /// <summary>
    ///   Clears this instance.
    /// </summary>
    internal void Clear()
    {
      // Only the first call has an effect; later calls find SelectionItem null and return.
      if (this.SelectionItem != null)
      {
        // Fields are cleared directly, so no property change notification is raised for ImageKey
        // or Label.
        this.imageKey = null;
        this.label = null;
        this.SelectionItem = null;
      }
    }
  }
}
