/*
 * Gives CreateComparisonMapViewModel small static accessors: most take their inputs typed as
 * object, cast them to a concrete view-model, document, geometry, layer or licensing type, and
 * then read a property, set one, call a method or attach a handler. The casts are direct casts
 * rather than as-casts, so an argument of the wrong runtime type throws InvalidCastException, and
 * a null object whose member is used throws NullReferenceException. Results typed as object can be
 * passed straight into other helpers. For example, the document context from
 * GetParametersDocumentContext feeds GetPerspective, GetCatalog or GetResolver, and the shape
 * manager feeds GetShapeManagerContext, then GetPredefinedLayers, then a layer getter. No helper
 * keeps state of its own; all state lives in the singletons and objects they reach.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Windows.Features;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Licensing;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
using Alrinor.Sprout.Windows.Components.PropertyViewer.Properties;
using Alrinor.Sprout.Windows.Components.PropertyViewer.Tools.Views;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using ServiceProvider = Alrinor.Sprout.Core.Modularity.ServiceProvider;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer.Tools.ViewModels
{
    internal sealed partial class CreateComparisonMapViewModel : CreateObjectViewModel, IHandle<ModelChangedEventArgs>, IHandle<EscPressedEventArgs>
    {
        /// <summary>
        /// Returns the ProjectGraphicalViewModeManager singleton typed as object. GetActiveMode,
        /// SetActiveMode, SetDefaultMode and the handler register and unregister helpers cast their
        /// manager argument to GraphicalViewModeManager, so this instance only works with them if
        /// it is of that type.
        /// </summary>
        internal static object GetViewModeManager()
        {
            return ProjectGraphicalViewModeManager.Instance;
        }

        internal static GraphicalViewMode GetActiveMode(object manager)
        {
            return ((GraphicalViewModeManager)manager).ActiveMode;
        }

        internal static object GetSelectionManager(object documentContext)
        {
            return ((IDocumentContext)documentContext).SelectionManager;
        }

        internal static bool IsSingleSelection(object selectionManager)
        {
            return ((ISelectionManager)selectionManager).IsSingleSelection;
        }

        /// <summary>
        /// GetCanShowToleranceValues and CheckCanShowToleranceValues read the same
        /// CanShowToleranceValues property, so both return the same value for the same view model.
        /// </summary>
        internal static bool GetCanShowToleranceValues(object viewModel)
        {
            return ((ComparisonMapViewModel)viewModel).CanShowToleranceValues;
        }

        /// <summary>
        /// Uses the static object.Equals. Two nulls compare equal, and a null compared with a
        /// non-null is unequal. Otherwise the first argument's virtual Equals decides, so two
        /// separately boxed 3.0 doubles compare equal even though they are different boxes.
        /// </summary>
        internal static bool AreEqual(object first, object second)
        {
            return object.Equals(first, second);
        }

        /// <summary>
        /// GetMaxDistance and GetCurrentMaxDistance read the same MaxDistance property, so with no
        /// set between the calls they return the same number; the Cut and Fill tolerance pairs
        /// below behave the same way.
        /// </summary>
        internal static double GetMaxDistance(object viewModel)
        {
            return ((ComparisonMapViewModel)viewModel).MaxDistance;
        }

        internal static double GetCurrentMaxDistance(object viewModel)
        {
            return ((ComparisonMapViewModel)viewModel).MaxDistance;
        }

        /// <summary>
        /// Leaves the tolerance decision to MathPrecision.AlmostEqual, so distance and tolerance
        /// comparisons made through this helper follow that shared precision rule rather than exact
        /// double equality.
        /// </summary>
        internal static bool AlmostEqual(double first, double second)
        {
            return MathPrecision.AlmostEqual(first, second);
        }

        /// <summary>
        /// Writes straight to the MaxDistance property; any validation or change notification comes
        /// from that property's setter, not from this helper.
        /// </summary>
        internal static void SetMaxDistance(object viewModel, double value)
        {
            ((ComparisonMapViewModel)viewModel).MaxDistance = value;
        }

        internal static double GetMaxCutTolerance(object viewModel)
        {
            return ((ComparisonMapViewModel)viewModel).MaxCutTolerance;
        }

        internal static double GetCurrentMaxCutTolerance(object viewModel)
        {
            return ((ComparisonMapViewModel)viewModel).MaxCutTolerance;
        }

        internal static void SetMaxCutTolerance(object viewModel, double value)
        {
            ((ComparisonMapViewModel)viewModel).MaxCutTolerance = value;
        }

        internal static double GetMaxFillTolerance(object viewModel)
        {
            return ((ComparisonMapViewModel)viewModel).MaxFillTolerance;
        }

        internal static double GetCurrentMaxFillTolerance(object viewModel)
        {
            return ((ComparisonMapViewModel)viewModel).MaxFillTolerance;
        }

        internal static void SetMaxFillTolerance(object viewModel, double value)
        {
            ((ComparisonMapViewModel)viewModel).MaxFillTolerance = value;
        }

        internal static double GetMinContourLength(object viewModel)
        {
            return ((ComparisonMapViewModel)viewModel).MinContourLength;
        }

        internal static void SetMinContourLength(object viewModel, double value)
        {
            ((ComparisonMapViewModel)viewModel).MinContourLength = value;
        }

        internal static void SetContourDecimationTolerance(object viewModel, double value)
        {
            ((ComparisonMapViewModel)viewModel).ContourDecimationTolerance = value;
        }

        /// <summary>
        /// The argument must be a List&lt;IComparisonMapReference&gt; or a subclass of it; an array
        /// or other collection of references throws InvalidCastException even though it has a
        /// count. An empty list yields 0.
        /// </summary>
        internal static int GetReferenceCount(object references)
        {
            return ((List<IComparisonMapReference>)references).Count;
        }

        /// <summary>
        /// Caliburn.Micro's PropertyChangedBase.Refresh raises a change notification covering all
        /// properties at once, so bound views re-read every value of the view model.
        /// </summary>
        internal static void RefreshViewModel(object viewModel)
        {
            ((PropertyChangedBase)viewModel).Refresh();
        }

        internal static object GetViewModelFeatureId(object viewModel)
        {
            return ((FeatureEntityViewModel)viewModel).FeatureId;
        }

        /// <summary>
        /// The featureId argument is cast to string: null passes through as a null id, while a
        /// non-string value throws InvalidCastException.
        /// </summary>
        internal static void SetViewModelFeatureId(object viewModel, object featureId)
        {
            ((FeatureEntityViewModel)viewModel).FeatureId = (string)featureId;
        }

        /// <summary>
        /// Stores the value exactly as given; whether it must belong to a particular enum type is
        /// up to EnumViewModel's Value setter.
        /// </summary>
        internal static void SetEnumValue(object enumViewModel, object value)
        {
            ((EnumViewModel)enumViewModel).Value = value;
        }

        /// <summary>
        /// This and the following tooltip getters return resource text typed as object, so a caller
        /// that needs a string must cast the result.
        /// </summary>
        internal static object GetPointCloudSelectionToolTip()
        {
            return Resources.ToolTip_ComparisonMap_SelectedItems_PointCloud;
        }

        internal static object GetPointCloudGroupSelectionToolTip()
        {
            return Resources.ToolTip_ComparisonMap_SelectedItems_PointCloudGroup;
        }

        internal static object GetPointsSelectionToolTip()
        {
            return Resources.ToolTip_ComparisonMap_SelectedItems_Points;
        }

        internal static object GetFeatureSelectionToolTip()
        {
            return Resources.ToolTip_ComparisonMap_SelectedItems_Feature;
        }

        internal static object GetReferencePointCloudSelectionToolTip()
        {
            return Resources.ToolTip_ComparisonMap_Reference_SelectedItems_PointCloud;
        }

        internal static object GetIfcSelectionToolTip()
        {
            return Resources.ToolTip_ComparisonMap_SelectedItems_Ifc;
        }

        internal static object GetSelectionToolTip()
        {
            return Resources.ToolTip_ComparisonMap_SelectedItems;
        }

        internal static object GetPerspective(object documentContext)
        {
            return ((IDocumentContext)documentContext).Perspective;
        }

        internal static object GetPerspectiveQueryCache(object perspective)
        {
            return ((IPerspective)perspective).QueryCache;
        }

        internal static void SetActiveMode(object manager, GraphicalViewMode mode)
        {
            ((GraphicalViewModeManager)manager).ActiveMode = mode;
        }

        internal static object GetIntersectionReference(object intersection)
        {
            return ((IIntersectionResult)intersection).Reference;
        }

        /// <summary>
        /// Type.GetTypeFromHandle turns a RuntimeTypeHandle into its Type; a default handle yields
        /// null instead of a Type.
        /// </summary>
        internal static Type GetTypeFromHandle(RuntimeTypeHandle handle)
        {
            return Type.GetTypeFromHandle(handle);
        }

        internal static object GetIntersectable(object intersection)
        {
            return ((IIntersectionResult)intersection).Intersectable;
        }

        /// <summary>
        /// Checks out the feature through the LicenseManager instance supplied by the caller and
        /// reports the outcome as a bool. TryCheckOutMonitoredLicense does the same through the
        /// LicenseMonitor singleton. Both cast the feature to FeatureDefinition.
        /// </summary>
        internal static bool TryCheckOutLicense(object licenseManager, object feature)
        {
            return ((Alrinor.Sprout.Licensing.LicenseManager)licenseManager).TryCheckOut((FeatureDefinition)feature);
        }

        internal static object GetBusyManager()
        {
            return BusyManager.Instance;
        }

        /// <summary>
        /// Returns the runtime type, not the declared one: a CreateComparisonMapViewModel passed as
        /// object gives typeof(CreateComparisonMapViewModel). A null instance throws
        /// NullReferenceException.
        /// </summary>
        internal static Type GetObjectType(object instance)
        {
            return instance.GetType();
        }

        /// <summary>
        /// Asks the BusyManager for a ticket keyed by an owner type, such as one from
        /// GetObjectType, together with a message cast to string; a non-string message throws
        /// InvalidCastException.
        /// </summary>
        internal static object GetBusyTicket(object busyManager, Type ownerType, object message)
        {
            return ((BusyManager)busyManager).GetTicket(ownerType, (string)message);
        }

        internal static bool HasAnyValidationErrors(object validationContext)
        {
            return ((ValidationContext)validationContext).HasAnyErrors;
        }

        /// <summary>
        /// GetValidationContext reads the ValidationContext held by a BoxingContext, and
        /// HasAnyValidationErrors then asks that context whether any error is recorded, so the two
        /// chain through the object result.
        /// </summary>
        internal static object GetValidationContext(object boxingContext)
        {
            return ((BoxingContext)boxingContext).ValidationContext;
        }

        /// <summary>
        /// SetHasErrors casts to CreateComparisonMapViewModel, while GetHasErrors accepts any
        /// CreateObjectViewModel. The setter therefore throws InvalidCastException for other
        /// CreateObjectViewModel subclasses that the getter accepts.
        /// </summary>
        internal static void SetHasErrors(object viewModel, bool value)
        {
            ((CreateComparisonMapViewModel)viewModel).HasErrors = value;
        }

        internal static bool GetHasErrors(object viewModel)
        {
            return ((CreateObjectViewModel)viewModel).HasErrors;
        }

        internal static void CommitViewModel(object viewModel)
        {
            ((DomainViewModelBase)viewModel).Commit();
        }

        internal static object GetBoxedObject(object viewModel)
        {
            return ((DomainViewModelBase)viewModel).BoxedObject;
        }

        internal static object GetServiceProvider()
        {
            return ServiceProvider.Current;
        }

        internal static object GetFrustum(object selectedFrustum)
        {
            return ((SelectedFrustum)selectedFrustum).Frustum;
        }

        /// <summary>
        /// Casting both arguments to Frustum lets C# choose any != operator that Frustum declares;
        /// comparing the two object parameters directly would only test reference identity.
        /// </summary>
        internal static bool AreFrustumsDifferent(object first, object second)
        {
            return (Frustum)first != (Frustum)second;
        }

        /// <summary>
        /// Like GetReferenceCount, this needs a concrete List&lt;Plane3&gt;; an empty list gives 0.
        /// </summary>
        internal static int GetPlaneCount(object planes)
        {
            return ((List<Plane3>)planes).Count;
        }

        internal static bool IsInvertedSelection(object selectedFrustum)
        {
            return ((SelectedFrustum)selectedFrustum).InvertedSelection;
        }

        /// <summary>
        /// Advances one step and returns false once past the last element, so an empty sequence
        /// returns false on the first call. An enumerator's Current is only meaningful after a true
        /// result here.
        /// </summary>
        internal static bool MoveNext(object enumerator)
        {
            return ((IEnumerator)enumerator).MoveNext();
        }

        internal static object GetCatalog(object documentContext)
        {
            return ((IDocumentContext)documentContext).Catalog;
        }

        internal static object GetHistory(object catalog)
        {
            return ((IPersistenceCatalog)catalog).History;
        }

        /// <summary>
        /// SetFilterFrustum and SetFrustumFilterKind each change one property of the same
        /// RegionFilter; a frustum read with GetFrustum from a SelectedFrustum can be passed here
        /// directly.
        /// </summary>
        internal static void SetFilterFrustum(object filter, object frustum)
        {
            ((RegionFilter)filter).Frustum = (Frustum)frustum;
        }

        internal static void SetFrustumFilterKind(object filter, RegionFilterKind kind)
        {
            ((RegionFilter)filter).FrustumFilterKind = kind;
        }

        internal static void UnInitializeViewModel(object viewModel)
        {
            ((CreateObjectViewModel)viewModel).UnInitialize();
        }

        /// <summary>
        /// The argument must implement IDisposable. Unlike a using statement, which skips null, a
        /// null argument here throws NullReferenceException.
        /// </summary>
        internal static void DisposeObject(object disposable)
        {
            ((IDisposable)disposable).Dispose();
        }

        internal static void SetAbstractPoint(object point, object abstractPoint)
        {
            ((VirtualTechnicalPoint)point).AbstractPoint = (IAbstractPoint)abstractPoint;
        }

        /// <summary>
        /// LocalGrid is a static coordinate reference system. SetCoordinateReferenceSystem can
        /// assign it to a Position, and IsLocalGridPosition leaves its test to
        /// PositionExtensions.IsLocalGrid.
        /// </summary>
        internal static object GetLocalGrid()
        {
            return CoordinateReferenceSystem.LocalGrid;
        }

        internal static void SetCoordinateReferenceSystem(object position, object crs)
        {
            ((Position)position).CRS = (ICoordinateReferenceSystem)crs;
        }

        internal static void SetPointPosition(object point, object position)
        {
            ((VirtualTechnicalPoint)point).Position = (IPosition)position;
        }

        /// <summary>
        /// DateTime.Now gives local wall-clock time with Kind set to Local. Each call reads the
        /// clock anew, so stamping a point and an entity through separate calls can give slightly
        /// different times.
        /// </summary>
        internal static DateTime GetNow()
        {
            return DateTime.Now;
        }

        internal static void SetPointDateTime(object point, DateTime dateTime)
        {
            ((VirtualTechnicalPoint)point).DateTime = dateTime;
        }

        /// <summary>
        /// The document context read here is cast to IDocumentContext by GetSelectionManager,
        /// GetPerspective, GetCatalog, GetDocumentQueryCache and GetResolver, so it is the common
        /// starting point for those lookups.
        /// </summary>
        internal static object GetParametersDocumentContext(object parameters)
        {
            return ((BaseCommandParameters)parameters).DocumentContext;
        }

        /// <summary>
        /// Casts to the concrete ProjectPerspective, so a perspective that only implements
        /// IPerspective throws here, even though GetPerspectiveQueryCache accepts it.
        /// </summary>
        internal static object GetLayerFactory(object perspective)
        {
            return ((ProjectPerspective)perspective).LayerFactory;
        }

        /// <summary>
        /// RegisterViewModeHandler and UnregisterViewModeHandler both cast the handler to
        /// IViewModeHandler, so an object must implement that interface to be added or removed.
        /// </summary>
        internal static void RegisterViewModeHandler(object manager, object handler)
        {
            ((GraphicalViewModeManager)manager).RegisterHandler((IViewModeHandler)handler);
        }

        /// <summary>
        /// The intersection must be an IIntersectionResult, the same type that
        /// GetIntersectionReference and GetIntersectable read from; the view model's CanPickItem
        /// decides the answer.
        /// </summary>
        internal static bool CanPickIntersection(object viewModel, object intersection)
        {
            return ((CreateObjectViewModel)viewModel).CanPickItem((IIntersectionResult)intersection);
        }

        /// <summary>
        /// GetRootType and GetRootId read the two parts of an IObjectReference; the id comes back
        /// typed as object.
        /// </summary>
        internal static Type GetRootType(object reference)
        {
            return ((IObjectReference)reference).RootType;
        }

        internal static object GetDocumentQueryCache(object documentContext)
        {
            return ((IDocumentContext)documentContext).QueryCache;
        }

        internal static object GetRootId(object reference)
        {
            return ((IObjectReference)reference).RootId;
        }

        internal static object GetFirstPointName()
        {
            return Resources.PropertyDefinitionName_FirstPoint;
        }

        internal static object GetThirdPointName()
        {
            return Resources.PropertyDefinitionName_ThirdPoint;
        }

        /// <summary>
        /// Removal only detaches a handler equal to one added earlier, which for delegates means
        /// the same target and method, so the delegate passed to AddPropertyChangedHandler must be
        /// kept. Removing a handler that was never added does nothing. A
        /// non-PropertyChangedEventHandler delegate throws InvalidCastException.
        /// </summary>
        internal static void RemovePropertyChangedHandler(object source, object handler)
        {
            ((PropertyChangedBase)source).PropertyChanged -= (PropertyChangedEventHandler)handler;
        }

        /// <summary>
        /// Forwards to the static CreateObjectViewModel.DeactivateFlyout and passes its bool result
        /// through unchanged.
        /// </summary>
        internal static bool DeactivateFlyoutViewModel(object flyout)
        {
            return CreateObjectViewModel.DeactivateFlyout(flyout);
        }

        internal static object GetShapeManager()
        {
            return ProjectDisplayManager.ShapeManager;
        }

        internal static void ClearVirtualOverlayShapes(object shapeManager)
        {
            ((ShapeManager)shapeManager).ClearVirtualOverlayShapes();
        }

        internal static void UnregisterViewModeHandler(object manager, object handler)
        {
            ((GraphicalViewModeManager)manager).UnregisterHandler((IViewModeHandler)handler);
        }

        /// <summary>
        /// Accepts any event object whose runtime type is ModelEventArgs or derives from it, and
        /// reads only its Reload flag.
        /// </summary>
        internal static bool IsReload(object eventArgs)
        {
            return ((ModelEventArgs)eventArgs).Reload;
        }

        /// <summary>
        /// IsProjectPerspectiveDisposed requires the concrete Perspective&lt;IProjectCatalog&gt;,
        /// while IsPerspectiveDisposed below works on any IPerspective.
        /// </summary>
        internal static bool IsProjectPerspectiveDisposed(object perspective)
        {
            return ((Perspective<IProjectCatalog>)perspective).IsDisposed;
        }

        /// <summary>
        /// GetSelectedLayer reads through the FeatureEntityViewModel class, whereas
        /// SetFeatureSelectedLayer writes through the IFeatureViewModel interface, so the two
        /// helpers accept different argument types.
        /// </summary>
        internal static object GetSelectedLayer(object viewModel)
        {
            return ((FeatureEntityViewModel)viewModel).SelectedLayer;
        }

        internal static object GetPropertyLayer(object layerProperty)
        {
            return ((LayerViewModelProvider.LayerPropertyViewModel)layerProperty).Layer;
        }

        internal static object GetLicenseMonitor()
        {
            return LicenseMonitor.Instance;
        }

        internal static bool TryCheckOutMonitoredLicense(object monitor, object feature)
        {
            return ((LicenseMonitor)monitor).TryCheckOut((FeatureDefinition)feature);
        }

        internal static bool IsPerspectiveDisposed(object perspective)
        {
            return ((IPerspective)perspective).IsDisposed;
        }

        internal static object GetHorizontalPlaneToolTip()
        {
            return Resources.ComparisonMapReference_HorizontalPlane_ToolTip;
        }

        internal static object GetVerticalPlaneToolTip()
        {
            return Resources.ComparisonMapReference_VerticalPlane_ToolTip;
        }

        /// <summary>
        /// As in SetViewModelFeatureId, a null featureId passes through and a non-string one throws
        /// InvalidCastException.
        /// </summary>
        internal static void SetEntityFeatureId(object entity, object featureId)
        {
            ((FeatureEntity)entity).FeatureId = (string)featureId;
        }

        internal static void SetDataSource(object groupable, object dataSource)
        {
            ((Groupable)groupable).DataSource = (IDataSource)dataSource;
        }

        internal static void SetEntityDateTime(object entity, DateTime dateTime)
        {
            ((FeatureEntity)entity).DateTime = dateTime;
        }

        internal static void SetEntityShape(object entity, object shape)
        {
            ((FeatureEntity)entity).Shape = (IShape)shape;
        }

        /// <summary>
        /// Any NaN component of this vector is unequal to itself under IEEE 754, so such a
        /// component must be found with a NaN test such as IsNaN rather than with ==.
        /// </summary>
        internal static Vector3D GetNaNVector()
        {
            return Vector3D.NaN;
        }

        internal static void SetMapDirection(object map, Vector3D direction)
        {
            ((ComparisonMap)map).Direction = direction;
        }

        internal static void SetMapMaxDistance(object map, double value)
        {
            ((ComparisonMap)map).MaxDistance = value;
        }

        internal static object GetTypeMetadataProvider()
        {
            return TypeMetadataProvider.Instance;
        }

        /// <summary>
        /// Expression.Parameter builds a parameter node of the given type; the name is cast to
        /// string and may be null, which gives an unnamed parameter.
        /// </summary>
        internal static object CreateParameter(Type type, object name)
        {
            return System.Linq.Expressions.Expression.Parameter(type, (string)name);
        }

        /// <summary>
        /// MethodBase.GetMethodFromHandle returns a MethodBase. CreatePropertyExpression casts its
        /// method argument to MethodInfo, so a handle to a constructor cannot be used there.
        /// </summary>
        internal static object GetMethodFromHandle(RuntimeMethodHandle handle)
        {
            return MethodBase.GetMethodFromHandle(handle);
        }

        /// <summary>
        /// Expression.Property with a MethodInfo requires a property accessor method; an ordinary
        /// method throws ArgumentException. The instance expression, for example a parameter from
        /// CreateParameter, must be of the declaring type.
        /// </summary>
        internal static object CreatePropertyExpression(object instance, object method)
        {
            return System.Linq.Expressions.Expression.Property((System.Linq.Expressions.Expression)instance, (MethodInfo)method);
        }

        /// <summary>
        /// The CutFillMapSettings getters read stored values one at a time; together with
        /// SetColorMode and SetColorDistributionKind they can copy the colour settings onto a
        /// ComparisonMapViewModel.
        /// </summary>
        internal static ColorMode GetSettingsColorMode(object settings)
        {
            return ((CutFillMapSettings)settings).ColorMode;
        }

        internal static void SetColorMode(object viewModel, ColorMode mode)
        {
            ((ComparisonMapViewModel)viewModel).ColorMode = mode;
        }

        internal static double GetSettingsMaxCutTolerance(object settings)
        {
            return ((CutFillMapSettings)settings).MaxCutTolerance;
        }

        internal static double GetSettingsContourDecimationTolerance(object settings)
        {
            return ((CutFillMapSettings)settings).ContourDecimationTolerance;
        }

        internal static CutFillMapCalculationOptions GetSettingsCalculationOptions(object settings)
        {
            return ((CutFillMapSettings)settings).CalculationOptions;
        }

        internal static ColorDistributionKind GetSettingsColorDistributionKind(object settings)
        {
            return ((CutFillMapSettings)settings).ColorDistributionKind;
        }

        internal static void SetColorDistributionKind(object viewModel, ColorDistributionKind kind)
        {
            ((ComparisonMapViewModel)viewModel).ColorDistributionKind = kind;
        }

        internal static ColorMode GetColorMode(object viewModel)
        {
            return ((ComparisonMapViewModel)viewModel).ColorMode;
        }

        internal static void AddPropertyChangedHandler(object source, object handler)
        {
            ((PropertyChangedBase)source).PropertyChanged += (PropertyChangedEventHandler)handler;
        }

        /// <summary>
        /// The entityKey is cast to string, so null is accepted and a non-string throws
        /// InvalidCastException.
        /// </summary>
        internal static void SetReferenceEntityKey(object reference, object entityKey)
        {
            ((ComparisonMapReference)reference).EntityKey = (string)entityKey;
        }

        internal static void SetReferenceKind(object reference, ComparisonMapReferenceKind kind)
        {
            ((ComparisonMapReference)reference).ReferenceKind = kind;
        }

        internal static Vector3D ToVector(object point)
        {
            return Alrinor.Sprout.Geometry.Shapes.Point3.ToVector3((IPoint3)point);
        }

        /// <summary>
        /// Passes all three arguments unchanged and in the same order to
        /// AddContructionPointToComparisonMapReference.
        /// </summary>
        internal static void AddConstructionPoint(object reference, object first, object second)
        {
            AddContructionPointToComparisonMapReference(reference, first, second);
        }

        internal static Vector3D GetUnitZ()
        {
            return Vector3D.UnitZ;
        }

        internal static Vector3D Negate(Vector3D vector)
        {
            return -vector;
        }

        internal static Vector3D Subtract(Vector3D left, Vector3D right)
        {
            return left - right;
        }

        internal static Vector3D Add(Vector3D left, Vector3D right)
        {
            return left + right;
        }

        /// <summary>
        /// The ordinal, case-insensitive comparer compares character codes after case folding,
        /// without culture rules, so "FeatureA" and "featurea" count as equal keys.
        /// </summary>
        internal static object GetOrdinalIgnoreCaseComparer()
        {
            return StringComparer.OrdinalIgnoreCase;
        }

        internal static object GetEntityFeatureId(object entity)
        {
            return ((FeatureEntity)entity).FeatureId;
        }

        internal static void SetDefaultMode(object manager)
        {
            ((GraphicalViewModeManager)manager).SetDefaultMode();
        }

        /// <summary>
        /// The default layer depends on the styleable object passed in, which is cast to
        /// IStyleable; the factory comes from GetLayerFactory.
        /// </summary>
        internal static object GetDefaultLayer(object layerFactory, object styleable)
        {
            return ((ILayerFactory)layerFactory).GetDefaultLayer((IStyleable)styleable);
        }

        internal static void SetFeatureSelectedLayer(object viewModel, object layer)
        {
            ((IFeatureViewModel)viewModel).SelectedLayer = layer;
        }

        /// <summary>
        /// As with property-changed handlers, RemoveLayerChangedHandler only detaches the same
        /// delegate that was added here; the handler must be an EventHandler.
        /// </summary>
        internal static void AddLayerChangedHandler(object layerProperty, object handler)
        {
            ((LayerViewModelProvider.LayerPropertyViewModel)layerProperty).LayerChanged += (EventHandler)handler;
        }

        /// <summary>
        /// IsLayerVisible and IsLayerLocked read the ILayer itself, while IsLayerPropertyVisible
        /// and IsLayerPropertyLocked read the LayerPropertyViewModel wrapper, whose layer
        /// GetPropertyLayer returns.
        /// </summary>
        internal static bool IsLayerVisible(object layer)
        {
            return ((ILayer)layer).IsVisible;
        }

        internal static bool IsLayerPropertyVisible(object layerProperty)
        {
            return ((LayerViewModelProvider.LayerPropertyViewModel)layerProperty).IsVisible;
        }

        internal static bool IsLayerLocked(object layer)
        {
            return ((ILayer)layer).IsLocked;
        }

        internal static bool IsLayerPropertyLocked(object layerProperty)
        {
            return ((LayerViewModelProvider.LayerPropertyViewModel)layerProperty).IsLocked;
        }

        internal static void SetLayerVisible(object layer, bool isVisible)
        {
            ((ILayer)layer).IsVisible = isVisible;
        }

        /// <summary>
        /// The WPF ResourceDictionary indexer returns null for a key it does not find rather than
        /// throwing, so callers must check the result.
        /// </summary>
        internal static object GetResource(object dictionary, object key)
        {
            return ((ResourceDictionary)dictionary)[key];
        }

        /// <summary>
        /// FrameworkElement.Cursor is null when no cursor was set on the element itself.
        /// </summary>
        internal static object GetElementCursor(object element)
        {
            return ((FrameworkElement)element).Cursor;
        }

        internal static void InvokeFlyoutOk(object flyout)
        {
            ((ItemSelectionFlyoutViewModelBase)flyout).OnOk();
        }

        internal static object GetPropertyName(object eventArgs)
        {
            return ((PropertyChangedEventArgs)eventArgs).PropertyName;
        }

        /// <summary>
        /// string.Equals on two strings compares ordinally and case-sensitively: "Name" and "name"
        /// differ, and two nulls are equal. A PropertyName from GetPropertyName may be null.
        /// </summary>
        internal static bool StringsEqual(object first, object second)
        {
            return string.Equals((string)first, (string)second);
        }

        /// <summary>
        /// GetTechnicalPointPosition reads through the ITechnicalPoint interface and
        /// GetExtendedPointPosition through the ExtendedTechnicalPoint class, so each accepts a
        /// different argument type.
        /// </summary>
        internal static object GetTechnicalPointPosition(object point)
        {
            return ((ITechnicalPoint)point).Position;
        }

        internal static bool IsLocalGridPosition(object position)
        {
            return PositionExtensions.IsLocalGrid((IPosition)position);
        }

        internal static object GetExtendedPointPosition(object point)
        {
            return ((ExtendedTechnicalPoint)point).Position;
        }

        internal static void RemoveLayerChangedHandler(object layerProperty, object handler)
        {
            ((LayerViewModelProvider.LayerPropertyViewModel)layerProperty).LayerChanged -= (EventHandler)handler;
        }

        internal static void SetDirection(object viewModel, Vector3D direction)
        {
            ((ComparisonMapViewModel)viewModel).Direction = direction;
        }

        internal static double GetZ(object point)
        {
            return ((IPoint3)point).GetZ();
        }

        /// <summary>
        /// These getters walk from the shape manager to its context, then to its predefined layers,
        /// then to the highlighting or reference-planes layer. The highlighting layer can be passed
        /// to ClearTemporaryShapes, which clears by layer, unlike ClearVirtualOverlayShapes.
        /// </summary>
        internal static object GetShapeManagerContext(object shapeManager)
        {
            return ((ShapeManager)shapeManager).Context;
        }

        internal static object GetPredefinedLayers(object context)
        {
            return ((ShapeManagerContext)context).PredefinedLayers;
        }

        internal static object GetHighlightingLayer(object layers)
        {
            return ((PredefinedLayers)layers).Highlighting;
        }

        internal static void ClearTemporaryShapes(object shapeManager, object layer)
        {
            ((ShapeManager)shapeManager).ClearTemporaryShapes((ILayer)layer);
        }

        internal static object GetSecondPointName()
        {
            return Resources.PropertyDefinitionName_SecondPoint;
        }

        internal static object GetReferencePlanesLayer(object layers)
        {
            return ((PredefinedLayers)layers).ReferencePlanes;
        }

        internal static void SetPlaneInverted(object plane, bool isInverted)
        {
            ((ReferenceDisplayPlane)plane).IsInverted = isInverted;
        }

        /// <summary>
        /// Each call adds one anchor point to the display plane; SetPlaneInverted changes only the
        /// plane's IsInverted flag.
        /// </summary>
        internal static void AddPlaneAnchor(object plane, Vector3D anchor)
        {
            ((ReferenceDisplayPlane)plane).AddAnchor(anchor);
        }

        internal static object GetLayerStyle(object layer)
        {
            return ((ILayer)layer).Style;
        }

        /// <summary>
        /// double.IsNaN is needed because NaN == NaN is false; a NaN height read through GetZ would
        /// pass an equality test against double.NaN unnoticed.
        /// </summary>
        internal static bool IsNaN(double value)
        {
            return double.IsNaN(value);
        }

        internal static AxisAlignedBox GetBoundingBox(object shapeManager)
        {
            return ((ShapeManager)shapeManager).BoundingBox;
        }

        /// <summary>
        /// ReferenceDisplayPlane.CreateHorizontal takes a height and a box, such as the shape
        /// manager's BoundingBox from GetBoundingBox.
        /// </summary>
        internal static object CreateHorizontalPlane(double height, AxisAlignedBox box)
        {
            return ReferenceDisplayPlane.CreateHorizontal(height, box);
        }

        internal static void SetReferenceKindFilter(object flyout, ComparisonMapReferenceKind kind)
        {
            ((SelectComparisonMapReferenceFlyoutViewModel)flyout).ComparisonMapReferenceKindFilter = kind;
        }

        internal static object GetFieldMustNotBeEmptyToolTip()
        {
            return Resources.ToolTip_Field_Must_Not_Be_Empty;
        }

        internal static bool CheckCanShowToleranceValues(object viewModel)
        {
            return ((ComparisonMapViewModel)viewModel).CanShowToleranceValues;
        }

        internal static object GetInvalidRangeToolTip()
        {
            return Resources.ToolTip_InvalidRange;
        }

        /// <summary>
        /// Returns true for null and for a zero-length string; a string of only spaces counts as
        /// non-empty.
        /// </summary>
        internal static bool IsNullOrEmpty(object text)
        {
            return string.IsNullOrEmpty((string)text);
        }

        internal static object GetReferenceAndTargetsMustDifferToolTip()
        {
            return Resources.ToolTip_Field_Reference_And_Targets_Must_Be_Different;
        }

        /// <summary>
        /// Reads from the ComponentModel resources class, unlike the other message getters here,
        /// which use the Resources class in scope.
        /// </summary>
        internal static object GetMustBePositiveMessage()
        {
            return Alrinor.Sprout.ComponentModel.Properties.Resources.ValidationRule_Must_Be_Positive;
        }

        internal static object GetNameEmptyOrExistsToolTip()
        {
            return Resources.ToolTip_Field_Name_Is_Empty_Or_Already_Exists;
        }

        internal static object GetInvalidFirstPointToolTip()
        {
            return Resources.ToolTip_ComparisonMap_InvalidFirstPoint;
        }

        internal static object GetInvalidThirdPointToolTip()
        {
            return Resources.ToolTip_ComparisonMap_InvalidThirdPoint;
        }

        internal static object GetObjectProvider(object selectedItem)
        {
            return ((SelectedItem)selectedItem).ObjectProvider;
        }

        internal static object GetResolver(object documentContext)
        {
            return ((IDocumentContext)documentContext).Resolver;
        }

        /// <summary>
        /// Resolves the provider's object with a resolver such as one from GetResolver;
        /// GetProviderRoot reads the provider's Root without resolving anything.
        /// </summary>
        internal static object GetProvidedObject(object provider, object resolver)
        {
            return ((IObjectProvider)provider).GetObject((IObjectReferenceResolver)resolver);
        }

        internal static object GetProviderRoot(object provider)
        {
            return ((IObjectProvider)provider).Root;
        }

        internal static object GetObjectReference(object selectedItem)
        {
            return ((SelectedItem)selectedItem).ObjectReference;
        }

        internal static Matrix4D GetIdentityMatrix()
        {
            return Matrix4D.Identity;
        }
    }
}
