using System;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components
{
  /// <summary>
  /// Represents a <see cref="LabeledEntity"/> that additionally
  /// has a <see cref="ImageKey"/> that is a graphical representation
  /// of an <see cref="IMetadataProvider"/>.
  /// </summary>
  public sealed class LabeledEntity
  {
    // Is the representation of the enity
    private readonly Alrinor.Sprout.Dom.Features.EntityRepresentation entityRepresentation;

    /// <summary>
    /// Set only by the assembler constructor; it stays null in every other case, and HasAssembler
    /// tells callers which kind they have.
    /// </summary>
    private Func<ISproutDomainViewModel, IObjectReference> assembler;

    private IEntity root;
    private IObjectReference reference;
    private IMetadataProvider entity;

    #region Constructors

    /// <summary>
    /// Constructs a <see cref="LabeledEntity"/>.
    /// </summary>
    /// <param name="root">root as <see cref="IEntity"/></param>
    /// <param name="objectReference">The reference <see cref="IObjectReference"/>.</param>
    /// <param name="perspective">The perspective.</param>
    public LabeledEntity(IEntity root, IObjectReference objectReference, Workspace.IPerspective perspective)
    {
      // The reference is resolved against this root, so both must be set before GetLeaf runs.
      this.Root = root;
      this.Reference = objectReference;

      // Entity is the leaf the reference points to under root, not root itself.
      this.Entity = objectReference.GetLeaf<IMetadataProvider>(root);
      // The label and icon key come from the perspective, so the same entity can show differently
      // in each perspective.
      this.entityRepresentation = this.Entity.Representation(perspective);
    }

    /// <summary>
    /// Constructs a <see cref="LabeledEntity"/>.
    /// </summary>
    /// <param name="root">The root.</param>
    /// <param name="assembler">The assembler.</param>
    /// <param name="representation">The RepresentationAdapter.</param>
    public LabeledEntity(
      IEntity root,
      Func<ISproutDomainViewModel, IObjectReference> assembler,
      Alrinor.Sprout.Dom.Features.EntityRepresentation representation)
    {
      // Reference and Entity stay null until CreateAndAssign runs the assembler; Entity is never
      // filled in by this constructor.
      this.Root = root;
      this.assembler = assembler;
      this.entityRepresentation = representation;
    }

    /// <summary>
    /// Constructs a <see cref="LabeledEntity"/>.
    /// </summary>
    /// <param name="root">The root.</param>
    /// <param name="objectReference">The reference <see cref="IObjectReference"/>.</param>
    /// <param name="representation">The RepresentationAdapter.</param>
    public LabeledEntity(IEntity root, IObjectReference objectReference, Alrinor.Sprout.Dom.Features.EntityRepresentation representation)
    {
      this.Root = root;
      this.Reference = objectReference;

      // Same resolution as the perspective constructor, but with a representation supplied by the
      // caller.
      this.Entity = objectReference.GetLeaf<IMetadataProvider>(root);
      this.entityRepresentation = representation;
    }

    /// <summary>
    /// Constructs a <see cref="LabeledEntity"/>.
    /// </summary>
    /// <param name="entity">The entity.</param>
    /// <param name="representation">The RepresentationAdapter.</param>
    public LabeledEntity(IEntity entity, Alrinor.Sprout.Dom.Features.EntityRepresentation representation)
    {
      this.Entity = entity;
      // Here the entity is its own root, so the reference built from it points at itself.
      this.Reference = ObjectReference.Create(entity);

      this.Root = entity;
      this.entityRepresentation = representation;
    }

    #endregion Constructors

    #region Properties

    /// <summary>
    /// Gets a value indicating whether this instance has a assembler.
    /// </summary>
    /// <value>
    /// <c>true</c> if this instance has a assembler; otherwise, <c>false</c>.
    /// </value>
    public bool HasAssembler => this.assembler != null;

    /// <summary>
    /// Gets the root of the labeled entity.
    /// </summary>
    /// <value>
    /// The root as <see cref="IEntity"/>.
    /// </value>
    public IEntity Root
    {
      get => this.root;
      private set
      {
        this.root = value;
      }
    }

    /// <summary>
    /// Gets the reference.
    /// </summary>
    /// <value>
    /// The reference as <see cref="IObjectReference"/>.
    /// </value>
    public IObjectReference Reference
    {
      get => this.reference;
      private set
      {
        this.reference = value;
      }
    }

    /// <summary>
    /// Gets an entity.
    /// </summary>
    public IMetadataProvider Entity
    {
      get => this.entity;
      private set
      {
        this.entity = value;
      }
    }

    /// <summary>
    /// Gets the image key as <see cref="String"/>
    /// </summary>
    /// <value>
    /// The image key.
    /// </value>
    public string ImageKey => this.entityRepresentation.ImageKey;

    /// <summary>
    /// Gets the label as <see cref="String"/>
    /// </summary>
    /// <value>
    /// The label.
    /// </value>
    public string Label => this.entityRepresentation.Label;

    #endregion Properties

    #region Public methods

    /// <summary>
    /// Method to use for debugging purpose
    /// </summary>
    /// <returns>Returns the <see cref="String"/> <see cref="Label"/>.</returns>
    public override string ToString()
    {
      // Returns the same text as Label, so debugger views match the displayed text.
      return this.entityRepresentation.Label;
    }

    /// <summary>
    /// Create and assign the reference based on the given data
    /// </summary>
    /// <param name="boxedRoot">The mapping root.</param>
    public void CreateAndAssign(ISproutDomainViewModel boxedRoot)
    {
      // Needs a LabeledEntity built with an assembler; if HasAssembler is false, this throws
      // NullReferenceException. Calling it again replaces the earlier reference.
      this.Reference = this.assembler(boxedRoot);
      this.Entity = this.Reference.GetLeaf<IMetadataProvider>(this.Root);
    }

    #endregion Public methods
  }
}
