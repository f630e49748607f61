using System;
using System.Collections.Generic;
using Alrinor.Sprout.Licensing;

namespace Alrinor.Sprout.Windows.Components.Infrastructure {
    public abstract partial class Assembly
    {
        #region Methods

        /// <summary>
        /// This is the module's entry point for command registration; it delegates all work to
        /// RegisterCommands.
        /// </summary>
        internal static void RegisterAllCommands()
        {
            RegisterCommands();
        }

        internal static object GetDecryptedString(int index)
        {
            return l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(index);
        }

        internal static object GetLocatedAlong(object crossSection)
        {
            return ((Alrinor.Sprout.Dom.Infrastructure.Road.ICrossSection)crossSection).LocatedAlong;
        }

        internal static object GetRoadElement(object crossSectionComponent)
        {
            return ((Alrinor.Sprout.Dom.Infrastructure.Road.ICrossSectionComponent)crossSectionComponent).RoadElement;
        }

        /// <summary>
        /// The argument must implement IDisposable. Otherwise the cast throws InvalidCastException,
        /// and a null argument throws NullReferenceException.
        /// </summary>
        internal static void Dispose(object disposable)
        {
            ((IDisposable)disposable).Dispose();
        }

        /// <summary>
        /// This advances a non-generic enumerator. It returns false once the sequence is exhausted,
        /// including at once for an empty sequence.
        /// </summary>
        internal static bool MoveNext(object enumerator)
        {
            return ((System.Collections.IEnumerator)enumerator).MoveNext();
        }

        /// <summary>
        /// This counts road elements that have components grouped under them, not the components
        /// themselves. The argument must be exactly that dictionary type, or the cast throws.
        /// </summary>
        internal static int GetComponentsByRoadElementCount(object componentsByRoadElement)
        {
            return ((Dictionary<Alrinor.Sprout.Dom.Infrastructure.Road.IRoadElement, List<Alrinor.Sprout.Dom.Infrastructure.Road.ICrossSectionComponent>>)componentsByRoadElement).Count;
        }

        internal static int GetCrossSectionComponentsCount(object crossSectionComponents)
        {
            return ((List<Alrinor.Sprout.Dom.Infrastructure.Road.ICrossSectionComponent>)crossSectionComponents).Count;
        }

        internal static Alrinor.Sprout.Dom.Infrastructure.SideOfAlignment GetSide(object crossSectionComponent)
        {
            return ((Alrinor.Sprout.Dom.Infrastructure.Road.ICrossSectionComponent)crossSectionComponent).Side;
        }

        internal static object GetTemplate(object crossSectionComponent)
        {
            return ((Alrinor.Sprout.Dom.Infrastructure.Road.ICrossSectionComponent)crossSectionComponent).Template;
        }

        /// <summary>
        /// The template is built from the alignment, the cross section and the component together,
        /// so all three must belong to the same road context.
        /// </summary>
        internal static object CreateCrossSectionComponentTemplate(object alignment, object crossSection, object crossSectionComponent)
        {
            return Alrinor.Sprout.Geomatics.Infrastructure.InfrastructureBuilder.CreateCrossSectionComponentTemplate((Alrinor.Sprout.Dom.Infrastructure.IAlignment)alignment, (Alrinor.Sprout.Dom.Infrastructure.Road.ICrossSection)crossSection, (Alrinor.Sprout.Dom.Infrastructure.Road.ICrossSectionComponent)crossSectionComponent);
        }

        /// <summary>
        /// This returns the shared comparer instance. Use it with TemplatesEqual rather than
        /// reference equality when deciding whether two templates match.
        /// </summary>
        internal static object GetTemplateComparer()
        {
            return Alrinor.Sprout.Dom.Infrastructure.Road.CrossSectionComponentTemplateComparer.Instance;
        }

        /// <summary>
        /// The comparer argument must be the comparer returned by GetTemplateComparer, and both
        /// templates must implement the template interface.
        /// </summary>
        internal static bool TemplatesEqual(object comparer, object first, object second)
        {
            return ((Alrinor.Sprout.Dom.Infrastructure.Road.CrossSectionComponentTemplateComparer)comparer).Equals((Alrinor.Sprout.Dom.Infrastructure.Road.ICrossSectionComponentTemplate)first, (Alrinor.Sprout.Dom.Infrastructure.Road.ICrossSectionComponentTemplate)second);
        }

        internal static void AddPointsOfInterestToLibrary(object parameter)
        {
            Alrinor.Sprout.Interactivity.AlignmentConverter.AddPointsOfInterestFromAlignmentToLibrary(parameter);
        }

