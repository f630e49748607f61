/*
 * Computes points from an arc that is defined by three points picked in the scene. Picks fill the
 * first, second and third point slots in that order. Setting the third point refreshes the
 * indicators and recalculates. Changing the arc definition kind resets the state, except while
 * state is being initialized. Preview and result shapes add a 2D arc at a local grid height and a
 * marker for the third point. Parameters carry that arc as their curve, and
 * InitializeStateOverride restores the three points from a stored arc.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cogo.Applications;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Windows.Cogo.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Geomatics.Contracts.Math;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Windows.Components.Cogo.ComputePoints.ViewModels;
using Alrinor.Sprout.Windows.Components.Cogo.Properties;
using Alrinor.Sprout.Windows.Components.Cogo.Shapes;
using Alrinor.Sprout.Windows.Components.Cogo.ViewModels;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;

namespace Alrinor.Sprout.Windows.Components.Cogo.ComputePoints.ArcCalculation.ViewModels;

public abstract class ArcCalculationBaseViewModel : ComputePointsMethodBaseViewModel
{
	private IPoint3 thirdPoint;

	/// <summary>
	/// Selector over CogoArcConstructionKind. Its PropertyChanged event is wired to
	/// OnLineDefinitionChanged, so switching kinds clears the picked points.
	/// </summary>
	private readonly EnumViewModel arcDefinitionMethodKind;

	private IDataSource thirdDataSource;

	public EnumViewModel ArcDefinitionMethodKind => arcDefinitionMethodKind;

	public override bool CanInitializeResults => true;

	public bool IsThreePointsActive => (CogoArcConstructionKind)SelectedArcDefinitionKind == CogoArcConstructionKind.ThreePoints;

	public IPoint3 ThirdPoint
	{
		get
		{
			return thirdPoint;
		}
		set
		{
			// The setter acts only when the value differs, so assigning the same point again
			// triggers no recalculation or notification.
			if (!object.Equals(value, thirdPoint))
			{
				thirdPoint = value;
				// Only technical points supply a data source. For any other point, ThirdDataSource
				// keeps its previous value.
				if (thirdPoint is ITechnicalPoint technicalPoint)
				{
					ThirdDataSource = (IDataSource)((IGroupable)technicalPoint).DataSource;
				}
				// Indicators and the calculation are refreshed before the change notification is
				// raised.
				UpdateVisualIndicators(null);
				Calculate();
				NotifyOfPropertyChange("ThirdPoint");
			}
		}
	}

	/// <summary>
	/// Current selector value as a construction kind, used to route preview and picking.
	/// </summary>
	protected CogoArcConstructionKind SelectedArcDefinitionKind => (CogoArcConstructionKind)ArcDefinitionMethodKind.SelectedItem.Value;

	protected IDataSource ThirdDataSource
	{
		get
		{
			return thirdDataSource;
		}
		set
		{
			thirdDataSource = value;
		}
	}

	protected ArcCalculationBaseViewModel(IDocumentContext documentContext, ICogoCalculation calculation, ShapeManager shapeManager, ComputePointsMethodKind method)
		: base(documentContext, calculation, shapeManager, method)
	{
		// Defaults to ThreePoints. DisplayPredicate hides Trigonometric from the offered choices.
		arcDefinitionMethodKind = new EnumViewModel(typeof(CogoArcConstructionKind), (Enum)CogoArcConstructionKind.ThreePoints)
		{
			DisplayPredicate = (object value) => (CogoArcConstructionKind)value != CogoArcConstructionKind.Trigonometric
		};
		((PropertyChangedBase)ArcDefinitionMethodKind).PropertyChanged += OnLineDefinitionChanged;
	}

	public override IEnumerable<LayeredStyledShape> GetPreviewShapes(ICogoParameter cogoParameter, Vector3D? mousePosition)
	{
		// Kinds other than ThreePoints fall back to the base preview.
		if (SelectedArcDefinitionKind == CogoArcConstructionKind.ThreePoints)
		{
			return GetThreePointsPreviewShapes(cogoParameter, mousePosition);
		}
		return base.GetPreviewShapes(cogoParameter, mousePosition);
	}

	public override IEnumerable<LayeredStyledShape> GetResultShapes(ICogoParameter cogoParameter, ICogoPointResult cogoResult)
	{
		List<LayeredStyledShape> list = new List<LayeredStyledShape>();
		// Base result shapes come first, with null entries removed.
		list.AddRange(((IEnumerable<LayeredStyledShape>)base.GetResultShapes(cogoParameter, cogoResult)).WhereNotNull());
		double localGridHeight = ComputeLocalGridHeigth();
		// The arc is flattened to 2D at the height derived from all three points and the selected
		// height kind.
		Arc arc = CogoShapeFactory.Get2DArc(DocumentContext, FirstPoint, SecondPoint, ThirdPoint, localGridHeight);
		list.Add(CogoShapeFactory.ToCogoStyleShape(arc, DocumentContext));
		IShape shape = CogoShapeFactory.GetPreviewPointShape(DocumentContext, ThirdPoint, Resources.Cogo_Shape_Third);
		list.Add(CogoShapeFactory.ToCogoStyleShape(shape, DocumentContext));
		// Null entries from either factory call are dropped before returning.
		return ((IEnumerable<LayeredStyledShape>)list).WhereNotNull();
	}

	public override void PickItem(IIntersectionResult item, Ray3 worldRay, Vector3D worldPos)
	{
		// Items rejected by CanPickItem are ignored. For kinds other than ThreePoints, a pick does
		// nothing here.
		if (!CanPickItem(item))
		{
			return;
		}
		if (SelectedArcDefinitionKind == CogoArcConstructionKind.ThreePoints)
		{
			PickThreePoints(item);
		}
	}

	public override void Reset()
	{
		// The field is cleared directly, bypassing the setter, so no recalculation or notification
		// fires during the reset.
		thirdPoint = null;
		base.Reset();
	}

	protected override bool CanCalculate()
	{
		// Besides the base conditions, all three points and a document context are required.
		if (base.CanCalculate() && FirstPoint != null && SecondPoint != null && ThirdPoint != null)
		{
			return DocumentContext != null;
		}
		return false;
	}

	protected override double ComputeLocalGridHeigth()
	{
		// The preview path performs the same height computation inline.
		return CogoShapeFactory.ComputeLocalGridHeight(DocumentContext, new List<IPoint3> { FirstPoint, SecondPoint, ThirdPoint }, (CogoHeightCalculationKind)(object)HeightKindViewModel.SelectedItem.Value);
	}

	protected override CogoParameterViewModel GetOrCreateParameterVM()
	{
		// Reuses the application's parameter view model when it is the arc type; otherwise it
		// boxes a new CogoArcCalculationParameter.
		CogoArcCalculationParameterViewModel obj = Application?.ApplicationViewModel?.Parameter as CogoArcCalculationParameterViewModel ?? (CogoArcCalculationParameterViewModel)SproutDomainViewModel.Box(new CogoArcCalculationParameter());
		obj.DistanceKind = (CogoDistanceKind)SelectedDistanceType.Value;
		obj.ArcConstructionKind = SelectedArcDefinitionKind;
		obj.HeightCalculationKind = (CogoHeightCalculationKind)HeightKindViewModel.SelectedItem.Value;
		// The curve is set only when all three points exist. Otherwise a reused parameter keeps
		// whatever curve it already had.
		if (FirstPoint != null && SecondPoint != null && ThirdPoint != null)
		{
			((CogoCurveCalculationParameterViewModel)obj).Curve = (ICurve)CogoMethodBaseViewModel.CreateParameterCurve(new Arc(FirstPoint, SecondPoint, ThirdPoint, DimensionKind.XY));
		}
		return obj;
	}

	protected override void InitializeStateOverride(ICogoApplication application)
	{
		// Throws ArgumentException when the parameter is not an arc calculation parameter, or when
		// its curve is not an Arc.
		CogoArcCalculationParameter parameter = application.Parameter as CogoArcCalculationParameter ?? throw new ArgumentException("Not initializing", "application");
		Arc arc = parameter.Curve as Arc ?? throw new ArgumentException("Not initializing", "application");
		// The kind is set before the points. Outside initialization state, the change handler's
		// Reset would otherwise clear them.
		ArcDefinitionMethodKind.Value = parameter.ArcConstructionKind;
		// The stored arc's Start, Mid and End map to the first, second and third points, the same
		// order used when picking.
		FirstPoint = (IPoint3)arc.Start;
		SecondPoint = arc.Mid;
		ThirdPoint = ((ArcBase)arc).End;
		// The base initialization runs last, once the points are in place.
		base.InitializeStateOverride(application);
	}

	private IEnumerable<LayeredStyledShape> GetThreePointsPreviewShapes(ICogoParameter cogoParameter, Vector3D? mousePosition)
	{
		List<LayeredStyledShape> list = new List<LayeredStyledShape>();
		// The arc preview appears only once all three points exist. The base preview and the
		// third-point marker are added regardless.
		if (FirstPoint != null && SecondPoint != null && ThirdPoint != null)
		{
			double localGridHeight = CogoShapeFactory.ComputeLocalGridHeight(DocumentContext, new List<IPoint3> { FirstPoint, SecondPoint, ThirdPoint }, (CogoHeightCalculationKind)(object)HeightKindViewModel.SelectedItem.Value);
			Arc arc = CogoShapeFactory.Get2DArc(DocumentContext, FirstPoint, SecondPoint, ThirdPoint, localGridHeight);
			list.Add(CogoShapeFactory.ToCogoStyleShape(arc, DocumentContext));
		}
		IEnumerable<LayeredStyledShape> shapes = base.GetPreviewShapes(cogoParameter, mousePosition).WhereNotNull();
		list.AddRange(shapes);
		IShape o = CogoShapeFactory.GetPreviewPointShape(DocumentContext, ThirdPoint, Resources.Cogo_Shape_Third);
		list.Add(CogoShapeFactory.ToCogoStyleShape(o, DocumentContext));
		return ((IEnumerable<LayeredStyledShape>)list).WhereNotNull();
	}

	private void OnLineDefinitionChanged(object sender, PropertyChangedEventArgs e)
	{
		// While state is initializing, a kind change must not wipe the points being restored.
		if (!base.IsInitializingState)
		{
			Reset();
		}
	}

	private void PickThreePoints(IIntersectionResult item)
	{
		GetPickedObject(item, out var worldPosition, out var dataSource);
		// Picks that yield no world position are ignored.
		if (worldPosition == null)
		{
			return;
		}
		// Fills the first empty slot. Once all three are set, further picks change nothing until
		// Reset clears them.
		if (FirstPoint == null)
		{
			FirstDataSource = dataSource;
			FirstPoint = worldPosition;
		}
		else if (SecondPoint == null)
		{
			SecondDataSource = dataSource;
			SecondPoint = worldPosition;
		}
		else if (ThirdPoint == null)
		{
			ThirdDataSource = dataSource;
			ThirdPoint = worldPosition;
		}
	}
}
