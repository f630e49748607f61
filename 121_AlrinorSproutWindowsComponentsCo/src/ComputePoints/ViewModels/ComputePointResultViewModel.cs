/*
 * Backs an editable form for one computed survey point before it is saved. The constructor wraps
 * the point result's technical point, fills the code and layer pickers, and listens for property
 * changes on the abstract point so that picking a code refreshes the layer, the code instance and
 * the attribute summary. Edits to the point id or height rebuild the graphical result shown by the
 * shape manager. Two flyouts edit code attributes and annotations. CreatePointResult validates,
 * writes codes, layer and annotations back into domain objects, then reinitialises the pickers and
 * returns a fresh result.
 */
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Cogo.Applications;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Dom.Windows.Coding;
using Alrinor.Sprout.Dom.Windows.Cogo.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Interactivity.Cogo;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Cogo.Properties;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;

namespace Alrinor.Sprout.Windows.Components.Cogo.ComputePoints.ViewModels
{
	public class ComputePointResultViewModel : ValidatingScreen, IValidationRuleProvider
	{
		#region Fields

		/// <summary>
		/// Read-only fallback for UnitSettings when the document context has no current unit
		/// settings.
		/// </summary>
		private static readonly UnitSettings DefaultUnitSettings = ((DomainObject)new UnitSettings()).AsReadOnly<UnitSettings>();

		private readonly IDocumentContext documentContext;

		/// <summary>
		/// Attribute values kept per technical point so they can be pruned against a newly chosen
		/// code. Entries are added with TryAdd, so the first set stored for a point is kept.
		/// </summary>
		private readonly IDictionary<TechnicalPointViewModel, IDictionary<string, object>> looseCodes = new Dictionary<TechnicalPointViewModel, IDictionary<string, object>>();

		private readonly ICogoParameter parameter;

		/// <summary>
		/// One id per view model, reused each time the graphical result is rebuilt so the shape
		/// manager updates the existing shape rather than adding a new one.
		/// </summary>
		private readonly Guid resultId = Guid.NewGuid();

		private readonly Alrinor.Sprout.Interactivity.ShapeManager shapeManager;

		private readonly ICogoShapeProvider<ICogoPointResult> shapeProvider;

		private bool canOpenEditCodeAttributesFlyout;

		private CoordinateOrder coordinateOrder;

		private bool isEditCodeAttributesFlyoutOpen;

		private bool isEditPointAnnotationsFlyoutOpen;

		private readonly DelegateCommand acceptEditCodeAttributesFlyoutCommand;

		private readonly DelegateCommand acceptEditPointAnnotationsFlyoutCommand;

		private readonly DelegateCommand cancelEditCodeAttributesFlyoutCommand;

		private readonly DelegateCommand cancelEditPointAnnotationsFlyoutCommand;

		private EditCodeAttributesFlyoutViewModel editCodeAttributesFlyoutViewModel;

		private readonly EditPointAnnotationsFlyoutViewModel editPointAnnotationsFlyoutViewModel;

		private Identifyable graphicalResult;

		private bool isOrthoHeightReadOnly;

		private readonly ICommand openAnnotationsCommand;

		private readonly ICommand openEditCodeAttributesFlyoutCommand;

		private readonly ICogoPointResult pointResult;

		private IQuality positionQuality;

		private bool showCodeInfo;

		private bool showCommonProperties;

		private bool showGlobalPosition;

		private bool showLayerInfo;

		private bool showLocalPosition;

		private bool showPointRole;

		private bool showResultParameters;

		private readonly TechnicalPointViewModel technicalPoint;

		#endregion

		#region Constructors