        internal static bool CanAddToMaterialLayer(object parameter)
        {
            return CanExecuteAddToMaterialLayerCommand(parameter);
        }

        /// <summary>
        /// Any subtype of BaseCommandParameters is accepted here, because the cast is to the base
        /// class.
        /// </summary>
        internal static object GetDocumentContext(object parameters)
        {
            return ((Alrinor.Sprout.Windows.Components.Contracts.CommandParameters.BaseCommandParameters)parameters).DocumentContext;
        }

        internal static object GetResolver(object documentContext)
        {
            return ((Alrinor.Sprout.Windows.Components.Contracts.IDocumentContext)documentContext).Resolver;
        }

        internal static object GetQueryCache(object documentContext)
        {
            return ((Alrinor.Sprout.Windows.Components.Contracts.IDocumentContext)documentContext).QueryCache;
        }

        internal static object GetPerspective(object documentContext)
        {
            return ((Alrinor.Sprout.Windows.Components.Contracts.IDocumentContext)documentContext).Perspective;
        }

        internal static object GetDataSource(object groupable)
        {
            return ((Alrinor.Sprout.Dom.IGroupable)groupable).DataSource;
        }

        internal static object ConvertFeatureWith(object feature, object context)
        {
            return ConvertFeature(feature, context);
        }

        /// <summary>
        /// The argument must be a string or null. Null and "" both give true; any other type throws
        /// InvalidCastException.
        /// </summary>
        internal static bool IsNullOrEmpty(object text)
        {
            return string.IsNullOrEmpty((string)text);
        }

        internal static bool IsAlignment(object alignment)
        {
            return Alrinor.Sprout.Dom.AlignmentExtensions.IsAlignment((Alrinor.Sprout.Dom.Infrastructure.IAlignment)alignment);
        }

        internal static object GetLayer(object feature)
        {
            return ((Alrinor.Sprout.Dom.Features.IFeature)feature).Layer;
        }

        internal static object GetFeatureId(object feature)
        {
            return ((Alrinor.Sprout.Dom.Features.IFeature)feature).FeatureId;
        }

        /// <summary>
        /// The feature id is cast to string, so null is passed through as-is and any other type
        /// throws.
        /// </summary>
        internal static void SetFeatureId(object feature, object featureId)
        {
            ((Alrinor.Sprout.Dom.Features.IFeature)feature).FeatureId = (string)featureId;
        }

        /// <summary>
        /// The comparison is delegated to the metadata extension. Both arguments must implement
        /// IMetadataProvider.
        /// </summary>
        internal static bool IsIdentical(object first, object second)
        {
            return Alrinor.Sprout.Model.MetadataProviderExtensions.IsIdentical((Alrinor.Sprout.Model.IMetadataProvider)first, (Alrinor.Sprout.Model.IMetadataProvider)second);
        }

        /// <summary>
        /// The result of the road extension is returned unchanged to the caller.
        /// </summary>
        internal static bool RemoveAlignment(object road, object alignment)
        {
            return Alrinor.Sprout.Dom.RoadExtensions.RemoveAlignment((Alrinor.Sprout.Dom.Infrastructure.Road.IRoad)road, (Alrinor.Sprout.Dom.Infrastructure.IAlignment)alignment);
        }

        internal static object GetOperationFactory()
        {
            return Alrinor.Sprout.Operations.Operation.Factory;
        }

        internal static object GetEntity(object metadataProvider)
        {
            return Alrinor.Sprout.Model.MetadataProviderExtensions.Entity((Alrinor.Sprout.Model.IMetadataProvider)metadataProvider);
        }

        internal static object GetHistory(object catalog)
        {
            return ((Alrinor.Sprout.Workspace.IPersistenceCatalog)catalog).History;
        }

        /// <summary>
        /// The operation runs through the history so that it can be undone. Changing the entity
        /// directly would bypass that record.
        /// </summary>
        internal static void DoOperation(object history, object operation)
        {
            ((Alrinor.Sprout.Operations.Contracts.IOperationHistory)history).Do((Alrinor.Sprout.Operations.Contracts.IOperation)operation);
        }

        internal static bool CanAddPointsOfInterestToLibrary(object parameter)
        {
            return Alrinor.Sprout.Interactivity.AlignmentConverter.CanAddPointsOfInterestFromAlignmentToLibrary(parameter);
        }

        internal static object GetLicenseMonitor()
        {
            return LicenseMonitor.Instance;
        }

        /// <summary>
        /// The outcome of the check-out comes from the license monitor. Callers should branch on
        /// the returned flag.
        /// </summary>
        internal static bool TryCheckOut(object monitor, object feature)
        {
            return ((LicenseMonitor)monitor).TryCheckOut((Alrinor.Sprout.Licensing.FeatureDefinition)feature);
        }

