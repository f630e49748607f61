namespace Alrinor.Sprout.Windows.Components.ViewModels
{
  using System;
  using System.Collections.Generic;
  using System.Globalization;
  using System.Linq;
  using System.Linq.Expressions;
  using Caliburn.Micro;
  using ComponentModel.ViewModels;
  using ComponentModel.Validation;
  using Dom;
  using Dom.Infrastructure;
  using Dom.Infrastructure.Road;
  using Dom.Persistence.Settings;
  using Alrinor.Sprout.Extensions;
  using Math;
  using Math.Units;
  using Model;
  using Properties;
  using Windows.Components.Contracts;
  using Geomatics.Infrastructure;
  using Utility;
  using Utility.Collections;
  using Utility.Comparer;
  using Alrinor.Sprout.Dom.Features;

  /// <summary>
  /// View model that represents a single instance of the <see cref="ICrossSectionConstructionPoint"/>.
  /// </summary>
  public sealed partial class CrossSectionConstructionPointGridViewModel : ValidatingGridViewModel,
    IValidationRuleProvider, ICrossSectionConstructionPointData, ISelectionExtensionProvider
  {
    #region Static Fields
    /// <summary>
    /// A shared read-only fallback is used when no document supplies unit settings.
    /// </summary>
    private static readonly UnitSettings DefaultUnitSettings = new UnitSettings().AsReadOnly<UnitSettings>();
    #endregion
    #region Fields
    private readonly FastLazy<IComparable> componentIdSorting;
    private bool canChangeUsage;

    private string componentId;
    private SideOfAlignment componentSideOfAlignment;
    private int componentSidePosition;

    private CrossSectionPointConstructionKind constructionKind;
    private EnumViewModel constructionKindViewModel;

    private readonly ICrossSection crossSection;
    private readonly ICrossSectionComponent crossSectionComponent;
    private readonly ICrossSectionComponentTemplate crossSectionComponentTemplate;
    private ICrossSectionConstructionPoint crossSectionConstructionPoint;
    private readonly ICrossSectionTemplate crossSectionTemplate;
    private double cutSlope;
    private double fillSlope;
    private double horizontalOffset;
    private readonly int indexCrossSection;
    private readonly int indexCrossSectionComponent;
    private readonly int indexCrossSectionComponentTemplate;

    private int indexCrossSectionConstructionPointIntern;
    private readonly InfrastructureDataMediator infrastructureDataMediator;
    private bool isConstructionKindReadOnly;
    private bool isCutSlopeReadOnly;
    private bool isFillSlopeReadOnly;
    private bool isHorizontalOffsetReadOnly;
    private bool isPointIdReadOnly;
    private readonly bool isPointOnCenterline;
    private bool isReferenceReadOnly;
    private bool isSlopeReadOnly;
    private bool isVerticalOffsetReadOnly;
    private bool isVirtual;
    private string message;
    private string messageImageKey;
    private FastLazy<IObjectReference> objectReference;
    private string pointId;
    private ICrossSectionConstructionPointData predecessor;
    private ICrossSectionConstructionPointData reference;

    private readonly IRoad road;
    private ICrossSectionConstructionPointData sibling;
    private double slope;
    private ICrossSectionConstructionPointData successor;
    private bool use;
    private double verticalOffset;
    #endregion
    #region Constructors and Destructors
    /// <summary>
    /// Initializes a new instance of the <see cref="CrossSectionConstructionPointGridViewModel"/> class.
    /// </summary>
    /// <param name="domainItemViewModelContext">The domain item view model context.</param>
    /// <param name="road">The road.</param>
    /// <param name="crossSection">The cross section.</param>
    /// <param name="crossSectionComponent">The cross section component.</param>
    /// <param name="crossSectionComponentTemplate">The cross section component template.</param>
    /// <param name="crossSectionConstructionPoint">The cross section construction point.</param>
    /// <param name="name">The name.</param>
    /// <param name="toolTip">The tool tip.</param>
    /// <param name="imageKey">The image key.</param>
    /// <param name="indexCrossSection">The index cross section.</param>
    /// <param name="indexCrossSectionComponent">The index cross section component.</param>
    /// <param name="indexCrossSectionConstructionPoint">The index cross section construction point.</param>
    /// <exception cref="ArgumentNullException"><paramref name="domainItemViewModelContext"/> is
    /// <see langword="null"/>.</exception>
    /// <exception cref="ArgumentNullException"><paramref name="name"/> is <see langword="null"/>.</exception>
    /// <exception cref="ArgumentNullException"><paramref name="toolTip"/> is <see langword="null"/>.</exception>
    /// <exception cref="ArgumentNullException"><paramref name="imageKey"/> is <see langword="null"/>.</exception>
    public CrossSectionConstructionPointGridViewModel(DomainItemViewModelContext domainItemViewModelContext,
      IRoad road,
      ICrossSection crossSection,
      ICrossSectionComponent crossSectionComponent,
      ICrossSectionComponentTemplate crossSectionComponentTemplate,
      ICrossSectionConstructionPoint crossSectionConstructionPoint,
      string name,
      string toolTip,
      string imageKey,
      int indexCrossSection,
      int indexCrossSectionComponent,
      int indexCrossSectionConstructionPoint)
      : this(domainItemViewModelContext, road, crossSection, crossSectionComponent, crossSectionComponentTemplate,
      crossSectionConstructionPoint,
      name, toolTip, imageKey, indexCrossSection, indexCrossSectionComponent, indexCrossSectionConstructionPoint, false)
    {
    }

    /// <summary>
    /// A point of a component of the road's cross section at the given indexes.
    /// </summary>
    public CrossSectionConstructionPointGridViewModel(DomainItemViewModelContext domainItemViewModelContext,
      IRoad road,
      ICrossSection crossSection,
      ICrossSectionComponent crossSectionComponent,
      ICrossSectionComponentTemplate crossSectionComponentTemplate,
      ICrossSectionConstructionPoint crossSectionConstructionPoint,
      string name,
      string toolTip,
      string imageKey,
      int indexCrossSection,
      int indexCrossSectionComponent,
      int indexCrossSectionConstructionPoint,
      bool isPointOnCenterline)
      : base(domainItemViewModelContext, (IDomainObject)crossSectionConstructionPoint, name, toolTip, imageKey, DateTime.MinValue)
    {
      this.road = road;
      this.crossSection = crossSection;
      this.crossSectionComponent = crossSectionComponent;
      this.crossSectionComponentTemplate = crossSectionComponentTemplate;
      this.indexCrossSection = indexCrossSection;
      this.indexCrossSectionComponent = indexCrossSectionComponent;
      this.indexCrossSectionComponentTemplate = -1;
      this.isPointOnCenterline = isPointOnCenterline;
      this.infrastructureDataMediator = MediatorOf(domainItemViewModelContext);
      this.componentIdSorting = new FastLazy<IComparable>(() => this.CreateSorting<CrossSectionConstructionPointGridViewModel>(this.CompareComponentId));
      this.Initialize(crossSectionConstructionPoint, indexCrossSectionConstructionPoint);
    }

    /// <summary>
    /// A point of a component template of the cross section template; the side and position name
    /// its component.
    /// </summary>
    public CrossSectionConstructionPointGridViewModel(DomainItemViewModelContext domainItemViewModelContext,
      ICrossSectionTemplate crossSectionTemplate,
      ICrossSectionComponentTemplate crossSectionComponentTemplate,
      ICrossSectionConstructionPoint crossSectionConstructionPoint,
      string name,
      string toolTip,
      string imageKey,
      int indexCrossSectionComponentTemplate,
      int indexCrossSectionConstructionPoint,
      bool isPointOnCenterline,
      SideOfAlignment componentSideOfAlignment,
      int componentSidePosition)
      : base(domainItemViewModelContext, (IDomainObject)crossSectionConstructionPoint, name, toolTip, imageKey, DateTime.MinValue)
    {
      this.crossSectionTemplate = crossSectionTemplate;
      this.crossSectionComponentTemplate = crossSectionComponentTemplate;
      this.indexCrossSectionComponentTemplate = indexCrossSectionComponentTemplate;
      this.isPointOnCenterline = isPointOnCenterline;
      this.componentSideOfAlignment = componentSideOfAlignment;
      this.componentSidePosition = componentSidePosition;
      this.infrastructureDataMediator = MediatorOf(domainItemViewModelContext);
      this.componentIdSorting = new FastLazy<IComparable>(() => this.CreateSorting<CrossSectionConstructionPointGridViewModel>(this.CompareComponentId));
      this.Initialize(crossSectionConstructionPoint, indexCrossSectionConstructionPoint);
    }

    /// <summary>
    /// The mediator that the infrastructure data producer puts into the context's Expando.
    /// </summary>
    private static InfrastructureDataMediator MediatorOf(DomainItemViewModelContext context)
    {
      return context.Expando.TryGetValue("DataMediator", out var mediator) ? mediator as InfrastructureDataMediator : null;
    }

    private void Initialize(ICrossSectionConstructionPoint crossSectionConstructionPoint, int indexCrossSectionConstructionPoint)
    {
      this.SetSorting<CrossSectionConstructionPointGridViewModel>(this.CompareTo);
      this.UpdateIndex(indexCrossSectionConstructionPoint);
      this.SetCrossSectionConstructionPoint(crossSectionConstructionPoint);
    }
    #endregion

    #region Public Events
    /// <summary>
    /// Occurs when the graphical representation was changed.
    /// </summary>
    public event EventHandler<EventArgs> GeometryChanged = delegate { };
    #endregion

    #region Public Properties
    /// <summary>
    /// Gets the horizontal(X) offset of the Construction Point in the Cross Section element CoordinateSystem.
    /// </summary>
    public double AbsoluteHorizontalOffset
    {
      get
      {
        var cachedAbsoluteHorizontalOffset = default(double?);
        var relativeHorizontalOffset = this.horizontalOffset;
        var cachedHorizontalOffset = default(double?);
        if (this.reference == null)
        {
          cachedHorizontalOffset = null;
        }
        else
        {
          cachedHorizontalOffset = this.reference.AbsoluteHorizontalOffset;
        }

        if (cachedHorizontalOffset == null)
        {
          cachedAbsoluteHorizontalOffset = null;
        }
        else
        {
          // A relative offset of 1.5 on a reference at absolute 3.0 gives 4.5.
          cachedAbsoluteHorizontalOffset = relativeHorizontalOffset + cachedHorizontalOffset.GetValueOrDefault();
        }

        // Without a reference, or when the reference yields no value, the relative offset is
        // returned as the absolute one.
        return cachedAbsoluteHorizontalOffset ?? this.horizontalOffset;
      }
    }

    /// <summary>
    /// Gets the vertical(Y) offset of the Construction Point in the Cross Section element CoordinateSystem.
    /// </summary>
    public double AbsoluteVerticalOffset
    {
      get
      {
        var absoluteVerticalOffset = default(double?);
        // This getter writes back into verticalOffset for Body points and for points whose
        // vertical offset is NaN. Reading it can therefore change state. A slope of 0.02 at 3.5
        // stores 0.07.
        if ((this.constructionKind == CrossSectionPointConstructionKind.Body || double.IsNaN(this.verticalOffset)) &&
            !double.IsNaN(this.slope) && !double.IsNaN(this.horizontalOffset))
        {
          this.verticalOffset = this.slope * this.horizontalOffset;
        }

        var relativeVerticalOffset = this.verticalOffset;
        // The reference is read recursively through its own reference. The chain of references
        // must end at a point without one.
        var cachedReferenceVerticalOffset = this.reference == null ? default(double?) :
          this.reference.AbsoluteVerticalOffset;
        if (cachedReferenceVerticalOffset.HasValue)
        {
          absoluteVerticalOffset = relativeVerticalOffset + cachedReferenceVerticalOffset.Value;
        }

        return absoluteVerticalOffset ?? this.verticalOffset;
      }
    }

    /// <summary>
    /// Gets the available references of the Construction Point at the ViewModel.
    /// </summary>
    public List<CrossSectionConstructionPointGridViewModel> AvailableReferences { get; private set; }

    /// <summary>
    /// Gets or sets the value indicating whether building site elements can be added or not.
    /// </summary>
    public bool CanChangeUsage
    {
      get
      {
        return this.canChangeUsage;
      }

      set
      {
        if (Equals(this.canChangeUsage, value))
        {
          return;
        }

        this.canChangeUsage = value;

        this.NotifyOfPropertyChange(() => this.CanChangeUsage);
      }
    }

    /// <summary>
    /// Gets the Identification of the CrossSectionComponent.
    /// </summary>
    public string ComponentId
    {
      get
      {
        return this.componentId;
      }

      private set
      {
        this.componentId = value;
      }
    }

    /// <summary>
    /// Gets the natural sorting of component ID of the construction point.
    /// </summary>
    /// <value>
    /// The component id sorting.
    /// </value>
    public IComparable ComponentIdSorting
    {
      get
      {
        return this.componentIdSorting.Value;
      }
    }

    /// <summary>
    /// Gets the side of alignment from Side Component.
    /// </summary>
    public SideOfAlignment ComponentSideOfAlignment
    {
      get { return this.componentSideOfAlignment; }
      private set { this.componentSideOfAlignment = value; }
    }

    /// <summary>
    /// Gets the position between the Alignment and the previous Construction Points located on the same Side.
    /// </summary>
    public int ComponentSidePosition
    {
      get { return this.componentSidePosition; }
      private set { this.componentSidePosition = value; }
    }

    /// <summary>
    /// Gets or sets the kind of the Construction Point at the ViewModel.
    /// </summary>
    public CrossSectionPointConstructionKind ConstructionKind
    {
      get
      {
        return this.constructionKind;
      }

      set
      {
        if (Equals(this.constructionKind, value))
        {
          return;
        }

        this.constructionKind = value;

        // A new kind changes which fields are editable and resets derived values. It writes the
        // model only if the result validates.
        this.ResetToBestMatch();
      }
    }

    /// <summary>
    /// Gets or sets the construction elements view model.
    /// </summary>
    public EnumViewModel ConstructionKindViewModel
    {
      get { return this.constructionKindViewModel; }
      private set { this.constructionKindViewModel = value; }
    }

    /// <summary>
    /// Gets the cross section of the Construction Point at the ViewModel.
    /// </summary>
    public ICrossSection CrossSection
    {
      get { return this.crossSection; }
    }

    /// <summary>
    /// Gets the cross section component of the Construction Point at the ViewModel.
    /// </summary>
    public ICrossSectionComponent CrossSectionComponent
    {
      get { return this.crossSectionComponent; }
    }

    /// <summary>
    /// Gets the cross section component template of the Construction Point at the ViewModel.
    /// </summary>
    public ICrossSectionComponentTemplate CrossSectionComponentTemplate
    {
      get { return this.crossSectionComponentTemplate; }
    }

    /// <summary>
    /// Gets the cross section construction points of the Construction Point at the ViewModel.
    /// </summary>
    public ICrossSectionConstructionPoint CrossSectionConstructionPoint
    {
      get { return this.crossSectionConstructionPoint; }
      private set { this.crossSectionConstructionPoint = value; }
    }

    /// <summary>
    /// Gets the cross section template of the Construction Point at the ViewModel.
    /// </summary>
    public ICrossSectionTemplate CrossSectionTemplate
    {
      get { return this.crossSectionTemplate; }
    }

    /// <summary>
    /// Gets or sets the cut slope of the Construction Point at the ViewModel.
    /// </summary>
    public double CutSlope
    {
      get
      {
        return this.cutSlope;
      }

      set
      {
        // The fill slope is notified too because the two validators depend on each other. Emptying
        // one can clear or raise the error on the other.
        if (this.TryUpdateAndNotify(ref this.cutSlope, value, this.IsCutSlopeReadOnly,
          (objA, objB) => MathPrecision.AlmostEqual(objA, objB), nameof(CutSlope), nameof(FillSlope)))
        {
          return;
        }
      }
    }

    /// <summary>
    /// Gets the persistent id.
    /// </summary>
    public override IObjectReference ERef
    {
      get
      {
        var cachedObjectReference = this.objectReference;
        if (cachedObjectReference == null)
        {
          return null;
        }

        return cachedObjectReference.Value;
      }
    }

    /// <summary>
    /// Gets or sets the fill slope of the Construction Point at the ViewModel.
    /// </summary>
    public double FillSlope
    {
      get
      {
        return this.fillSlope;
      }

      set
      {
        if (this.TryUpdateAndNotify(ref this.fillSlope, value, this.IsFillSlopeReadOnly,
          (objA, objB) => MathPrecision.AlmostEqual(objA, objB), nameof(FillSlope), nameof(CutSlope)))
        {
          return;
        }
      }
    }

    /// <summary>
    /// Gets or sets the horizontal offset of the Construction Point at the ViewModel.
    /// </summary>
    public double HorizontalOffset
    {
      get
      {
        // A grid-defined point shows zero in the grid even though the field holds its reference's
        // offset.
        return this.constructionKind == CrossSectionPointConstructionKind.DefinedByGrid ? 0 : this.horizontalOffset;
      }

      set
      {
        if (this.TryUpdateAndNotify(ref this.horizontalOffset, value, this.IsHorizontalOffsetReadOnly,
          (objA, objB) => MathPrecision.AlmostEqual(objA, objB), nameof(HorizontalOffset)))
        {
          return;
        }
      }
    }

    /// <summary>
    /// Gets the index of the Cross Section of the Construction Point at the ViewModel.
    /// </summary>
    public int IndexCrossSection
    {
      get { return this.indexCrossSection; }
    }

    /// <summary>
    /// Gets the index of the Cross Section Component of the Construction Point at the ViewModel.
    /// </summary>
    public int IndexCrossSectionComponent
    {
      get { return this.indexCrossSectionComponent; }
    }

    /// <summary>
    /// Gets the index of the CrossSectionComponentTemplate of the Construction Point at the ViewModel.
    /// </summary>
    public int IndexCrossSectionComponentTemplate
    {
      get { return this.indexCrossSectionComponentTemplate; }
    }

    /// <summary>
    /// Gets the index of the Construction Point at the ViewModel.
    /// </summary>
    public int IndexCrossSectionConstructionPoint
    {
      get { return this.indexCrossSectionConstructionPointIntern; }
      private set { this.indexCrossSectionConstructionPointIntern = value; }
    }

    /// <summary>
    /// Gets the infrastructure data mediator.
    /// </summary>
    public InfrastructureDataMediator InfrastructureDataMediator
    {
      get { return this.infrastructureDataMediator; }
    }

    /// <summary>
    /// Gets or sets the value indicating whether the construction kind is ReadOnly at the ViewModel.
    /// </summary>
    public bool IsConstructionKindReadOnly
    {
      get
      {
        return this.isConstructionKindReadOnly;
      }

      set
      {
        if (Equals(this.isConstructionKindReadOnly, value))
        {
          return;
        }

        this.isConstructionKindReadOnly = value;

        this.NotifyOfPropertyChange(() => this.IsConstructionKindReadOnly);
      }
    }

    /// <summary>
    /// Gets or sets the value indicating whether the cut slope is ReadOnly at the ViewModel.
    /// </summary>
    public bool IsCutSlopeReadOnly
    {
      get
      {
        return this.isCutSlopeReadOnly;
      }

      set
      {
        if (Equals(this.isCutSlopeReadOnly, value))
        {
          return;
        }

        this.isCutSlopeReadOnly = value;

        this.NotifyOfPropertyChange(() => this.IsCutSlopeReadOnly);
      }
    }

    /// <summary>
    /// Gets or sets the value indicating whether the fill slope is ReadOnly at the ViewModel.
    /// </summary>
    public bool IsFillSlopeReadOnly
    {
      get
      {
        return this.isFillSlopeReadOnly;
      }

      set
      {
        if (Equals(this.isFillSlopeReadOnly, value))
        {
          return;
        }

        this.isFillSlopeReadOnly = value;

        this.NotifyOfPropertyChange(() => this.IsFillSlopeReadOnly);
      }
    }

    /// <summary>
    /// Gets or sets the value indicating whether the horizontal offset is ReadOnly at the ViewModel.
    /// </summary>
    public bool IsHorizontalOffsetReadOnly
    {
      get
      {
        return this.isHorizontalOffsetReadOnly;
      }

      set
      {
        if (Equals(this.isHorizontalOffsetReadOnly, value))
        {
          return;
        }

        this.isHorizontalOffsetReadOnly = value;

        this.NotifyOfPropertyChange(() => this.IsHorizontalOffsetReadOnly);
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether this instance is point id read only.
    /// </summary>
    public bool IsPointIdReadOnly
    {
      get
      {
        return this.isPointIdReadOnly;
      }

      set
      {
        if (Equals(this.isPointIdReadOnly, value))
        {
          return;
        }

        this.isPointIdReadOnly = value;

        this.NotifyOfPropertyChange(() => this.IsPointIdReadOnly);
      }
    }

    /// <summary>
    /// Gets the value indicating whether this instance is point on centerline.
    /// </summary>
    /// <remarks>
    /// A point on the centerline means that this construction point view model is located at the Alignment of
    /// an Road Element.
    /// </remarks>
    public bool IsPointOnCenterline
    {
      get { return this.isPointOnCenterline; }
    }

    /// <summary>
    /// Gets or sets the value indicating whether the reference is ReadOnly at the ViewModel.
    /// </summary>
    public bool IsReferenceReadOnly
    {
      get
      {
        return this.isReferenceReadOnly;
      }

      set
      {
        if (Equals(this.isReferenceReadOnly, value))
        {
          return;
        }

        this.isReferenceReadOnly = value;

        this.NotifyOfPropertyChange(() => this.IsReferenceReadOnly);
      }
    }

    /// <summary>
    /// Gets or sets the value indicating whether the slope is ReadOnly at the ViewModel.
    /// </summary>
    public bool IsSlopeReadOnly
    {
      get
      {
        return this.isSlopeReadOnly;
      }

      set
      {
        if (Equals(this.isSlopeReadOnly, value))
        {
          return;
        }

        this.isSlopeReadOnly = value;

        this.NotifyOfPropertyChange(() => this.IsSlopeReadOnly);
      }
    }

    /// <summary>
    /// Gets or sets the value indicating whether the vertical offset is ReadOnly at the ViewModel.
    /// </summary>
    public bool IsVerticalOffsetReadOnly
    {
      get
      {
        return this.isVerticalOffsetReadOnly;
      }

      set
      {
        if (Equals(this.isVerticalOffsetReadOnly, value))
        {
          return;
        }

        this.isVerticalOffsetReadOnly = value;

        this.NotifyOfPropertyChange(() => this.IsVerticalOffsetReadOnly);
      }
    }

    /// <summary>
    /// Gets or sets the value indicating whether this CrossSectionConstructionPoint is virtual.
    /// </summary>
    /// <remarks>
    /// Virtual is such a points that doesn't exist in the CrossSectionTemplate.
    /// </remarks>
    public bool IsVirtual
    {
      get
      {
        return this.isVirtual;
      }

      private set
      {
        this.isVirtual = value;
      }
    }

    /// <summary>
    /// Gets or sets the message of the construction point a String.
    /// </summary>
    public string Message
    {
      get
      {
        return this.message;
      }

      set
      {
        this.message = value;
      }
    }

    /// <summary>
    /// Gets or sets the image key of the Construction Point at the ViewModel.
    /// </summary>
    public string MessageImageKey
    {
      get
      {
        return this.messageImageKey;
      }

      set
      {
        this.messageImageKey = value;
      }
    }

    /// <summary>
    /// Gets or sets the PointId of the Construction Point at the ViewModel.
    /// </summary>
    public string PointId
    {
      get
      {
        return this.pointId;
      }

      set
      {
        this.TryUpdateAndNotify(ref this.pointId, value, this.IsPointIdReadOnly, null, nameof(PointId));
      }
    }

    /// <summary>
    /// Gets or sets the predecessor of the Construction Point at the ViewModel.
    /// </summary>
    /// <value>Predecessor of the current instance of CrossSectionConstructionPointGridViewModel.</value>
    public ICrossSectionConstructionPointData Predecessor
    {
      get
      {
        return this.predecessor;
      }

      set
      {
        if (ReferenceEquals(value, this.predecessor))
        {
          return;
        }

        // This has to be evaluated before the field is overwritten. It tells whether the old
        // predecessor shared this template, and so whether clearing it shifts this index.
        var wasInSameTemplate = this.predecessor != null &&
          this.CrossSectionComponentTemplate == this.predecessor.CrossSectionComponentTemplate;

        this.predecessor = value;

        if (this.predecessor != null)
        {
          // The backward link sets the forward link. The Successor setter does not set it back, so
          // chains must be built through Predecessor.
          this.predecessor.Successor = this;
          if (this.CrossSectionComponentTemplate == this.predecessor.CrossSectionComponentTemplate)
          {
            // A virtual predecessor takes up no slot in the template, so this point takes the same
            // index. A real one pushes this point one further.
            this.UpdateIndex(this.predecessor.IsVirtual
              ? this.predecessor.IndexCrossSectionConstructionPoint
              : this.predecessor.IndexCrossSectionConstructionPoint + 1);
          }

          return;
        }

        // Losing a predecessor from the same template moves this point down one slot.
        if (wasInSameTemplate)
        {
          this.UpdateIndex(this.IndexCrossSectionConstructionPoint - 1);
        }
      }
    }

    /// <summary>
    /// Gets or sets the reference of the Construction Point at the ViewModel.
    /// </summary>
    public ICrossSectionConstructionPointData Reference
    {
      get
      {
        return this.reference;
      }

      set
      {
        if (IdentityComparer.Instance.Equals(this.reference, value))
        {
          return;
        }

        var infrastructureDataMediatorUpdate = this.InfrastructureDataMediator;
        if (infrastructureDataMediatorUpdate != null)
        {
          // The mediator is told before the field changes, so it can still see the old reference
          // on this instance.
          infrastructureDataMediatorUpdate.AddReference(this, value);
        }

        this.reference = value;

        this.NotifyOfPropertyChange(() => this.Reference);

        if (this.InfrastructureDataMediator != null)
        {
          this.InfrastructureDataMediator.UpdatePublicReferences(this);
        }

        // The model is written only when the newly computed position differs from the stored one.
        // A reference change that leaves the point in place causes no update or event.
        bool isPositionChanged;
        if (this.constructionKind != CrossSectionPointConstructionKind.DefinedByGrid)
        {
          isPositionChanged =
            !MathPrecision.AlmostEqual(this.AbsoluteHorizontalOffset, this.CrossSectionConstructionPoint.Position.X) ||
            !MathPrecision.AlmostEqual(this.AbsoluteVerticalOffset, this.CrossSectionConstructionPoint.Position.Y);
        }
        else
        {
          // A grid-defined point without a reference always counts as moved, so the model drops
          // back to the origin.
          isPositionChanged = this.reference == null ||
            !MathPrecision.AlmostEqual(this.reference.AbsoluteHorizontalOffset,
              this.CrossSectionConstructionPoint.Position.X) ||
            !MathPrecision.AlmostEqual(this.reference.AbsoluteVerticalOffset,
              this.CrossSectionConstructionPoint.Position.Y);
        }

        if (isPositionChanged)
        {
          this.UpdateCrossSectionConstructionPoint();
        }
      }
    }

    /// <summary>
    /// Gets the road of the Construction Point at the ViewModel.
    /// </summary>
    public IRoad Road
    {
      get { return this.road; }
    }

    /// <summary>
    /// Gets the root entity, which is the road if available and the cross section template otherwise.
    /// </summary>
    public override IEntity Root
    {
      get
      {
        // Inside a road the road is the root. Otherwise the cross section template is.
        return (IEntity)this.Road ?? (IEntity)this.CrossSectionTemplate;
      }
    }

    /// <summary>
    /// Gets or sets the other construction point that might occur immediately before or after this construction point.
    /// </summary>
    public ICrossSectionConstructionPointData Sibling
    {
      get
      {
        return this.sibling;
      }

      set
      {
        this.sibling = value;
      }
    }

    /// <summary>
    /// Gets or sets the slope of the Construction Point at the ViewModel.
    /// </summary>
    public double Slope
    {
      get
      {
        // Only the magnitude of the stored slope is shown. The sign comes from the vertical
        // offset. A stored -0.03 with a vertical offset of 0.09 reads as 0.03, and it reads as a
        // magnitude when the vertical offset is NaN.
        return double.IsNaN(this.verticalOffset)
          ? System.Math.Abs(this.slope)
          : System.Math.Sign(this.verticalOffset) * System.Math.Abs(this.slope);
      }

      set
      {
        // The sign is flipped for points left of the alignment, so slope times horizontal offset
        // keeps the sign of the vertical offset. Entering 0.02 at -3 stores -0.02, giving 0.06.
        if (this.TryUpdateAndNotify(ref this.slope, this.horizontalOffset < 0 ? -value : value,
          this.IsSlopeReadOnly,
          (objA, objB) => MathPrecision.AlmostEqual(objA, objB), nameof(Slope), null))
        {
          return;
        }
      }
    }

    /// <summary>
    /// Gets or sets the next construction point in a List of construction points, if available.
    /// </summary>
    /// <value>Successor of the current instance of CrossSectionConstructionPointGridViewModel.</value>
    public ICrossSectionConstructionPointData Successor
    {
      get { return this.successor; }

      set
      {
        if (!ReferenceEquals(value, this.successor))
        {
          this.successor = value;
        }
      }
    }

    /// <summary>
    /// Gets the present unit settings of the document of the CrossSectionConstructionPoint at the ViewModel.
    /// </summary>
    public UnitSettings UnitSettings
    {
      get
      {
        var documentContext = this.Context == null ? null : this.Context.DocumentContext;
        var unitSettings = documentContext == null ? null :
          documentContext.UnitSettings.Current;
        return unitSettings ?? DefaultUnitSettings;
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether the CrossSectionConstructionPoint at the ViewModel is use.
    /// </summary>
    public bool Use
    {
      get
      {
        // Off the centerline the stored field is used. On it, usage is read live from the road
        // element, and it is false when there is no element.
        if (!this.IsPointOnCenterline)
        {
          return this.use;
        }

        if (this.CrossSectionComponent == null ||
            this.CrossSectionComponent.RoadElement == null)
        {
          return false;
        }

        return !this.CrossSectionComponent.RoadElement.ExcludeLocatedByFromSurface();
      }

      set
      {
        // Only centerline points with a road element that are allowed to change accept a new
        // value. Otherwise the value is silently ignored.
        if (!this.CanChangeUsage || !this.IsPointOnCenterline)
        {
          return;
        }

        var roadElement = this.CrossSectionComponent == null ? null : this.CrossSectionComponent.RoadElement;
        if (roadElement == null)
        {
          return;
        }

        this.use = value;

        if (value)
        {
          // Usage maps onto the Deleted flag of the road element. Other flags are kept.
          roadElement.RoadElementFlags = roadElement.RoadElementFlags & ~RoadElementFlags.Deleted;
        }
        else
        {
          roadElement.RoadElementFlags = roadElement.RoadElementFlags | RoadElementFlags.Deleted;
        }

        if (this.InfrastructureDataMediator != null)
        {
          this.InfrastructureDataMediator.UpdateUseStatus(
            this.CrossSectionComponentTemplate.Material);
        }

        // The sender is the road element, not this view model.
        this.GeometryChanged(this.CrossSectionComponent.RoadElement, EventArgs.Empty);
      }
    }

    /// <summary>
    /// Gets or sets the vertical offset of the Construction Point at the ViewModel.
    /// </summary>
    public double VerticalOffset
    {
      get
      {
        // This is the same rule as HorizontalOffset. Grid-defined points display zero.
        return this.constructionKind == CrossSectionPointConstructionKind.DefinedByGrid ? 0 : this.verticalOffset;
      }

      set
      {
        if (this.TryUpdateAndNotify(ref this.verticalOffset, value, this.IsVerticalOffsetReadOnly,
          (objA, objB) => MathPrecision.AlmostEqual(objA, objB), nameof(VerticalOffset), null))
        {
          return;
        }
      }
    }
    #endregion

    #region Public Methods and Operators
    /// <summary>
    /// Gets the selection extension.
    /// </summary>
    /// <returns>The <see cref="object" /> selection extension.</returns>
    public object GetSelectionExtension()
    {
      return new CrossSectionConstructionPointSelectionExtension
      {
        CrossSectionConstructionPointData = this
      };
    }

    /// <summary>
    /// Gets the validation rules that needs to be checked to validate the construction point.
    /// </summary>
    /// <returns>
    /// Enumerable containing <see cref="ValidationRuleContainer"/>.
    /// </returns>
    public IEnumerable<ValidationRuleContainer> GetValidationRules()
    {
      yield return ValidationRuleContainer.Simple(
        this, () => this.PointId, () => this.ValidatePointId());
      yield return ValidationRuleContainer.Simple(
        this, () => this.HorizontalOffset, () => this.ValidateHorizontalOffset());
      yield return ValidationRuleContainer.Simple(
        this, () => this.VerticalOffset, () => this.ValidateVerticalOffset());
      yield return ValidationRuleContainer.Simple(
        this, () => this.Slope, () => this.ValidateSlope());
      yield return ValidationRuleContainer.Simple(
        this, () => this.CutSlope, () => this.ValidateCutSlope());
      yield return ValidationRuleContainer.Simple(
        this, () => this.FillSlope, () => this.ValidateFillSlope());
    }

    /// <summary>
    /// Reloads the values from the cross section construction point and refreshes all bindings.
    /// </summary>
    public void Update()
    {
      // Reloading from the model discards edits that were never written because they were invalid.
      this.SetCrossSectionConstructionPoint(this.CrossSectionConstructionPoint);
      this.Refresh();
    }

    /// <summary>
    /// Updates the values of the model by the reference.
    /// </summary>
    public void UpdateByReference()
    {
      var constructionKind = this.constructionKind;
      switch (constructionKind)
      {
        case CrossSectionPointConstructionKind.Bed:
          this.CrossSectionConstructionPoint.Position = new Vector2D(
            this.AbsoluteHorizontalOffset, this.AbsoluteVerticalOffset);
          break;
        case CrossSectionPointConstructionKind.Body:
          this.CrossSectionConstructionPoint.Position = new Vector2D(
            this.AbsoluteHorizontalOffset, this.AbsoluteVerticalOffset);
          // The stored Body slope is the absolute vertical offset divided by the absolute
          // horizontal offset. Absolute offsets of 0.1 and 5 give 0.02.
          this.CrossSectionConstructionPoint.Slope = this.AbsoluteVerticalOffset / this.AbsoluteHorizontalOffset;
          break;
        case CrossSectionPointConstructionKind.DefinedByGrid:
          if (this.reference != null)
          {
            this.CrossSectionConstructionPoint.Position = new Vector2D(
              this.reference.AbsoluteHorizontalOffset, this.reference.AbsoluteVerticalOffset);
            // The relative offsets follow the reference, so the grid shows the reference's values.
            this.verticalOffset = this.reference.VerticalOffset;
            this.horizontalOffset = this.reference.HorizontalOffset;
          }
          else
          {
            this.CrossSectionConstructionPoint.Position = Vector2D.Zero;
          }

          break;
        default:
          return;
      }

      base.Refresh();
      if (this.InfrastructureDataMediator != null)
      {
        this.InfrastructureDataMediator.UpdateReferencedBy(this);
      }
    }

    /// <summary>
    /// Updates the cross section construction point.
    /// </summary>
    /// <param name="modifiedCrossSectionConstructionPoint">The cross section construction point.</param>
    /// <param name="entityRepresentation">The entity representation.</param>
    public void UpdateCrossSectionConstructionPoint(CrossSectionConstructionPoint modifiedCrossSectionConstructionPoint,
      EntityRepresentation entityRepresentation)
    {
      // Replacing the domain object reloads this row from the new point through
      // OnReplaceDomainObject.
      ReplaceDomainObject(modifiedCrossSectionConstructionPoint, entityRepresentation);
    }

    /// <summary>
    /// The update index of the instance of CrossSectionConstructionPointGridViewModel.
    /// </summary>
    /// <param name="index">The index of the element to be updated.</param>
    /// <remarks>
    /// The index of a successor within the same component template is updated as well.
    /// </remarks>
    public void UpdateIndex(int index)
    {
      this.IndexCrossSectionConstructionPoint = index;
      // The persistent reference is rebuilt on each index change. It is resolved lazily through
      // the indices at the time it is first read.
      this.objectReference = new FastLazy<IObjectReference>(() =>
      {
        if (this.Road != null)
        {
          return ObjectReference.Create<Road, ICrossSectionConstructionPoint>(
            (Road)this.Road, source => source.CrossSections[this.IndexCrossSection].Components[this.IndexCrossSectionComponent]
                .Template.Points[this.IndexCrossSectionConstructionPoint]);
        }

        return ObjectReference.Create<CrossSectionTemplate, ICrossSectionConstructionPoint>(
          (CrossSectionTemplate)this.CrossSectionTemplate, source => source.Components[this.IndexCrossSectionComponentTemplate].Points[
              this.IndexCrossSectionConstructionPoint]);
      });
      // Virtuality is checked against the new index before it is passed on, because the
      // successor's index depends on it.
      this.SetIsVirtual();
      if (this.successor == null)
      {
        return;
      }

      if (this.CrossSectionComponentTemplate !=
        this.successor.CrossSectionComponentTemplate)
      {
        return;
      }

      // Renumbering runs down the chain recursively. It stops at the first successor in another
      // template or one that already has the right index.
      var nextIndex = this.IsVirtual
        ? this.IndexCrossSectionConstructionPoint
        : this.IndexCrossSectionConstructionPoint + 1;
      if (this.Successor.IndexCrossSectionConstructionPoint == nextIndex)
      {
        return;
      }

      this.Successor.UpdateIndex(nextIndex);
    }

    /// <summary>
    /// Updates the public references.
    /// </summary>
    public void UpdatePublicReferences()
    {
      // The list is rebuilt on each call, and BuildingSite points get none. Reference is notified
      // again so the binding finds the selected item in the new list.
      this.AvailableReferences = new List<CrossSectionConstructionPointGridViewModel>();
      if (this.constructionKind != CrossSectionPointConstructionKind.BuildingSite &&
          this.InfrastructureDataMediator != null)
      {
        this.AvailableReferences.AddRange(this.InfrastructureDataMediator.GetElligibleReferences(this)
          .OfType<CrossSectionConstructionPointGridViewModel>());
      }

      this.NotifyOfPropertyChange(() => this.AvailableReferences);
      this.NotifyOfPropertyChange(() => this.Reference);
    }

    /// <summary>
    /// Initializes the side slope definition for the CrossSectionConstructionPoint.
    /// </summary>
    public void UpdateSideSlopeDefinition()
    {
      // The kind list is rebuilt, so the filter sees the mediator's current side slope state.
      this.ConstructionKindViewModel = new EnumViewModel(typeof(CrossSectionPointConstructionKind),
        this.ConstructionKind, this.DisplayFilterConstructionKind);
    }

    /// <summary>
    /// Updates the use status.
    /// </summary>
    public void UpdateUseStatus()
    {
      this.NotifyOfPropertyChange(() => this.Use);
    }
    #endregion

    #region Methods

    /// <summary>
    /// Called when the domain object was replaced.
    /// </summary>
    /// <param name="oldObject">The instance of original IDomainObject.</param>
    /// <param name="newObject">The instance of changed IDomainObject.</param>
    protected override void OnReplaceDomainObject(IDomainObject oldObject, IDomainObject newObject)
    {
      base.OnReplaceDomainObject(oldObject, newObject);
      // The new object must be a construction point, otherwise the cast throws.
      var constructionPoint = (ICrossSectionConstructionPoint)newObject;
      this.SetCrossSectionConstructionPoint(constructionPoint);
    }

    /// <summary>
    /// Copies the values of the second view model to the first one and its construction point.
    /// </summary>
    /// <param name="first">The first.</param>
    /// <param name="second">The second.</param>
    private static void Update(object first, object second)
    {
      if (first == null || second == null)
      {
        return;
      }

      var firstViewModel = (CrossSectionConstructionPointGridViewModel)first;
      var secondViewModel = (CrossSectionConstructionPointGridViewModel)second;

      firstViewModel.verticalOffset = secondViewModel.verticalOffset;
      firstViewModel.horizontalOffset = secondViewModel.horizontalOffset;
      firstViewModel.constructionKind = secondViewModel.constructionKind;
      firstViewModel.pointId = secondViewModel.pointId;
      firstViewModel.CrossSectionConstructionPoint.Name = secondViewModel.PointId;
      // All three slopes are cleared before the switch. Each kind then sets back only what it
      // uses, so a Bed point is always stored with NaN slopes.
      firstViewModel.CrossSectionConstructionPoint.Slope = double.NaN;
      firstViewModel.CrossSectionConstructionPoint.CutSlope = double.NaN;
      firstViewModel.CrossSectionConstructionPoint.FillSlope = double.NaN;

      firstViewModel.ComponentSideOfAlignment = secondViewModel.ComponentSideOfAlignment;
      firstViewModel.ComponentSidePosition = secondViewModel.ComponentSidePosition;

      var constructionKind = firstViewModel.constructionKind;
      switch (constructionKind)
      {
        case CrossSectionPointConstructionKind.Bed:
          firstViewModel.CrossSectionConstructionPoint.Position = new Vector2D(
            secondViewModel.AbsoluteHorizontalOffset, secondViewModel.AbsoluteVerticalOffset);
          // The Bed slope is only derived, never entered. A vertical offset of 0.2 over a
          // horizontal offset of 4 gives 0.05. A zero horizontal offset gives an infinite or NaN
          // slope.
          firstViewModel.slope = secondViewModel.verticalOffset / secondViewModel.horizontalOffset;
          break;
        case CrossSectionPointConstructionKind.Body:
          firstViewModel.CrossSectionConstructionPoint.Position = new Vector2D(
            secondViewModel.AbsoluteHorizontalOffset, secondViewModel.AbsoluteVerticalOffset);
          // The Body slope stored in the model uses absolute offsets. The local slope field uses
          // relative ones.
          firstViewModel.CrossSectionConstructionPoint.Slope =
            secondViewModel.AbsoluteVerticalOffset / secondViewModel.AbsoluteHorizontalOffset;
          // For Body the vertical offset follows from the slope. A slope of 0.05 at a horizontal
          // offset of 4 gives 0.2.
          firstViewModel.verticalOffset = secondViewModel.slope * secondViewModel.horizontalOffset;
          break;
        case CrossSectionPointConstructionKind.DefinedByGrid:
          firstViewModel.CrossSectionConstructionPoint.CutSlope = secondViewModel.CutSlope;
          firstViewModel.CrossSectionConstructionPoint.FillSlope = secondViewModel.FillSlope;
          firstViewModel.InfrastructureDataMediator.AddSideSlope(firstViewModel);
          if (firstViewModel.reference != null)
          {
            // A grid-defined point takes its position from the point it refers to, not from its
            // own offsets.
            firstViewModel.CrossSectionConstructionPoint.Position = new Vector2D(
              firstViewModel.reference.AbsoluteHorizontalOffset, firstViewModel.reference.AbsoluteVerticalOffset);
            firstViewModel.verticalOffset = firstViewModel.reference.VerticalOffset;
            firstViewModel.horizontalOffset = firstViewModel.reference.HorizontalOffset;
            break;
          }

          // With no reference, a grid-defined point sits at the origin with zero offsets.
          firstViewModel.CrossSectionConstructionPoint.Position = Vector2D.Zero;
          firstViewModel.verticalOffset = 0;
          firstViewModel.horizontalOffset = 0;
          break;
        // BuildingSite and unknown kinds leave the model position alone and skip the refresh and
        // the mediator update.
        default:
          return;
      }

      firstViewModel.Refresh();
      if (firstViewModel.InfrastructureDataMediator != null)
      {
        firstViewModel.InfrastructureDataMediator.UpdateReferencedBy(firstViewModel);
      }
    }

    /// <summary>
    /// Validates the range of the grade.
    /// </summary>
    /// <param name="value">The value.</param>
    /// <param name="isReadOnlyValue">if set to <c>true</c> [is read only value].</param>
    /// <param name="minValue">The minimum value.</param>
    /// <param name="maxValue">The maximum value.</param>
    /// <param name="unit">The unit.</param>
    /// <param name="precision">The precision.</param>
    /// <returns>
    /// Returns an error string.
    /// </returns>
    private static string ValidateGradeRangeValue(double value, bool isReadOnlyValue,
      double minValue,
      double maxValue, SlopeUnit unit, int precision)
    {
      // Read-only values never report errors, so locked NaN fields do not block saving.
      if (isReadOnlyValue)
      {
        return string.Empty;
      }

      if (double.IsNaN(value))
      {
        return Resources.Value_must_not_be_empty;
      }

      return ValidateGradeRangeValue(value, minValue, maxValue, unit, precision);
    }

    /// <summary>
    /// Validates the range of the grade.
    /// </summary>
    /// <param name="value">The value.</param>
    /// <param name="minValue">The minimum value.</param>
    /// <param name="maxValue">The maximum value.</param>
    /// <param name="unit">The unit.</param>
    /// <param name="precision">The precision.</param>
    /// <returns>
    /// Returns an error string.
    /// </returns>
    private static string ValidateGradeRangeValue(double value,
      double minValue,
      double maxValue, SlopeUnit unit, int precision)
    {
      if (value < minValue || value > maxValue)
      {
        return string.Format(
          CultureInfo.CurrentUICulture, Alrinor.Sprout.Windows.Controls.Properties.Resources.ValidRangeIsMinMax,
          Alrinor.Sprout.Math.Units.UnitExtensions.ToSlopeString(minValue, unit,
          precision),
          Alrinor.Sprout.Math.Units.UnitExtensions.ToSlopeString(maxValue, unit, precision));
      }
      return string.Empty;
    }

    /// <summary>
    /// Validates the double value, not allowing to be empty.
    /// </summary>
    /// <param name="value">The value.</param>
    /// <param name="isReadOnlyValue">if set to <c>true</c> [is read only value].</param>
    /// <returns>
    /// Returns an error string.
    /// </returns>
    private static string ValidateValueNotEmpty(double value, bool isReadOnlyValue)
    {
      if (isReadOnlyValue)
      {
        return string.Empty;
      }

      if (double.IsNaN(value))
      {
        return Resources.Value_must_not_be_empty;
      }

      return string.Empty;
    }

    /// <summary>
    /// Compares the other component.
    /// </summary>
    /// <param name="other">The other.</param>
    /// <returns>A value indicating relative order.</returns>
    private int CompareComponentId(CrossSectionConstructionPointGridViewModel other)
    {
      if (other == null)
      {
        // A null other sorts after this instance.
        return -1;
      }

      if (this.ComponentSideOfAlignment != other.ComponentSideOfAlignment)
      {
        return this.ComponentSideOfAlignment.CompareTo(other.ComponentSideOfAlignment);
      }

      if (this.ComponentSidePosition == other.ComponentSidePosition)
      {
        // Equal positions on the same side fall back to a natural string order of the ids.
        return NaturalStringComparer.DefaultInstance.Compare(this.ComponentId, other.ComponentId);
      }

      // Center components are ordered by descending position. The other sides are ordered
      // ascending.
      if (this.ComponentSideOfAlignment == SideOfAlignment.Center)
      {
        return other.ComponentSidePosition.CompareTo(this.ComponentSidePosition);
      }

      return this.ComponentSidePosition.CompareTo(other.ComponentSidePosition);
    }

    /// <summary>
    /// Compares the current <see cref="CrossSectionConstructionPointGridViewModel"/> with the other <see cref="CrossSectionConstructionPointGridViewModel"/>.
    /// </summary>
    /// <param name="other">The other <see cref="CrossSectionConstructionPointGridViewModel"/>.</param>
    /// <returns>A value indicating relative order.</returns>
    private int CompareTo(CrossSectionConstructionPointGridViewModel other)
    {
      if (other == null)
      {
        return -1;
      }

      // Cross sections are ordered by distance along the alignment first. Points without a cross
      // section skip this step.
      if (this.CrossSection != null &&
          other.CrossSection != null &&
          this.CrossSection.DistanceAlong != other.CrossSection.DistanceAlong)
      {
        return this.CrossSection.DistanceAlong.CompareTo(other.CrossSection.DistanceAlong);
      }

      if (this.ComponentSideOfAlignment != other.ComponentSideOfAlignment)
      {
        return this.ComponentSideOfAlignment.CompareTo(other.ComponentSideOfAlignment);
      }

      if (this.ComponentSidePosition != other.ComponentSidePosition)
      {
        return this.ComponentSideOfAlignment == SideOfAlignment.Center
          ? other.ComponentSidePosition.CompareTo(this.ComponentSidePosition)
          : this.ComponentSidePosition.CompareTo(other.ComponentSidePosition);
      }

      // Only points with the default side are ordered by component index. The others go straight
      // to the chain and point index.
      if (this.ComponentSideOfAlignment == default(SideOfAlignment))
      {
        if (this.CrossSectionComponent != null &&
            other.CrossSectionComponent != null &&
            this.IndexCrossSectionComponent != other.IndexCrossSectionComponent)
        {
          return this.IndexCrossSectionComponent.CompareTo(other.IndexCrossSectionComponent);
        }

        if (this.CrossSectionTemplate != null &&
            other.CrossSectionTemplate != null &&
            this.CrossSectionComponentTemplate != null &&
            other.CrossSectionComponentTemplate != null &&
            this.IndexCrossSectionComponentTemplate != other.IndexCrossSectionComponentTemplate)
        {
          return this.IndexCrossSectionComponentTemplate.CompareTo(other.IndexCrossSectionComponentTemplate);
        }
      }

      // The chain links decide before the index does, because a virtual point shares its index
      // with its neighbour.
      if (ReferenceEquals(other, this.predecessor))
      {
        return 1;
      }

      if (ReferenceEquals(other.Predecessor, this))
      {
        return -1;
      }

      return this.IndexCrossSectionConstructionPoint.CompareTo(other.IndexCrossSectionConstructionPoint);
    }

    /// <summary>
    /// Displays the construction elements filter.
    /// </summary>
    /// <param name="o">The construction elements.</param>
    /// <returns>
    /// A value indicating whether the kind can be displayed.
    /// </returns>
    private bool DisplayFilterConstructionKind(object o)
    {
      var constructionKind = (CrossSectionPointConstructionKind)o;
      switch (constructionKind)
      {
        // BuildingSite is never offered for selection. DefinedByGrid is offered only where the
        // mediator allows a side slope here.
        case CrossSectionPointConstructionKind.BuildingSite:
          return false;
        case CrossSectionPointConstructionKind.Bed:
        case CrossSectionPointConstructionKind.Body:
          return true;
        case CrossSectionPointConstructionKind.DefinedByGrid:
          return this.InfrastructureDataMediator != null &&
            this.InfrastructureDataMediator.CanUseSideSlope(this);
      }

      return false;
    }

    /// <summary>
    /// Determines whether the PointId is unique.
    /// </summary>
    /// <returns>
    /// Gets a value indicating whether the point id of this construction point is unique.
    /// </returns>
    private bool IsPointIdUnique()
    {
      if (this.CrossSectionComponentTemplate == null)
      {
        return true;
      }

      // The point itself and its sibling are ignored, because the sibling carries the same name
      // copied from this point.
      var ignoredPoints = new IdentitySet<ICrossSectionConstructionPoint>();
      ignoredPoints.AddIfNotNull(this.Sibling?.CrossSectionConstructionPoint);
      ignoredPoints.Add(this.CrossSectionConstructionPoint);
      // Names are compared ordinally and case-sensitively. A point without a component template is
      // always unique.
      return !this.CrossSectionComponentTemplate.Points
        .Where(p => !ignoredPoints.Contains(p))
        .Any(p => string.Equals(p.Name, this.PointId));
    }

    /// <summary>
    /// Resets this instance.
    /// </summary>
    private void Reset()
    {
      this.horizontalOffset = double.NaN;
      this.verticalOffset = double.NaN;
      this.slope = double.NaN;
      this.fillSlope = double.NaN;
      this.cutSlope = double.NaN;
      this.use = false;
      this.constructionKind = CrossSectionPointConstructionKind.BuildingSite;
      this.pointId = string.Empty;
      this.ComponentId = string.Empty;

      this.isConstructionKindReadOnly = true;
      this.isReferenceReadOnly = true;
      this.isSlopeReadOnly = true;
      this.isFillSlopeReadOnly = true;
      this.isCutSlopeReadOnly = true;
      this.isPointIdReadOnly = true;
      this.isHorizontalOffsetReadOnly = true;
      this.isVerticalOffsetReadOnly = true;
    }

    /// <summary>
    /// Resets to best match.
    /// </summary>
    private void ResetToBestMatch()
    {
      // The read-only flags must be set first, because the branches below read isSlopeReadOnly for
      // the new kind.
      this.UpdateReadOnlyProperties();

      var constructionKind = this.constructionKind;
      switch (constructionKind)
      {
        case CrossSectionPointConstructionKind.Bed:
        case CrossSectionPointConstructionKind.Body:
          // Switching to Bed or Body turns empty offsets into a horizontal offset of zero.
          if (double.IsNaN(this.horizontalOffset))
          {
            this.horizontalOffset = 0;
          }

          if (double.IsNaN(this.verticalOffset))
          {
            // For Bed the slope is read-only, so a missing vertical offset stays NaN. It then
            // shows as an empty value error.
            this.verticalOffset = this.isSlopeReadOnly ? double.NaN : this.slope * this.horizontalOffset;
          }

          // Bed keeps no slope. Body starts at 0 when it had none, otherwise it is derived. A
          // vertical offset of 0.1 at 5 gives 0.02.
          this.slope = this.isSlopeReadOnly
            ? double.NaN
            : (double.IsNaN(this.slope) ? 0 : this.verticalOffset / this.horizontalOffset);

          // Leaving the grid-defined kind removes the side slopes from the model and from the
          // mediator, so that no side slope definition stays behind.
          if (!double.IsNaN(this.cutSlope) || !double.IsNaN(this.fillSlope))
          {
            this.CrossSectionConstructionPoint.FillSlope = double.NaN;
            this.CrossSectionConstructionPoint.CutSlope = double.NaN;
            if (this.InfrastructureDataMediator != null)
            {
              this.InfrastructureDataMediator.RemoveSideSlope(this);
            }
          }

          this.cutSlope = double.NaN;
          this.fillSlope = double.NaN;
          break;
        case CrossSectionPointConstructionKind.DefinedByGrid:
          // A grid-defined point copies its reference's relative offsets, or zero when it has
          // none.
          this.horizontalOffset = this.reference == null ? 0 : this.reference.HorizontalOffset;
          this.verticalOffset = this.reference == null ? 0 : this.reference.VerticalOffset;
          this.slope = double.NaN;
          break;
      }

      base.Refresh();
      // HasErrors is read while validating. On errors the model is left unchanged and the flag
      // stays set.
      IsValidating = true;
      if (this.HasErrors)
      {
        return;
      }

      IsValidating = false;
      this.UpdateCrossSectionConstructionPoint();
    }

    /// <summary>
    /// Sets the cross section construction point.
    /// </summary>
    /// <param name="newCrossSectionConstructionPoint">The cross section construction point.</param>
    private void SetCrossSectionConstructionPoint(ICrossSectionConstructionPoint newCrossSectionConstructionPoint)
    {
      if (newCrossSectionConstructionPoint == null)
      {
        throw new System.ArgumentNullException(nameof(newCrossSectionConstructionPoint));
      }

      // Reset leaves every value NaN and every field read-only. Whatever the model does not supply
      // stays empty and locked.
      this.Reset();
      this.CrossSectionConstructionPoint = newCrossSectionConstructionPoint;

      if (this.crossSectionConstructionPoint == null)
      {
        return;
      }

      this.pointId = this.CrossSectionConstructionPoint.Name;
      this.horizontalOffset = this.CrossSectionConstructionPoint.Position.X;
      this.verticalOffset = this.CrossSectionConstructionPoint.Position.Y;
      this.slope = this.CrossSectionConstructionPoint.Slope;

      // The kind is inferred step by step, and later checks override earlier ones. Both offsets
      // give Bed, a slope gives Body, cut or fill slopes give DefinedByGrid, and a centerline
      // point or a missing component gives BuildingSite.
      if (!double.IsNaN(this.verticalOffset) && !double.IsNaN(this.horizontalOffset))
      {
        this.constructionKind = CrossSectionPointConstructionKind.Bed;
      }

      if (!double.IsNaN(this.slope))
      {
        this.constructionKind = CrossSectionPointConstructionKind.Body;
        if (double.IsNaN(this.verticalOffset) && !double.IsNaN(this.horizontalOffset))
        {
          this.verticalOffset = this.slope * this.horizontalOffset;
        }

        if (!double.IsNaN(this.verticalOffset) && double.IsNaN(this.horizontalOffset))
        {
          // A missing horizontal offset follows from the slope. A vertical offset of 0.1 with a
          // slope of 0.02 gives 5.
          this.horizontalOffset = this.verticalOffset / this.slope;
        }
      }
      else
      {
        // Without a stored slope it is derived. It stays NaN if either offset is NaN.
        this.slope = this.verticalOffset / this.horizontalOffset;
      }

      this.cutSlope = this.CrossSectionConstructionPoint.CutSlope;
      this.fillSlope = this.CrossSectionConstructionPoint.FillSlope;

      if (!double.IsNaN(this.cutSlope) || !double.IsNaN(this.fillSlope))
      {
        this.constructionKind = CrossSectionPointConstructionKind.DefinedByGrid;
        this.InfrastructureDataMediator.AddSideSlope(this);
      }

      if (this.IsPointOnCenterline)
      {
        this.canChangeUsage = true;
        this.use = this.CrossSectionComponent != null &&
          this.CrossSectionComponent.RoadElement != null &&
          !this.CrossSectionComponent.RoadElement.ExcludeLocatedByFromSurface();
        this.constructionKind = CrossSectionPointConstructionKind.BuildingSite;
      }

      // Only points that belong to a component get editable fields. The others keep Reset's fully
      // read-only state.
      if (this.CrossSectionComponent != null || this.CrossSectionComponentTemplate != null)
      {
        this.UpdateReadOnlyProperties();
      }
      else
      {
        this.constructionKind = CrossSectionPointConstructionKind.BuildingSite;
      }

      this.UpdateSideSlopeDefinition();

      // With the default side the ComponentId stays empty.
      if (this.ComponentSideOfAlignment == default(SideOfAlignment))
      {
        return;
      }

      // The invariant culture keeps the number part independent of the user's locale, giving the
      // translated side, an underscore and the position.
      this.ComponentId = this.IsPointOnCenterline
        ? Resources.CrossSectionNode_CenterlineComponent
        : string.Format(
          CultureInfo.InvariantCulture,
          "{0}_{1}",
          EnumTranslationProvider.GetTranslation(this.ComponentSideOfAlignment),
          this.ComponentSidePosition);
    }

    /// <summary>
    /// Sets the index if the Cross Section Construction Point is virtual or not.
    /// </summary>
    private void SetIsVirtual()
    {
      var isVirtualPoint = true;
      // A point is virtual unless the template slot at its index holds this very instance. An
      // empty template, or an index past the end, makes it virtual.
      if (this.CrossSectionComponentTemplate != null &&
          this.CrossSectionComponentTemplate.Points.Count != 0 &&
          this.IndexCrossSectionConstructionPoint < this.CrossSectionComponentTemplate.Points.Count)
      {
        // Inside a road the template is reached through the road's cross sections. Otherwise it is
        // reached through the standalone template.
        var templatePoint = this.Road != null
          ? this.Road.CrossSections[this.IndexCrossSection].Components[
            this.IndexCrossSectionComponent].Template.Points[this.IndexCrossSectionConstructionPoint]
          : this.CrossSectionTemplate.Components[this.IndexCrossSectionComponentTemplate].Points[
            this.IndexCrossSectionConstructionPoint];
        isVirtualPoint = !ReferenceEquals(this.CrossSectionConstructionPoint, templatePoint);
      }

      this.IsVirtual = isVirtualPoint;
    }

    /// <summary>
    /// Tries the update and notify.
    /// </summary>
    /// <typeparam name="T"> Generic Type</typeparam>
    /// <param name="field">The field.</param>
    /// <param name="value">The value.</param>
    /// <param name="isValueReadOnly">if set to <c>true</c> [is value read only].</param>
    /// <param name="areEqual">The are equal.</param>
    /// <param name="propertyName">Name of the property.</param>
    /// <param name="additionalPropertyName">Name of the additional property.</param>
    /// <returns>
    /// Indicates if the value is updated correctly.
    /// </returns>
    private bool TryUpdateAndNotify<T>(ref T field, T value, bool isValueReadOnly, Func<T, T, bool> areEqual,
      string propertyName, string additionalPropertyName = null)
    {
      // Read-only fields and values that count as equal are dropped at once. Nothing is notified
      // and false comes back, so callers can't tell a refused edit from a redundant one.
      if (isValueReadOnly ||
          (areEqual == null ? object.Equals(field, value) : areEqual(field, value)))
      {
        return false;
      }

      field = value;
      this.IsValidating = true;

      this.NotifyOfPropertyChange(propertyName);
      this.NotifyOfErrorChange(propertyName);

      if (!string.IsNullOrEmpty(additionalPropertyName))
      {
        this.NotifyOfPropertyChange(additionalPropertyName);
        this.NotifyOfErrorChange(additionalPropertyName);
      }

      // On a validation error the field keeps the entered value but the model is not written.
      // IsValidating stays true, so the error stays visible until a valid value arrives.
      if (this.HasErrors)
      {
        return false;
      }

      // The model is written only after every rule passes. That is why each setter notifies before
      // it checks HasErrors.
      this.UpdateCrossSectionConstructionPoint();
      this.IsValidating = false;
      return true;
    }

    /// <summary>
    /// Updates the cross section construction point.
    /// </summary>
    private void UpdateCrossSectionConstructionPoint()
    {
      // The point writes its own fields into its model first. Then the sibling gets a copy of this
      // point's values, so both rows describe one position under one name.
      Update(this, this);
      Update(this.sibling as CrossSectionConstructionPointGridViewModel, this);
      // Listeners hear of the new geometry only while notifications are on. The model is written
      // either way.
      if (!this.IsNotifying)
      {
        return;
      }

      this.GeometryChanged(this, EventArgs.Empty);
    }

    /// <summary>
    /// Updates the read only properties.
    /// </summary>
    private void UpdateReadOnlyProperties()
    {
      var constructionKind = this.constructionKind;
      switch (constructionKind)
      {
        case CrossSectionPointConstructionKind.Bed:
          this.isConstructionKindReadOnly = false;
          this.isReferenceReadOnly = false;
          this.isPointIdReadOnly = false;
          this.isHorizontalOffsetReadOnly = false;
          this.isVerticalOffsetReadOnly = false;
          this.isSlopeReadOnly = true;
          this.isCutSlopeReadOnly = true;
          this.isFillSlopeReadOnly = true;
          break;
        case CrossSectionPointConstructionKind.Body:
          this.isConstructionKindReadOnly = false;
          this.isReferenceReadOnly = false;
          this.isPointIdReadOnly = false;
          this.isHorizontalOffsetReadOnly = false;
          this.isVerticalOffsetReadOnly = true;
          this.isSlopeReadOnly = false;
          this.isCutSlopeReadOnly = true;
          this.isFillSlopeReadOnly = true;
          break;
        case CrossSectionPointConstructionKind.DefinedByGrid:
          this.isConstructionKindReadOnly = false;
          this.isReferenceReadOnly = true;
          this.isPointIdReadOnly = false;
          this.isHorizontalOffsetReadOnly = true;
          this.isVerticalOffsetReadOnly = true;
          this.isSlopeReadOnly = true;
          this.isCutSlopeReadOnly = false;
          this.isFillSlopeReadOnly = false;
          break;
        default:
          this.isConstructionKindReadOnly = true;
          this.isReferenceReadOnly = true;
          this.isPointIdReadOnly = true;
          this.isHorizontalOffsetReadOnly = true;
          this.isVerticalOffsetReadOnly = true;
          this.isSlopeReadOnly = true;
          this.isCutSlopeReadOnly = true;
          this.isFillSlopeReadOnly = true;
          break;
      }
    }

    /// <summary>
    /// Validates the horizontal offset.
    /// </summary>
    /// <returns>
    /// Returns an error string.
    /// </returns>
    private string ValidateHorizontalOffset()
    {
      return ValidateValueNotEmpty(this.HorizontalOffset, this.IsHorizontalOffsetReadOnly);
    }

    /// <summary>
    /// Validates the vertical offset.
    /// </summary>
    /// <returns>
    /// Returns an error string.
    /// </returns>
    private string ValidateVerticalOffset()
    {
      return ValidateValueNotEmpty(this.VerticalOffset, this.IsVerticalOffsetReadOnly);
    }

    /// <summary>
    /// Validates the slope.
    /// </summary>
    /// <returns>
    /// Returns an error string.
    /// </returns>
    private string ValidateSlope()
    {
      // The bounds are symmetric and are checked in the grade unit of the document.
      return ValidateGradeRangeValue(this.Slope, this.IsSlopeReadOnly, -63.656741, 63.656741,
        this.UnitSettings.GradeUnit, this.UnitSettings.GradeUnitPrecision);
    }

    /// <summary>
    /// Validates the cut slope.
    /// </summary>
    /// <returns>
    /// Returns an error string.
    /// </returns>
    private string ValidateCutSlope()
    {
      if (this.IsCutSlopeReadOnly)
      {
        return string.Empty;
      }

      // At least one of cut and fill slope must be given. Both empty puts an error on both fields,
      // and one given clears the other.
      if (double.IsNaN(this.CutSlope))
      {
        return double.IsNaN(this.FillSlope) ? Resources.Value_must_not_be_empty : string.Empty;
      }

      // Cut and fill slopes may not be negative.
      return ValidateGradeRangeValue(this.CutSlope, this.IsCutSlopeReadOnly, 0, 63.656741,
        this.UnitSettings.SlopeUnit, this.UnitSettings.SlopeUnitPrecision);
    }

    /// <summary>
    /// Validates the fill slope.
    /// </summary>
    /// <returns>
    /// Returns an error string.
    /// </returns>
    private string ValidateFillSlope()
    {
      if (this.IsFillSlopeReadOnly)
      {
        return string.Empty;
      }

      if (!double.IsNaN(this.FillSlope))
      {
        return ValidateGradeRangeValue(this.FillSlope, this.IsFillSlopeReadOnly, 0, 63.656741,
          this.UnitSettings.SlopeUnit, this.UnitSettings.SlopeUnitPrecision);
      }

      return double.IsNaN(this.CutSlope) ? Resources.Value_must_not_be_empty : string.Empty;
    }

    /// <summary>
    /// Validates the PointId.
    /// </summary>
    /// <returns>
    /// Returns an error string.
    /// </returns>
    private string ValidatePointId()
    {
      // An empty or repeated name is rejected with one shared message.
      if (string.IsNullOrEmpty(PointId) || !this.IsPointIdUnique())
      {
        return Resources.ToolTip_Field_Name_Is_Empty_Or_Already_Exists;
      }

      return string.Empty;
    }
    #endregion
  }
}