		public ComputePointResultViewModel(IDocumentContext documentContext, ICogoPointResult pointResult, Alrinor.Sprout.Interactivity.ShapeManager shapeManager, ICogoParameter parameter, ICogoShapeProvider<ICogoPointResult> shapeProvider)
		{
			if (documentContext == null)
			{
				throw new ArgumentNullException("documentContext");
			}
			if (pointResult == null)
			{
				throw new ArgumentNullException("pointResult");
			}
			if (parameter == null)
			{
				throw new ArgumentNullException("parameter");
			}
			if (shapeProvider == null)
			{
				throw new ArgumentNullException("shapeProvider");
			}
			this.documentContext = documentContext;
			this.parameter = parameter;
			this.shapeProvider = shapeProvider;
			this.acceptEditCodeAttributesFlyoutCommand = new DelegateCommand(OnAcceptEditCodeAttributesFlyout);
			this.openEditCodeAttributesFlyoutCommand = new DelegateCommand(OpenEditCodeAttributesFlyout, CanOpenEditCodeAttributes);
			this.openAnnotationsCommand = new DelegateCommand(OpenAnnotationsFlyout);
			this.cancelEditCodeAttributesFlyoutCommand = new DelegateCommand(OnCancelEditCodeAttributesFlyout);
			this.acceptEditPointAnnotationsFlyoutCommand = new DelegateCommand(OnAcceptEditPointAnnotationsFlyout);
			this.cancelEditPointAnnotationsFlyoutCommand = new DelegateCommand(OnCancelEditPointAnnotationsFlyout);
			this.shapeManager = shapeManager;
			this.pointResult = pointResult;
			// Uses the technical point directly when it is already a view model; otherwise boxes
			// it.
			this.technicalPoint = (pointResult.TechnicalPoint as TechnicalPointViewModel) ?? SproutDomainViewModel.TryBox<TechnicalPointViewModel>(pointResult.TechnicalPoint);
			CoordinateOrder = documentContext.CoordinateSystemSettings.Current.CoordinateOrder;
			// The first graphical result is built from the incoming point result; later rebuilds
			// use GetPointResult so they reflect edits.
			GraphicalResult = new ComputePointResult(resultId.ToString(), parameter, pointResult, this.shapeProvider);
			this.editPointAnnotationsFlyoutViewModel = new EditPointAnnotationsFlyoutViewModel(TechnicalPoint);
			// Limits the role picker to the roles that PointRolePredicate accepts.
			TechnicalPoint.PointRoleViewModel.DisplayPredicate = new Func<object, bool>(PointRolePredicate);
			// Layer setup runs before code setup and before the handler below is attached, so the
			// pickers they fill do not fire OnAbstractPointPropertyChanged.
			InitializeLayer();
			InitializeCode();
			((PropertyChangedBase)(AbstractPointViewModel)TechnicalPoint.AbstractPoint).PropertyChanged += new PropertyChangedEventHandler(OnAbstractPointPropertyChanged);
			// Registers this object as a rule provider so GetValidationRules adds the required
			// point id check.
			ValidationContext.TryAddValidationRule(this);
			// Read-only only when the position has no Z and its height is not orthometric.
			IsOrthoHeightReadOnly = !TechnicalPoint.Position.HasZ() && !TechnicalPoint.Position.IsHeightOrthometric();
		}

		#endregion

		#region Properties

		public DelegateCommand AcceptEditCodeAttributesFlyoutCommand
		{
			get
			{
				return this.acceptEditCodeAttributesFlyoutCommand;
			}
		}

		public DelegateCommand AcceptEditPointAnnotationsFlyoutCommand
		{
			get
			{
				return this.acceptEditPointAnnotationsFlyoutCommand;
			}
		}

		public DelegateCommand CancelEditCodeAttributesFlyoutCommand
		{
			get
			{
				return this.cancelEditCodeAttributesFlyoutCommand;
			}
		}

		public DelegateCommand CancelEditPointAnnotationsFlyoutCommand
		{
			get
			{
				return this.cancelEditPointAnnotationsFlyoutCommand;
			}
		}

		public bool CanOpenEditCodeAttributesFlyout
		{
			get
			{
				return this.canOpenEditCodeAttributesFlyout;
			}
			set
			{
				if (object.Equals(this.canOpenEditCodeAttributesFlyout, value))
				{
					return;
				}
				this.canOpenEditCodeAttributesFlyout = value;
				base.NotifyOfPropertyChange("CanOpenEditCodeAttributesFlyout");
			}
		}

		/// <summary>
		/// Changing the order raises change notices for the two headers and the two ordinates that
		/// depend on it, not for this property itself.
		/// </summary>
		public CoordinateOrder CoordinateOrder
		{
			get
			{
				return this.coordinateOrder;
			}
			set
			{
				if (value == this.coordinateOrder)
				{
					return;
				}
				this.coordinateOrder = value;
				base.NotifyOfPropertyChange("FirstLocalGridHeader");
				base.NotifyOfPropertyChange("SecondLocalGridHeader");
				base.NotifyOfPropertyChange("PositionFirstOrdinate");
				base.NotifyOfPropertyChange("PositionSecondOrdinate");
			}
		}

		public EditCodeAttributesFlyoutViewModel EditCodeAttributesFlyoutViewModel
		{
			get
			{
				return this.editCodeAttributesFlyoutViewModel;
			}
			private set
			{
				this.editCodeAttributesFlyoutViewModel = value;
			}
		}

		public EditPointAnnotationsFlyoutViewModel EditPointAnnotationsFlyoutViewModel
		{
			get
			{
				return this.editPointAnnotationsFlyoutViewModel;
			}
		}

		/// <summary>
		/// Read together with PositionFirstOrdinate: Easting pairs with Y and Northing with X, so X
		/// carries northing and Y easting.
		/// </summary>
		public string FirstLocalGridHeader
		{
			get
			{
				if (CoordinateOrder == CoordinateOrder.EastingNorthing)
				{
					return Resources.Cogo_Easting;
				}
				return Resources.Cogo_Northing;
			}
		}

		public Identifyable GraphicalResult
		{
			get
			{
				return this.graphicalResult;
			}
			protected set
			{
				this.graphicalResult = value;
			}
		}

		public bool IsEditCodeAttributesFlyoutOpen
		{
			get
			{
				return this.isEditCodeAttributesFlyoutOpen;
			}
			set
			{
				if (object.Equals(this.isEditCodeAttributesFlyoutOpen, value))
				{
					return;
				}
				this.isEditCodeAttributesFlyoutOpen = value;
				base.NotifyOfPropertyChange("IsEditCodeAttributesFlyoutOpen");
			}
		}