        /// <summary>
        /// The count is taken from a List of cross sections; any other collection type throws on
        /// the cast.
        /// </summary>
        internal static int GetCrossSectionsCount(object crossSections)
        {
            return ((List<Alrinor.Sprout.Dom.Infrastructure.Road.ICrossSection>)crossSections).Count;
        }

        internal static int GetRoadElementsCount(object roadElements)
        {
            return ((List<Alrinor.Sprout.Dom.Infrastructure.Road.IRoadElement>)roadElements).Count;
        }

        /// <summary>
        /// This reads the same Alignment property as GetParametersAlignment.
        /// </summary>
        internal static object GetExcludeAlignment(object parameters)
        {
            return ((Alrinor.Sprout.Windows.Components.Contracts.CommandParameters.ExcludeFromMaterialSurfaceParameters)parameters).Alignment;
        }

        internal static object GetExcludeRoad(object parameters)
        {
            return ((Alrinor.Sprout.Windows.Components.Contracts.CommandParameters.ExcludeFromMaterialSurfaceParameters)parameters).Road;
        }

        internal static object GetExcludeRoadElement(object parameters)
        {
            return ((Alrinor.Sprout.Windows.Components.Contracts.CommandParameters.ExcludeFromMaterialSurfaceParameters)parameters).RoadElement;
        }

        internal static object GetLocatedBy(object surfaceElement)
        {
            return ((Alrinor.Sprout.Dom.Infrastructure.ISurfaceElement)surfaceElement).LocatedBy;
        }

        internal static bool IsExcludedFromSurface(object roadElementComponent)
        {
            return Alrinor.Sprout.Dom.RoadElementComponentExtensions.ExcludeFromSurface((Alrinor.Sprout.Dom.Infrastructure.Road.IRoadElementComponent)roadElementComponent);
        }

        internal static bool GetExclude(object parameters)
        {
            return ((Alrinor.Sprout.Windows.Components.Contracts.CommandParameters.ExcludeFromMaterialSurfaceParameters)parameters).Exclude;
        }

        internal static int GetElementCount(object parameters)
        {
            return ((Alrinor.Sprout.Windows.Components.Contracts.CommandParameters.ExcludeFromMaterialSurfaceParameters)parameters).ElementCount;
        }

        /// <summary>
        /// This reads the same DocumentContext as GetDocumentContext.
        /// </summary>
        internal static object GetParametersDocumentContext(object parameters)
        {
            return ((Alrinor.Sprout.Windows.Components.Contracts.CommandParameters.BaseCommandParameters)parameters).DocumentContext;
        }

        /// <summary>
        /// Check this before using a perspective that may have been closed since the command
        /// started.
        /// </summary>
        internal static bool IsPerspectiveDisposed(object perspective)
        {
            return ((Alrinor.Sprout.Workspace.IPerspective)perspective).IsDisposed;
        }

        internal static int GetPointProvidersCount(object pointProviders)
        {
            return ((List<Alrinor.Sprout.Workspace.ObjectProvider<Alrinor.Sprout.Dom.Infrastructure.Road.ICrossSectionPoint>>)pointProviders).Count;
        }

        internal static int GetPointConnectionsCount(object connections)
        {
            return ((List<Alrinor.Sprout.Dom.Infrastructure.Road.ICrossSectionPointConnection>)connections).Count;
        }

        /// <summary>
        /// The points are held in a HashSet, so a point reached through several connections is
        /// counted once. For example, points A, B, A give a count of 2.
        /// </summary>
        internal static int GetPointSetCount(object points)
        {
            return ((HashSet<Alrinor.Sprout.Dom.Infrastructure.Road.ICrossSectionPoint>)points).Count;
        }

        internal static bool IsApplicableAsRoadCenterline(object road, object alignment)
        {
            return Alrinor.Sprout.Dom.RoadExtensions.IsAlignmentApplicableAsCenterline((Alrinor.Sprout.Dom.Infrastructure.Road.IRoad)road, (Alrinor.Sprout.Dom.Infrastructure.IAlignment)alignment);
        }

        internal static bool IsApplicableAsRoadElementCenterline(object roadElement, object alignment)
        {
            return Alrinor.Sprout.Dom.RoadElementExtensions.IsAlignmentApplicableAsCenterline((Alrinor.Sprout.Dom.Infrastructure.Road.IRoadElement)roadElement, (Alrinor.Sprout.Dom.Infrastructure.IAlignment)alignment);
        }

        internal static object GetShape(object feature)
        {
            return ((Alrinor.Sprout.Dom.Features.IFeature)feature).Shape;
        }

        /// <summary>
        /// The shape must be the concrete Shape class, not just the IShape interface, or the cast
        /// throws.
        /// </summary>
        internal static void SetDimension(object shape, Alrinor.Sprout.Geometry.Contracts.DimensionKind dimension)
        {
            ((Alrinor.Sprout.Geometry.Shapes.Shape)shape).Dimension = dimension;
        }

        internal static object GetEndPoint(object curve)
        {
            return ((Alrinor.Sprout.Geometry.Contracts.ICurve)curve).GetEndPoint();
        }

        internal static object GetStartPoint(object curve)
        {
            return ((Alrinor.Sprout.Geometry.Contracts.ICurve)curve).GetStartPoint();
        }

        /// <summary>
        /// The points count as equal when they agree within the given tolerance, so the tolerance
        /// must be in the same units as the coordinates.
        /// </summary>
        internal static bool PointsAlmostEqual(object first, object second, double tolerance)
        {
            return Alrinor.Sprout.Geometry.Shapes.Point3.AlmostEqual((Alrinor.Sprout.Geometry.Contracts.IPoint3)first, (Alrinor.Sprout.Geometry.Contracts.IPoint3)second, tolerance);
        }

        /// <summary>
        /// This returns local time, not UTC, so stored values follow the machine's time zone.
        /// </summary>
        internal static DateTime GetNow()
        {
            return DateTime.Now;
        }

        /// <summary>
        /// The argument must be the concrete FeatureEntity class.
        /// </summary>
        internal static void SetDateTime(object featureEntity, DateTime dateTime)
        {
            ((Alrinor.Sprout.Dom.Features.FeatureEntity)featureEntity).DateTime = dateTime;
        }

        /// <summary>
        /// The cast is to the concrete Groupable class, so an object that only implements
        /// IGroupable throws here.
        /// </summary>
        internal static void SetDataSource(object groupable, object dataSource)
        {
            ((Alrinor.Sprout.Dom.Groupable)groupable).DataSource = (Alrinor.Sprout.Dom.IDataSource)dataSource;
        }

        internal static Alrinor.Sprout.Geometry.Contracts.DimensionKind GetDimension(object shape)
        {
            return ((Alrinor.Sprout.Geometry.Contracts.IShape)shape).GetDimension();
        }

        internal static DateTime GetDateTime(object featureEntity)
        {
            return ((Alrinor.Sprout.Dom.Features.FeatureEntity)featureEntity).DateTime;
        }

        /// <summary>
        /// The setters below take concrete classes (HorizontalAlignment, Alignment, Alignment3D).
        /// An object that only implements the matching interface throws on the cast.
        /// </summary>
        internal static void SetHorizontalShape(object horizontalAlignment, object curve)
        {
            ((Alrinor.Sprout.Dom.Infrastructure.HorizontalAlignment)horizontalAlignment).Shape = (Alrinor.Sprout.Geometry.Contracts.ICurve)curve;
        }

        /// <summary>
        /// The horizontal part is replaced as a whole on the concrete Alignment.
        /// </summary>
        internal static void SetHorizontal(object alignment, object horizontalAlignment)
        {
            ((Alrinor.Sprout.Dom.Infrastructure.Alignment)alignment).Horizontal = (Alrinor.Sprout.Dom.Infrastructure.IHorizontalAlignment)horizontalAlignment;
        }

        internal static void SetAlignment3DShape(object alignment3D, object curve)
        {
            ((Alrinor.Sprout.Dom.Infrastructure.Alignment3D)alignment3D).Shape = (Alrinor.Sprout.Geometry.Contracts.ICurve)curve;
        }

        /// <summary>
        /// The 3D part is replaced on the concrete Alignment, in the same way as the horizontal
        /// part.
        /// </summary>
        internal static void SetAlignment3D(object alignment, object alignment3D)
        {
            ((Alrinor.Sprout.Dom.Infrastructure.Alignment)alignment).Alignment3D = (Alrinor.Sprout.Dom.Infrastructure.IAlignment3D)alignment3D;
        }

        internal static bool CanCreateRoadElementSurface(object parameter)
        {
            return CanExecuteCreateRoadElementSurfaceCommand(parameter);
        }

        internal static object GetCatalog(object documentContext)
        {
            return ((Alrinor.Sprout.Windows.Components.Contracts.IDocumentContext)documentContext).Catalog;
        }

        internal static bool CanExecuteInfrastructure(object parameter)
        {
            return CanExecuteInfrastructureCommand(parameter);
        }

        internal static bool CanExcludeFromMaterialLayer(object parameter)
        {
            return CanExecuteExcludeFromMaterialLayerCommand(parameter);
        }