		public bool IsEditPointAnnotationsFlyoutOpen
		{
			get
			{
				return this.isEditPointAnnotationsFlyoutOpen;
			}
			set
			{
				if (object.Equals(this.isEditPointAnnotationsFlyoutOpen, value))
				{
					return;
				}
				this.isEditPointAnnotationsFlyoutOpen = value;
				base.NotifyOfPropertyChange("IsEditPointAnnotationsFlyoutOpen");
			}
		}

		/// <summary>
		/// Set once in the constructor; the setter raises no change notice.
		/// </summary>
		public bool IsOrthoHeightReadOnly
		{
			get
			{
				return this.isOrthoHeightReadOnly;
			}
			set
			{
				this.isOrthoHeightReadOnly = value;
			}
		}

		public ICommand OpenAnnotationsCommand
		{
			get
			{
				return this.openAnnotationsCommand;
			}
		}

		public ICommand OpenEditAttributesFlyoutCommand
		{
			get
			{
				return this.openEditCodeAttributesFlyoutCommand;
			}
		}

		/// <summary>
		/// Reads and writes the Z of the technical point's position directly.
		/// </summary>
		public double OrthoHeight
		{
			get
			{
				return TechnicalPoint.Position.Z;
			}
			set
			{
				// AlmostEqual skips tiny differences, so rounding noise from the view does not
				// rebuild the shape.
				if (!MathPrecision.AlmostEqual(value, TechnicalPoint.Position.Z))
				{
					TechnicalPoint.Position.Z = value;
					base.NotifyOfPropertyChange("OrthoHeight");
					// The shape is rebuilt only when a shape manager was given and its context
					// holds shapes; the constructor allows a null shape manager.
					if (this.shapeManager != null && !this.shapeManager.Context.IsEmpty)
					{
						this.GraphicalResult = new ComputePointResult(resultId.ToString(), this.parameter, GetPointResult(), this.shapeProvider);
						this.shapeManager.UpdateShapes(null, new List<Identifyable>() { GraphicalResult }, null);
					}
				}
			}
		}

		public string PointId
		{
			get
			{
				return TechnicalPoint.PointId();
			}
			set
			{
				// Same rebuild as OrthoHeight: writes the id to the abstract point, then replaces
				// the graphical result under the same result id.
				if (!string.Equals(TechnicalPoint.PointId(), value))
				{
					TechnicalPoint.AbstractPoint.PointId = value;
					base.NotifyOfPropertyChange("PointId");
					if (this.shapeManager != null && !this.shapeManager.Context.IsEmpty)
					{
						var resultId = this.resultId;
						this.GraphicalResult = new ComputePointResult(resultId.ToString(), this.parameter, GetPointResult(), this.shapeProvider);
						this.shapeManager.UpdateShapes(null, new List<Identifyable>() { GraphicalResult }, null);
					}
				}
			}
		}

		public ICogoPointResult PointResult
		{
			get
			{
				return this.pointResult;
			}
		}

		/// <summary>
		/// NorthingEasting puts X first and Y second; any other order returns Y first and X second.
		/// </summary>
		public double PositionFirstOrdinate
		{
			get
			{
				if (CoordinateOrder == CoordinateOrder.NorthingEasting)
				{
					return TechnicalPoint.Position.X;
				}
				return TechnicalPoint.Position.Y;
			}
		}

		public IQuality PositionQuality
		{
			get
			{
				return this.positionQuality;
			}
			set
			{
				this.positionQuality = value;
			}
		}

		public double PositionSecondOrdinate
		{
			get
			{
				if (CoordinateOrder == CoordinateOrder.NorthingEasting)
				{
					return TechnicalPoint.Position.Y;
				}
				return TechnicalPoint.Position.X;
			}
		}

		public string SecondLocalGridHeader
		{
			get
			{
				if (CoordinateOrder == CoordinateOrder.EastingNorthing)
				{
					return Resources.Cogo_Northing;
				}
				return Resources.Cogo_Easting;
			}
		}

		public bool ShowCodeInfo
		{
			get
			{
				return this.showCodeInfo;
			}
			set
			{
				this.showCodeInfo = value;
			}
		}

		public bool ShowCommonProperties
		{
			get
			{
				return this.showCommonProperties;
			}
			set
			{
				this.showCommonProperties = value;
			}
		}

		public bool ShowGlobalPosition
		{
			get
			{
				return this.showGlobalPosition;
			}
			set
			{
				this.showGlobalPosition = value;
			}
		}

		public bool ShowLayerInfo
		{
			get
			{
				return this.showLayerInfo;
			}
			set
			{
				this.showLayerInfo = value;
			}
		}

		public bool ShowLocalPosition
		{
			get
			{
				return this.showLocalPosition;
			}
			set
			{
				this.showLocalPosition = value;
			}
		}

		public bool ShowPointRole
		{
			get
			{
				return this.showPointRole;
			}
			set
			{
				this.showPointRole = value;
			}
		}

		public bool ShowResultParameters
		{
			get
			{
				return this.showResultParameters;
			}
			set
			{
				this.showResultParameters = value;
			}
		}