        internal static object GetParametersAlignment(object parameters)
        {
            return ((Alrinor.Sprout.Windows.Components.Contracts.CommandParameters.ExcludeFromMaterialSurfaceParameters)parameters).Alignment;
        }

        /// <summary>
        /// The exclude flag is passed straight through; true and false select the two opposite
        /// changes made by the road extension.
        /// </summary>
        internal static bool ExcludeFromMaterialLayer(object road, object roadElement, object alignment, bool exclude)
        {
            return Alrinor.Sprout.Dom.RoadExtensions.ExcludeFromMaterialLayer((Alrinor.Sprout.Dom.Infrastructure.Road.IRoad)road, (Alrinor.Sprout.Dom.Infrastructure.Road.IRoadElement)roadElement, (Alrinor.Sprout.Dom.Infrastructure.IAlignment)alignment, exclude);
        }

        /// <summary>
        /// The first argument is the original entity and the second the modified one. Reversing
        /// them reverses the recorded change.
        /// </summary>
        internal static object NewModifyOperation(object factory, object original, object modified)
        {
            return ((Alrinor.Sprout.Operations.OperationFactory)factory).NewModifyOperation((Alrinor.Sprout.Model.IEntity)original, (Alrinor.Sprout.Model.IEntity)modified);
        }

        internal static object GetObjectReference(object pointProvider)
        {
            return ((Alrinor.Sprout.Workspace.ObjectProvider<Alrinor.Sprout.Dom.Infrastructure.Road.ICrossSectionPoint>)pointProvider).GetObjectReference();
        }

        /// <summary>
        /// The connection must be the concrete CrossSectionPointConnection class.
        /// </summary>
        internal static void SetConnectionTo(object connection, object point)
        {
            ((Alrinor.Sprout.Dom.Infrastructure.Road.CrossSectionPointConnection)connection).To = (Alrinor.Sprout.Dom.Infrastructure.Road.ICrossSectionPoint)point;
        }

        internal static void SetConnectionKind(object connection, Alrinor.Sprout.Dom.Infrastructure.Road.CrossSectionPointConnectionKind kind)
        {
            ((Alrinor.Sprout.Dom.Infrastructure.Road.CrossSectionPointConnection)connection).ConnectionKind = kind;
        }

        /// <summary>
        /// The command's can-execute state is re-evaluated whenever the selection changes.
        /// </summary>
        internal static void RefreshOnSelectionChanged(object command)
        {
            SelectionCommandEnforcer.RefreshOnSelectionChanged((Alrinor.Sprout.Windows.DelegateCommand)command);
        }

        internal static object GetServiceProvider()
        {
            return Alrinor.Sprout.Core.Modularity.ServiceProvider.Current;
        }

        internal static object GetToolGovernor()
        {
            return Alrinor.Sprout.Windows.Components.Infrastructure.Tools.InfrastructureToolGovernor.Instance;
        }

        internal static bool CanReverseAlignmentDirection(object parameter)
        {
            return CanExecuteReverseAlignmentDirectionCommand(parameter);
        }

        internal static int GetAlignmentsCount(object alignments)
        {
            return ((List<Alrinor.Sprout.Dom.Infrastructure.IAlignment>)alignments).Count;
        }

        internal static bool CanSetAsCenterline(object parameter)
        {
            return CanExecuteSetAsCenterlineCommand(parameter);
        }

        /// <summary>
        /// The perspective is passed along with the road, road element and alignment. A disposed
        /// perspective can be detected first with IsPerspectiveDisposed.
        /// </summary>
        internal static bool SetLocatedBy(object road, object roadElement, object alignment, object perspective)
        {
#if OTHER_DOMAIN_VERSION
            return Alrinor.Sprout.Workspace.RoadExtensions.SetLocatedBy((Alrinor.Sprout.Dom.Infrastructure.Road.IRoad)road, (Alrinor.Sprout.Dom.Infrastructure.Road.IRoadElement)roadElement, (Alrinor.Sprout.Dom.Infrastructure.IAlignment)alignment, (Alrinor.Sprout.Workspace.IPerspective)perspective);
#else
            // The road model built here has no SetLocatedBy, so nothing is set.
            return false;
#endif
        }

        /// <summary>
        /// The wait cursor is shown until the UI becomes idle, so it needs no explicit reset.
        /// </summary>
        internal static void ShowWaitUntilIdle()
        {
            Alrinor.Sprout.Windows.WaitCursor.ShowWaitUntilIdle();
        }

        internal static object GetDockPaneManagerProvider()
        {
            return Alrinor.Sprout.Windows.DockPaneManagerProvider.Instance;
        }

        internal static bool ShowRefreshWarning()
        {
            return Alrinor.Sprout.Windows.Components.Infrastructure.Tools.ViewModels.InfrastructureManagerViewModel.InfrastructureManagerFeedbackSource.ShowRefreshWarning();
        }

        /// <summary>
        /// The pane name must be a string. The activate flag is passed on separately from the
        /// visibility flag.
        /// </summary>
        internal static void SetPaneVisibility(object dockPaneManager, object paneName, bool visible, bool activate)
        {
            ((Alrinor.Sprout.ComponentModel.Contracts.IDockPaneManager)dockPaneManager).SetPaneVisibility((string)paneName, visible, activate);
        }

        /// <summary>
        /// Application.Current is null when no WPF Application object exists in the process.
        /// </summary>
        internal static object GetCurrentApplication()
        {
            return System.Windows.Application.Current;
        }

        /// <summary>
        /// WPF objects may be used only on their dispatcher's thread, so use the returned
        /// dispatcher to move calls onto it.
        /// </summary>
        internal static object GetDispatcher(object dispatcherObject)
        {
            return ((System.Windows.Threading.DispatcherObject)dispatcherObject).Dispatcher;
        }

        /// <summary>
        /// Both names must be strings. The manager's result is returned unchanged to the caller.
        /// </summary>
        internal static bool SetActivePane(object dockPaneManager, object paneName, object groupName)
        {
            return ((Alrinor.Sprout.ComponentModel.Contracts.IDockPaneManager)dockPaneManager).SetActivePane((string)paneName, (string)groupName);
        }

        #endregion

        private sealed class CrossSectionComponentMatch
        {
            public Alrinor.Sprout.Dom.Infrastructure.Road.ICrossSectionComponent firstCrossSectionComponent;

            /// <summary>
            /// A component matches only when both its side and its side position equal the first
            /// component's. The side is compared first, so the position is read only for components
            /// on the same side.
            /// </summary>
            internal bool IsOnSameSide(Alrinor.Sprout.Dom.Infrastructure.Road.ICrossSectionComponent component)
            {
                if (component.Side != GetSide(firstCrossSectionComponent))
                    return false;

                return GetSidePosition(component) == firstCrossSectionComponent.SidePosition;
            }

            internal static Alrinor.Sprout.Dom.Infrastructure.SideOfAlignment GetSide(object crossSectionComponent)
            {
                return ((Alrinor.Sprout.Dom.Infrastructure.Road.ICrossSectionComponent)crossSectionComponent).Side;
            }

            internal static int GetSidePosition(object crossSectionComponent)
            {
                return ((Alrinor.Sprout.Dom.Infrastructure.Road.ICrossSectionComponent)crossSectionComponent).SidePosition;
            }
        }