		public TechnicalPointViewModel TechnicalPoint
		{
			get
			{
				return this.technicalPoint;
			}
		}

		public UnitSettings UnitSettings
		{
			get
			{
				// Falls back to the read-only default when the context or its unit settings are
				// null.
				return this.documentContext?.UnitSettings?.Current ?? DefaultUnitSettings;
			}
		}

		public ValidationContext ValidationContext
		{
			get
			{
				// The validation context comes from the technical point's boxing context, so rules
				// added here and in InitializeCode share it.
				return TechnicalPoint.BoxingContext.ValidationContext;
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Returns null when validation finds errors, leaving validation on so the form shows them.
		/// Otherwise the handler is detached while commits replace the abstract point, so replacing
		/// it does not trigger layer and code refreshes. It is reattached to whatever abstract
		/// point the technical point holds afterwards.
		/// </summary>
		public ICogoPointResult CreatePointResult()
		{
			if (!ValidateTechnicalPoint(TechnicalPoint))
			{
				return null;
			}
			((INotifyPropertyChanged)TechnicalPoint.AbstractPoint).PropertyChanged -= new PropertyChangedEventHandler(OnAbstractPointPropertyChanged);
			CommitAbstractPoint();
			CommitAnnotations();
			TechnicalPoint.Commit();
			// Rebuilds the code and layer pickers on the committed abstract point, which may be a
			// different object from the one edited.
			InitializeCode();
			InitializeLayer();
			((INotifyPropertyChanged)TechnicalPoint.AbstractPoint).PropertyChanged += new PropertyChangedEventHandler(OnAbstractPointPropertyChanged);
			return GetPointResult();
		}

		public IEnumerable<ValidationRuleContainer> GetValidationRules()
		{
			// One rule: PointId must not be empty.
			yield return ValidationRuleContainer.Simple<string>(this, () => PointId, ValidatePointId);
		}

		public void OpenAnnotationsFlyout(object obj)
		{
			// The open flag is true only when the flyout view model could be activated.
			IsEditPointAnnotationsFlyoutOpen = ActivateFlyout(EditPointAnnotationsFlyoutViewModel);
		}

		public void OpenEditCodeAttributesFlyout(object obj)
		{
			IsEditCodeAttributesFlyoutOpen = ActivateFlyout(EditCodeAttributesFlyoutViewModel);
		}

		/// <summary>
		/// The first code instance is captured before the abstract point is replaced below, so it
		/// can be reattached afterwards. With NoCode or no selection the instances are cleared;
		/// otherwise the instance takes the selected code's name and its attributes are pruned
		/// against the stored loose values.
		/// </summary>
		private void CommitAbstractPoint()
		{
			List<ICodeInstance> codeInstances = TechnicalPoint.AbstractPoint.CodeInstances;
			ICodeInstance codeInstance = codeInstances == null ? null : codeInstances.FirstOrDefault();
			CodeInfoViewModel codeInfoViewModel = (CodeInfoViewModel)((ICodeContainer)TechnicalPoint.AbstractPoint).SelectedCode;
			if (codeInstance != null)
			{
				if (codeInfoViewModel == null || codeInfoViewModel == CodeInfoViewModel.NoCode)
				{
					TechnicalPoint.AbstractPoint.CodeInstances = null;
					codeInstance = null;
				}
				else
				{
					codeInstance.CodeId = codeInfoViewModel.Name;
					IDictionary<string, object> dictionary;
					if (codeInfoViewModel.CodeInfo?.Code != null && looseCodes.TryGetValue(TechnicalPoint, out dictionary))
					{
						CodeInstance.PruneAttributes(((IDomainObjectContainer)codeInfoViewModel.Code).DomainObject as ICode, codeInstance, dictionary);
					}
				}
			}
			IAbstractPointViewModel abstractPointViewModel = (IAbstractPointViewModel)TechnicalPoint.AbstractPoint;
			ILayer layer = null;
			// The first entry in Layers is the default layer; choosing it stores no explicit
			// layer, so the point keeps following the default.
			if (abstractPointViewModel.SelectedLayer != null && abstractPointViewModel.SelectedLayer != abstractPointViewModel.Layers[0])
			{
				layer = ((LayerViewModelProvider.LayerPropertyViewModel)abstractPointViewModel.SelectedLayer).Layer;
				((IAbstractPoint)abstractPointViewModel).Layer = ((ISproutDomainViewModel)abstractPointViewModel).TryBoxAdditional<ILayer>(layer);
			}
			else
			{
				((IAbstractPoint)abstractPointViewModel).Layer = null;
			}
			((ISproutDomainViewModel)abstractPointViewModel).Commit();
			// Reuses an abstract point from the query cache with the same point id; only when none
			// exists is a new one made from the edited data.
			AbstractPoint abstractPoint = documentContext.QueryCache.AbstractPoints.FirstOrDefault(p => p.PointId == ((IAbstractPoint)abstractPointViewModel).PointId)
				?? new AbstractPoint(((IMetadataProvider)abstractPointViewModel).BoxedObject<IAbstractPoint>());
			TechnicalPoint.AbstractPoint = TechnicalPoint.TryBoxAdditional<IAbstractPoint>(abstractPoint);
			// The layer chosen above is applied again because the abstract point may have just
			// been swapped for the cached one.
			TechnicalPoint.AbstractPoint.Layer = layer == null ? null : TechnicalPoint.TryBoxAdditional<ILayer>(layer);
			if (codeInstance == null)
			{
				return;
			}
			// Leaves exactly one code instance, the captured one, replacing any the cached point
			// already had.
			if (TechnicalPoint.AbstractPoint.CodeInstances != null)
			{
				TechnicalPoint.AbstractPoint.CodeInstances.Clear();
				TechnicalPoint.AbstractPoint.CodeInstances.Add(codeInstance);
			}
			else
			{
				TechnicalPoint.AbstractPoint.CodeInstances = new List<ICodeInstance>() { codeInstance };
			}
		}

		/// <summary>
		/// Copies the five editable text fields into the point's Info. Info is created only when
		/// some text is non-empty, so a point with no Info and all fields empty stays without Info;
		/// once Info exists, empty values overwrite earlier text.
		/// </summary>
		private void CommitAnnotations()
		{
			EnsurePointInfo(TechnicalPoint.Note);
			if (TechnicalPoint.Info != null)
			{
				TechnicalPoint.Info.Note = TechnicalPoint.Note;
			}
			EnsurePointInfo(TechnicalPoint.Annotation1);
			if (TechnicalPoint.Info != null)
			{
				TechnicalPoint.Info.Annotation1 = TechnicalPoint.Annotation1;
			}
			EnsurePointInfo(TechnicalPoint.Annotation2);
			if (TechnicalPoint.Info != null)
			{
				TechnicalPoint.Info.Annotation2 = TechnicalPoint.Annotation2;
			}
			EnsurePointInfo(TechnicalPoint.Annotation3);
			if (TechnicalPoint.Info != null)
			{
				TechnicalPoint.Info.Annotation3 = TechnicalPoint.Annotation3;
			}
			EnsurePointInfo(TechnicalPoint.Annotation4);
			if (TechnicalPoint.Info != null)
			{
				TechnicalPoint.Info.Annotation4 = TechnicalPoint.Annotation4;
			}
		}

		/// <summary>
		/// Creates Info lazily. For example, Note empty and Annotation1 "A" creates Info at the
		/// Annotation1 step, so Note is not written but later fields are.
		/// </summary>
		private void EnsurePointInfo(string text)
		{
			if (!string.IsNullOrEmpty(text) && TechnicalPoint.Info == null)
			{
				TechnicalPoint.Info = TechnicalPoint.TryBoxAdditional<IPointInfo>(new PointInfo());
			}
		}

		private bool CanOpenEditCodeAttributes(object obj)
		{
			return CanEditCodeAttributes((IAbstractPointViewModel)TechnicalPoint.AbstractPoint);
		}

		/// <summary>
		/// True when a real code is selected and either the code defines attributes or the current
		/// instance holds some. For example, a code with no attributes but an instance carrying two
		/// still allows editing.
		/// </summary>
		private static bool CanEditCodeAttributes(object abstractPointViewModel)
		{
			CodeInfoViewModel codeInfoViewModel = (CodeInfoViewModel)(abstractPointViewModel == null ? null : ((ICodeContainer)abstractPointViewModel).SelectedCode);
			if (codeInfoViewModel == null || codeInfoViewModel == CodeInfoViewModel.NoCode)
			{
				return false;
			}
			List<ICodeAttribute> codeAttributes = codeInfoViewModel.CodeInfo?.Code.Attributes;
			bool hasCodeAttributes = codeAttributes != null && codeAttributes.Count > 0;
			ICodeInstance codeInstance = ((ICodeContainer)abstractPointViewModel).CodeInstance;
			bool hasInstanceAttributes = codeInstance?.Attributes != null && codeInstance.Attributes.Count > 0;
			return hasCodeAttributes | hasInstanceAttributes;
		}

		/// <summary>
		/// After OnOk, the summary is refreshed and an error change is raised for every validated
		/// property so bound fields redisplay errors. The flyout stays open while it reports
		/// errors.
		/// </summary>
		private void OnAcceptEditCodeAttributesFlyout(object obj)
		{
			if (EditCodeAttributesFlyoutViewModel == null)
			{
				return;
			}
			EditCodeAttributesFlyoutViewModel.OnOk(obj);
			IAbstractPointViewModel abstractPointViewModel = EditCodeAttributesFlyoutViewModel.CodeContainer as IAbstractPointViewModel;
			if (abstractPointViewModel != null)
			{
				CodeInfoViewModel.RefreshCodeAttributeSummary((ICodeContainer)abstractPointViewModel);
				foreach (string propertyName in ((IValidationAggregator)abstractPointViewModel).ValidationContext.GetValidatedProperties((IDataValidator)abstractPointViewModel))
				{
					((INotifyDataErrorInfoEx)abstractPointViewModel).NotifyOfErrorChange(propertyName);
				}
			}
			if (EditCodeAttributesFlyoutViewModel.HasErrors)
			{
				return;
			}
			IsEditCodeAttributesFlyoutOpen = DeactivateFlyout(EditCodeAttributesFlyoutViewModel);
		}

		/// <summary>
		/// Refreshes the point's Info binding so edited annotations show, and keeps the flyout open
		/// while it has errors.
		/// </summary>
		private void OnAcceptEditPointAnnotationsFlyout(object obj)
		{
			if (EditPointAnnotationsFlyoutViewModel == null)
			{
				return;
			}
			EditPointAnnotationsFlyoutViewModel.OnOk(obj);
			TechnicalPointViewModel technicalPointViewModel = EditPointAnnotationsFlyoutViewModel.Point as TechnicalPointViewModel;
			if (technicalPointViewModel != null)
			{
				technicalPointViewModel.Refresh("Info");
			}
			if (EditPointAnnotationsFlyoutViewModel.HasErrors)
			{
				return;
			}
			IsEditPointAnnotationsFlyoutOpen = DeactivateFlyout(EditPointAnnotationsFlyoutViewModel);
		}

		/// <summary>
		/// Cancel always closes the flyout, after refreshing the summary so it shows the restored
		/// attributes.
		/// </summary>
		private void OnCancelEditCodeAttributesFlyout(object obj)
		{
			if (EditCodeAttributesFlyoutViewModel == null)
			{
				return;
			}
			EditCodeAttributesFlyoutViewModel.OnCancel(obj);
			if (EditCodeAttributesFlyoutViewModel.CodeContainer is IAbstractPointViewModel abstractPointViewModel)
			{
				CodeInfoViewModel.RefreshCodeAttributeSummary((ICodeContainer)abstractPointViewModel);
			}
			IsEditCodeAttributesFlyoutOpen = DeactivateFlyout(EditCodeAttributesFlyoutViewModel);
		}

		private void OnCancelEditPointAnnotationsFlyout(object obj)
		{
			if (EditPointAnnotationsFlyoutViewModel == null)
			{
				return;
			}
			EditPointAnnotationsFlyoutViewModel.OnCancel(obj);
			if (EditPointAnnotationsFlyoutViewModel.Point is TechnicalPointViewModel technicalPointViewModel)
			{
				technicalPointViewModel.Refresh("Info");
			}
			IsEditPointAnnotationsFlyoutOpen = DeactivateFlyout(EditPointAnnotationsFlyoutViewModel);
		}

		/// <summary>
		/// The result becomes the open flag: true after activation, false when the object,
		/// including null, cannot be activated.
		/// </summary>
		protected static bool ActivateFlyout(object obj)
		{
			if (!(obj is IActivate activate))
			{
				return false;
			}
			activate.Activate();
			return true;
		}

		/// <summary>
		/// The result becomes the open flag: false after deactivation, true when the object,
		/// including null, cannot be deactivated.
		/// </summary>
		protected static bool DeactivateFlyout(object obj)
		{
			if (!(obj is IDeactivate deactivate))
			{
				return true;
			}
			deactivate.Deactivate(true);
			return false;
		}

		/// <summary>
		/// Builds a new result by boxing an empty CogoPointResult, attaching the technical point
		/// and committing. A position with a Z value is marked XYZ first; a NaN Z leaves its
		/// dimension unchanged.
		/// </summary>
		protected virtual CogoPointResult GetPointResult()
		{
			CogoPointResultViewModel obj = (CogoPointResultViewModel)SproutDomainViewModel.Box(new CogoPointResult());
			if (!double.IsNaN(TechnicalPoint.Position.Z))
			{
				TechnicalPoint.Position.Dimension = DimensionKind.XYZ;
			}
			obj.TechnicalPoint = TechnicalPoint;
			obj.Commit();
			return obj.BoxedObject<CogoPointResult>();
		}

		/// <summary>
		/// Fills the code picker with NoCode first and then the point codes sorted by name. When
		/// nothing is selected, it restores the selection from the first code instance's id. An id
		/// missing from the list gets a new entry so it can still be shown and selected.
		/// </summary>
		private void InitializeCode()
		{
			List<ICodeInstance> codeInstances = TechnicalPoint.AbstractPoint.CodeInstances;
			ICodeInstance codeInstance = codeInstances == null ? null : codeInstances.FirstOrDefault();
			IAbstractPointViewModel abstractPointViewModel = (IAbstractPointViewModel)TechnicalPoint.AbstractPoint;
			ICodeContainer codeContainer = (ICodeContainer)abstractPointViewModel;
			BindableCollection<object> bindableCollection = new BindableCollection<object>
			{
				CodeInfoViewModel.NoCode
			};
			bindableCollection.AddRange(((CodeViewModelProvider)CodeViewModelProvider.Instance).PointCodes.OrderBy(c => c.Name));
			codeContainer.AvailableCodes = bindableCollection;
			if (codeContainer.SelectedCode == null)
			{
				if (codeInstance == null)
				{
					codeContainer.SelectedCode = CodeInfoViewModel.NoCode;
				}
				else
				{
					codeContainer.SelectedCode = codeContainer.AvailableCodes.FirstOrDefault(c => ((CodeInfoViewModel)c).Name.Equals(codeInstance.CodeId));
					if (codeContainer.SelectedCode == null)
					{
						CodeInfoViewModel codeInfoViewModel = new CodeInfoViewModel(codeInstance.CodeId);
						codeContainer.AvailableCodes.Add(codeInfoViewModel);
						codeContainer.SelectedCode = codeInfoViewModel;
					}
				}
			}
			// Records the instance's loose attribute values under this point; later calls keep the
			// first stored entry.
			looseCodes.TryAdd(TechnicalPoint, CodeInfoViewModel.GetLooseCodes(codeInstance, (CodeInfoViewModel)codeContainer.SelectedCode));
			CodeInfoViewModel.RefreshCodeAttributeSummary(codeContainer);
			// Loads the editable annotation fields from Info, the reverse of CommitAnnotations.
			IPointInfo pointInfo = TechnicalPoint.Info;
			if (pointInfo != null)
			{
				TechnicalPoint.Annotation1 = pointInfo.Annotation1;
				TechnicalPoint.Annotation2 = pointInfo.Annotation2;
				TechnicalPoint.Annotation3 = pointInfo.Annotation3;
				TechnicalPoint.Annotation4 = pointInfo.Annotation4;
				TechnicalPoint.Note = pointInfo.Note;
			}
			// Each listed property on the technical point's abstract point triggers ValidateCode
			// again when it changes.
			ValidationTargetPath validationTargetPath = new ValidationTargetPath(ObjectPath.Create<ITechnicalPoint, IAbstractPoint>(tp => tp.AbstractPoint));
			validationTargetPath.AddProperty("CodeInstance");
			validationTargetPath.AddProperty("SelectedCode");
			validationTargetPath.AddProperty("CodeInstanceAttributes");
			validationTargetPath.AddProperty("AvailableCodes");
			validationTargetPath.AddProperty("CodeAttributeSummary");
			validationTargetPath.AddProperty("CodeInstances");
			ValidationRuleContainer validationRuleContainer = new ValidationRuleContainer(TechnicalPoint, () => ValidateCode(TechnicalPoint), new ValidationTargetPath[] { validationTargetPath });
			((ISproutDomainViewModel)abstractPointViewModel).BoxingContext.ValidationContext.ValidationRules.Add(validationRuleContainer);
			CanOpenEditCodeAttributesFlyout = CanEditCodeAttributes(abstractPointViewModel);
			// A new flyout view model is made for the current code container and announced, since
			// its setter raises no notice.
			EditCodeAttributesFlyoutViewModel = new EditCodeAttributesFlyoutViewModel(codeContainer);
			base.NotifyOfPropertyChange("EditCodeAttributesFlyoutViewModel");
		}

		/// <summary>
		/// Resolves the layer to select. An explicit choice other than the first entry wins.
		/// Otherwise it uses the abstract point's own layer, matched by kind and name in the
		/// provider. Failing that, it uses the selected code's layer. The default layer is the last
		/// fallback. It then rebuilds the list with the default layer first, followed by the
		/// thematic layers.
		/// </summary>
		private void InitializeLayer()
		{
			IAbstractPointViewModel abstractPointViewModel = (IAbstractPointViewModel)TechnicalPoint.AbstractPoint;
			CodeInfoViewModel codeInfoViewModel = (CodeInfoViewModel)((ICodeContainer)abstractPointViewModel).SelectedCode;
			ProjectPerspective perspective = (ProjectPerspective)documentContext.Perspective;
			ILayer defaultLayer = (ILayer)perspective.LayerFactory.GetDefaultLayer(TechnicalPoint);
			LayerProvider layerProvider = (LayerProvider)perspective.LayerProvider;
			LayerViewModelProvider.LayerPropertyViewModel selectedLayer = (LayerViewModelProvider.LayerPropertyViewModel)abstractPointViewModel.SelectedLayer;
			ILayer layer = selectedLayer == null || (abstractPointViewModel.Layers.Count > 0 && selectedLayer == abstractPointViewModel.Layers[0]) ? null : selectedLayer.Layer;
			if (layer == null)
			{
				IAbstractPoint abstractPoint = (IAbstractPoint)abstractPointViewModel;
				if (abstractPoint.Layer != null)
				{
					layer = layerProvider.Layers.FirstOrDefault(l => l.LayerKind == abstractPoint.Layer.LayerKind && l.Name == abstractPoint.Layer.Name) ?? defaultLayer;
				}
				else if (codeInfoViewModel != null && codeInfoViewModel != CodeInfoViewModel.NoCode && codeInfoViewModel.Code != null)
				{
					layer = ((ICode)((IDomainItemViewModel)codeInfoViewModel.Code).DomainViewModel).Layer ?? defaultLayer;
				}
				else
				{
					layer = defaultLayer;
				}
			}
			// Notifications are paused while the list is cleared and refilled, then sent once by
			// Refresh.
			abstractPointViewModel.Layers.IsNotifying = false;
			abstractPointViewModel.Layers.Clear();
			abstractPointViewModel.Layers.Add(new LayerViewModelProvider.LayerPropertyViewModel(defaultLayer));
			abstractPointViewModel.Layers.AddRange(((LayerViewModelProvider)LayerViewModelProvider.Instance).ThematicLayers.ToList<object>());
			abstractPointViewModel.Layers.IsNotifying = true;
			abstractPointViewModel.Layers.Refresh();
			// Selects by identity against the resolved layer; with no match the default entry at
			// index 0 is selected.
			abstractPointViewModel.SelectedLayer = abstractPointViewModel.Layers.OfType<LayerViewModelProvider.LayerPropertyViewModel>().FirstOrDefault(l => ((IMetadataProvider)l.Layer).IsIdentical((IMetadataProvider)layer)) ?? abstractPointViewModel.Layers[0];
		}

		/// <summary>
		/// A SelectedCode change refreshes the layer, since it may follow the code. It also starts
		/// a new code instance when there is none or its code id differs from the chosen name, and
		/// prunes attributes against the stored loose values. Every property change then switches
		/// validation off; ValidateTechnicalPoint switches it back on.
		/// </summary>
		private void OnAbstractPointPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			IAbstractPointViewModel abstractPointViewModel = sender as IAbstractPointViewModel;
			if (abstractPointViewModel == null)
			{
				return;
			}
			if (string.Equals(e.PropertyName, "SelectedCode"))
			{
				InitializeLayer();
				ICodeContainer codeContainer = (ICodeContainer)abstractPointViewModel;
				CodeInfoViewModel codeInfoViewModel = (CodeInfoViewModel)codeContainer.SelectedCode;
				if (codeInfoViewModel != null && codeInfoViewModel != CodeInfoViewModel.NoCode)
				{
					IAbstractPoint abstractPoint = (IAbstractPoint)abstractPointViewModel;
					if (abstractPoint.CodeInstances == null || abstractPoint.CodeInstances.Count == 0 || !string.Equals(codeInfoViewModel.Name, codeContainer.CodeInstance?.CodeId))
					{
						CodeInstance codeInstance = new CodeInstance(codeInfoViewModel.Name);
						CodeInstanceViewModel codeInstanceViewModel = ((AbstractPointViewModel)TechnicalPoint.AbstractPoint).TryBoxAdditional<ICodeInstance>(codeInstance) as CodeInstanceViewModel;
						abstractPoint.CodeInstances = new List<ICodeInstance>() { codeInstanceViewModel };
						((INotifyPropertyChangedEx)abstractPointViewModel).NotifyOfPropertyChange("CodeInstance");
						// The attribute flyout is refreshed so it shows the new instance's
						// attributes.
						EditCodeAttributesFlyoutViewModel.Refresh();
					}
					IDictionary<string, object> dictionary;
					if (codeInfoViewModel.CodeInfo?.Code != null && looseCodes.TryGetValue(TechnicalPoint, out dictionary))
					{
						CodeInstance.PruneAttributes((ICode)codeInfoViewModel.CodeInfo.Code, codeContainer.CodeInstance, dictionary);
					}
				}
				CodeInfoViewModel.RefreshCodeAttributeSummary(codeContainer);
				CanOpenEditCodeAttributesFlyout = CanEditCodeAttributes(abstractPointViewModel);
			}
			BoxingContext boxingContext = ((ISproutDomainViewModel)abstractPointViewModel).BoxingContext;
			ValidationContext validationContext = boxingContext == null ? null : boxingContext.ValidationContext;
			if (validationContext != null)
			{
				validationContext.DisableValidation();
			}
		}

		/// <summary>
		/// Delegates to the shared code check on the technical point's abstract point; null means
		/// valid.
		/// </summary>
		private string ValidateCode(TechnicalPointViewModel technicalPointViewModel)
		{
			return CodeInfoViewModel.ValidateCode((ICodeContainer)technicalPointViewModel.AbstractPoint);
		}

		/// <summary>
		/// Null means valid; an empty or null id returns the required field message.
		/// </summary>
		private string ValidatePointId()
		{
			if (!string.IsNullOrEmpty(PointId))
			{
				return null;
			}
			return Resources.Cogo_Field_Required;
		}

		/// <summary>
		/// Shows only the Calculated, Measured and Control roles. The argument must be a boxed
		/// PointRole, or the cast throws.
		/// </summary>
		private static bool PointRolePredicate(object arg)
		{
			PointRole pointRole = (PointRole)arg;
			if (pointRole == PointRole.Calculated || pointRole == PointRole.Measured)
			{
				return true;
			}
			return pointRole == PointRole.Control;
		}

		/// <summary>
		/// Switches validation on before checking so all rules run. On errors it returns false and
		/// leaves validation on so they stay visible; otherwise it switches validation off again
		/// and returns true.
		/// </summary>
		private bool ValidateTechnicalPoint(TechnicalPointViewModel technicalPointViewModel)
		{
			ValidationContext validationContext = ((BoxingContext)technicalPointViewModel.BoxingContext).ValidationContext;
			validationContext.EnableValidation();
			if (validationContext.HasAnyErrors)
			{
				return false;
			}
			validationContext.DisableValidation();
			return true;
		}

		#endregion
	}
}