        [Serializable]
        private sealed partial class CachedLambdas
        {
            /// <summary>
            /// This is the single shared instance whose methods fill the static delegate fields
            /// below. Each field stays null until something assigns it.
            /// </summary>
            public static readonly CachedLambdas Instance = new CachedLambdas();
            /// <summary>
            /// Each delegate field is cached once and reused, so repeated queries do not allocate a
            /// new delegate.
            /// </summary>
            public static Func<Alrinor.Sprout.Dom.Infrastructure.Road.ICrossSectionComponent, bool> ComponentWithPointsFilter;
            public static Func<Alrinor.Sprout.Dom.Infrastructure.Road.IRoadElement, List<Alrinor.Sprout.Dom.Infrastructure.Road.ICrossSectionComponent>> ComponentListFactory;
            public static Func<Alrinor.Sprout.Dom.Infrastructure.Road.ICrossSectionComponent, bool> TemplateComponentWithPointsFilter;
            public static Func<Alrinor.Sprout.Dom.Infrastructure.Road.IRoadElement, List<Alrinor.Sprout.Dom.Infrastructure.Road.ICrossSectionComponent>> TemplateComponentListFactory;
            public static Func<Alrinor.Sprout.Dom.Infrastructure.Alignment, string> AlignmentTextSelector;
            public static Func<Alrinor.Sprout.Dom.Infrastructure.Road.IRoad, Alrinor.Sprout.Dom.Infrastructure.Road.IRoad> RoadCloneSelector;
            public static Func<KeyValuePair<Alrinor.Sprout.Dom.Infrastructure.Road.IRoad, Alrinor.Sprout.Dom.Infrastructure.Road.IRoad>, Alrinor.Sprout.Operations.Operation> ModifyOperationSelector;
            public static Func<Alrinor.Sprout.Dom.Infrastructure.Road.IRoadElementComponent, bool> RoadElementComponentFilter;
            public static Func<Alrinor.Sprout.Dom.Infrastructure.Road.IRoadElementComponent, Alrinor.Sprout.Dom.Features.IFeature> RoadElementComponentFeatureSelector;
            public static Func<Alrinor.Sprout.Dom.Infrastructure.IAlignment, bool> AlignmentFilter;
            public static Func<Alrinor.Sprout.Dom.Infrastructure.Road.IRoadElement, bool> RoadElementFilter;
            public static Func<Alrinor.Sprout.Dom.Infrastructure.Road.ICrossSectionPointConnection, Alrinor.Sprout.Dom.Infrastructure.Road.ICrossSectionPoint> ConnectionFromSelector;
            public static Func<Alrinor.Sprout.Dom.Infrastructure.Road.ICrossSectionPointConnection, Alrinor.Sprout.Dom.Infrastructure.Road.ICrossSectionPoint> ConnectionToSelector;
            public static Func<Alrinor.Sprout.Geometry.Contracts.IPoint3, Alrinor.Sprout.Geometry.Contracts.DimensionKind> PointDimensionSelector;
            public static Func<Alrinor.Sprout.Dom.Infrastructure.Road.IRoadElementComponent, Alrinor.Sprout.Dom.Features.IFeature> SurfaceComponentFeatureSelector;
            public static Func<Alrinor.Sprout.Dom.Infrastructure.IAlignment, bool> CenterlineAlignmentFilter;
            public static Func<Alrinor.Sprout.Dom.Infrastructure.Road.IRoadElement, bool> CenterlineRoadElementFilter;
            public static Func<Alrinor.Sprout.Dom.Infrastructure.Road.IRoad, List<Tuple<Alrinor.Sprout.Dom.Infrastructure.Road.IRoadElement, Alrinor.Sprout.Dom.Infrastructure.IAlignment>>> RoadElementAlignmentPairsSelector;
            public static Func<Alrinor.Sprout.Dom.Infrastructure.Road.ICrossSectionPointConnection, Alrinor.Sprout.Dom.Infrastructure.Road.ICrossSectionPoint> ConnectionPointSelector;
            public static Func<Alrinor.Sprout.Model.IEntity, Alrinor.Sprout.Utility.Collections.IdentityDictionary<Alrinor.Sprout.Model.IObjectReference, Alrinor.Sprout.Utility.Collections.IdentitySet<Alrinor.Sprout.Model.IObjectReference>>> EntityReferencesFactory;
            public static Func<Alrinor.Sprout.Model.IObjectReference, Alrinor.Sprout.Utility.Collections.IdentitySet<Alrinor.Sprout.Model.IObjectReference>> ReferenceSetFactory;
            public static Func<Alrinor.Sprout.Dom.Cache.IQueryCache, bool> FirstQueryCacheCondition;
            public static Func<object, System.Threading.CancellationToken, System.Threading.Tasks.Task<bool>> FirstAsyncCondition;
            public static Func<Alrinor.Sprout.Dom.Cache.IQueryCache, bool> FirstFollowUpQueryCacheCondition;
            public static Predicate<object> FirstCanExecute;
            public static Func<Alrinor.Sprout.Dom.Cache.IQueryCache, bool> SecondQueryCacheCondition;
            public static Func<object, System.Threading.CancellationToken, System.Threading.Tasks.Task<bool>> SecondAsyncCondition;
            public static Func<Alrinor.Sprout.Dom.Cache.IQueryCache, bool> SecondFollowUpQueryCacheCondition;
            public static Predicate<object> SecondCanExecute;
            public static Func<Alrinor.Sprout.Dom.Cache.IQueryCache, bool> ThirdQueryCacheCondition;
            public static Func<object, System.Threading.CancellationToken, System.Threading.Tasks.Task<bool>> ThirdAsyncCondition;
            public static Func<Alrinor.Sprout.Dom.Cache.IQueryCache, bool> ThirdFollowUpQueryCacheCondition;
            public static Predicate<object> ThirdCanExecute;
            public static Func<Alrinor.Sprout.Dom.Cache.IQueryCache, bool> FourthQueryCacheCondition;
            public static Func<object, System.Threading.CancellationToken, System.Threading.Tasks.Task<bool>> FourthAsyncCondition;
            public static Func<Alrinor.Sprout.Dom.Cache.IQueryCache, bool> FourthFollowUpQueryCacheCondition;
            public static Predicate<object> FourthCanExecute;
            public static Action IdleAction;
            public static Func<Alrinor.Sprout.Model.IEntity, Alrinor.Sprout.Utility.Collections.IdentityDictionary<Alrinor.Sprout.Model.IObjectReference, Alrinor.Sprout.Utility.Collections.IdentitySet<Alrinor.Sprout.Model.IObjectReference>>> EntityReferencesSelector;
            public static Func<Alrinor.Sprout.Utility.Collections.IdentitySet<Alrinor.Sprout.Model.IObjectReference>> EmptyReferenceSetFactory;
            public static Func<Alrinor.Sprout.Dom.Infrastructure.Road.ICrossSectionPointConnection, Alrinor.Sprout.Dom.Infrastructure.Road.ICrossSectionPoint> ConnectionTargetSelector;
            public static Func<Alrinor.Sprout.Model.IEntity, Alrinor.Sprout.Utility.Collections.IdentityDictionary<Alrinor.Sprout.Model.IObjectReference, Alrinor.Sprout.Utility.Collections.IdentitySet<Alrinor.Sprout.Model.IObjectReference>>> ReferencingEntitiesSelector;
            public static Func<Alrinor.Sprout.Model.IObjectReference, Alrinor.Sprout.Utility.Collections.IdentitySet<Alrinor.Sprout.Model.IObjectReference>> ReferencingSetFactory;

            /// <summary>
            /// A null component is never kept. A component with no template is kept, because
            /// nothing shows it lacks points. A templated component is kept only when its template
            /// has at least one point.
            /// </summary>
            internal bool IsComponentWithPoints(Alrinor.Sprout.Dom.Infrastructure.Road.ICrossSectionComponent component)
            {
                if (component == null)
                    return false;

                if (component.Template == null)
                    return true;

                return component.Template.Points.Count > 0;
            }

            /// <summary>
            /// The road element argument is ignored. Each call returns a new empty list, so no two
            /// road elements share a list when this is used as a per-key factory.
            /// </summary>
            internal List<Alrinor.Sprout.Dom.Infrastructure.Road.ICrossSectionComponent> CreateComponentList(Alrinor.Sprout.Dom.Infrastructure.Road.IRoadElement roadElement)
            {
                return new List<Alrinor.Sprout.Dom.Infrastructure.Road.ICrossSectionComponent>();
            }

            /// <summary>
            /// This applies the same rule as IsComponentWithPoints: null is rejected, no template
            /// is accepted, and otherwise the template needs at least one point. If either rule
            /// changes, keep the two in step.
            /// </summary>
            internal bool IsTemplateComponentWithPoints(Alrinor.Sprout.Dom.Infrastructure.Road.ICrossSectionComponent component)
            {
                if (component == null)
                    return false;

                if (component.Template == null)
                    return true;

                return component.Template.Points.Count > 0;
            }

            /// <summary>
            /// This returns a new empty list on every call, whatever road element is passed, so
            /// grouped components never share a list.
            /// </summary>
            internal List<Alrinor.Sprout.Dom.Infrastructure.Road.ICrossSectionComponent> CreateTemplateComponentList(Alrinor.Sprout.Dom.Infrastructure.Road.IRoadElement roadElement)
            {
                return new List<Alrinor.Sprout.Dom.Infrastructure.Road.ICrossSectionComponent>();
            }

            internal string SelectAlignmentText(Alrinor.Sprout.Dom.Infrastructure.Alignment alignment)
            {
                return alignment.FeatureId;
            }

            /// <summary>
            /// The road is cloned so that edits go to the copy. The untouched original is then
            /// still there to pair with it in a modify operation.
            /// </summary>
            internal Alrinor.Sprout.Dom.Infrastructure.Road.IRoad CloneRoad(Alrinor.Sprout.Dom.Infrastructure.Road.IRoad road)
            {
                return Alrinor.Sprout.Utility.CloneFactoryExtensions.Clone<Alrinor.Sprout.Dom.Infrastructure.Road.IRoad>(road);
            }

            /// <summary>
            /// The pair's key is the original road and its value is the modified copy. Swapping
            /// them would make the operation record the change backwards.
            /// </summary>
            internal Alrinor.Sprout.Operations.Operation CreateModifyOperation(KeyValuePair<Alrinor.Sprout.Dom.Infrastructure.Road.IRoad, Alrinor.Sprout.Dom.Infrastructure.Road.IRoad> roads)
            {
                var original = Alrinor.Sprout.Model.MetadataProviderExtensions.Entity((Alrinor.Sprout.Model.IMetadataProvider)roads.Key);
                var modified = Alrinor.Sprout.Model.MetadataProviderExtensions.Entity((Alrinor.Sprout.Model.IMetadataProvider)roads.Value);
                return Alrinor.Sprout.Operations.Operation.Factory.NewModifyOperation(original, modified);
            }
        }
    }
}
