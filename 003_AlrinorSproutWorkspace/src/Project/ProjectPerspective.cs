/*
 * Acts as the per-project hub that hands out lazily built settings governors, code and layer
 * factories, coordinate transformation data and entity helpers for one project catalog.
 * Construction only wires up Lazy wrappers, so each service is built on first property access from
 * the catalog, the inherited query cache and the shared event aggregator. Refresh publishes
 * refreshing and refreshed events around the base refresh and swaps in new wrappers for the
 * services derived from the query cache. Settings governors and the name, ordinate and
 * representation services carry over, though the representation provider has its cache cleared.
 * Dispose publishes pre-closing, closing and closed events in that order before releasing the
 * transformation set provider and the base.
 */
using System;
using System.Linq;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Geomatics.CoordinateSystems;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Workspace.Session;

namespace Alrinor.Sprout.Workspace.Project
{
    public sealed partial class ProjectPerspective : Perspective<IProjectCatalog>
    {
        #region Constructors and Destructor

        /// <summary>
        /// Private so that instances come only from Create, which rejects a null catalog. Every
        /// service below is wrapped in a default Lazy, which builds it once, thread-safely, on the
        /// first Value read, so constructing a perspective does no catalog or query work.
        /// </summary>
        private ProjectPerspective( IProjectCatalog catalog ) : base( catalog )
        {
            // The aggregator is read once into a local so every publisher and every settings
            // governor closure shares the instance captured here.
            var eventAggregator = EventAggregator;
            // These publishers send through the shared aggregator; Dispose and Refresh are their
            // only callers in this class.
            projectClosed = new WeakEventPublisher<ProjectClosedEventArgs>( eventAggregator );
            projectClosing = new WeakEventPublisher<ProjectClosingEventArgs>( eventAggregator );
            projectPreClosing = new WeakEventPublisher<ProjectPreClosingEventArgs>( eventAggregator );
            projectRefreshed = new WeakEventPublisher<ProjectRefreshedEventArgs>( eventAggregator );
            projectRefreshing = new WeakEventPublisher<ProjectRefreshingEventArgs>( eventAggregator );

            // Each settings governor is built against the catalog and aggregator on first use;
            // these wrappers are readonly and survive Refresh, so a governor keeps its state for
            // the life of the perspective.
            projectSettings = new Lazy<ISettingGovernor<ProjectSettings>>( () => new SettingGovernor<ProjectSettings>( Catalog, eventAggregator ) );
            adjustmentSettings = new Lazy<ISettingGovernor<AdjustmentSettings>>( () => new SettingGovernor<AdjustmentSettings>( Catalog, eventAggregator ) );
            cogoSettings = new Lazy<ISettingGovernor<CogoSettings>>( () => new SettingGovernor<CogoSettings>( Catalog, eventAggregator ) );
            contourSettings = new Lazy<ISettingGovernor<ContourSettings>>( () => new SettingGovernor<ContourSettings>( Catalog, eventAggregator ) );
            clipConstraintSettings = new Lazy<ISettingGovernor<ClipConstraintSettings>>( () => new SettingGovernor<ClipConstraintSettings>( Catalog, eventAggregator ) );
            cutFillMapSettings = new Lazy<ISettingGovernor<CutFillMapSettings>>( () => new SettingGovernor<CutFillMapSettings>( Catalog, eventAggregator ) );
            gnssSettings = new Lazy<ISettingGovernor<GNSSSettings>>( () => new SettingGovernor<GNSSSettings>( Catalog, eventAggregator ) );
            meshingSettings = new Lazy<ISettingGovernor<MeshingSettings>>( () => new SettingGovernor<MeshingSettings>( Catalog, eventAggregator ) );
            levelSettings = new Lazy<ISettingGovernor<LevelSettings>>( () => new SettingGovernor<LevelSettings>( Catalog, eventAggregator ) );
            stakeoutSettings = new Lazy<ISettingGovernor<StakeoutSettings>>( () => new SettingGovernor<StakeoutSettings>( Catalog, eventAggregator ) );
            infrastructureSettings = new Lazy<ISettingGovernor<InfrastructureSettings>>( () => new SettingGovernor<InfrastructureSettings>( Catalog, eventAggregator ) );
            imagingSettings = new Lazy<ISettingGovernor<ImagingSettings>>( () => new SettingGovernor<ImagingSettings>( Catalog, eventAggregator ) );

            tpsSettings = new Lazy<ISettingGovernor<TPSSettings>>( () => new SettingGovernor<TPSSettings>( Catalog, eventAggregator ) );

            // CAD conversion settings have no store of their own: the child governor reads and
            // writes them through the CADConversionSettings member of the project settings, so
            // first access here also forces the project settings governor into existence. The
            // getter casts that member, so a value of another type throws InvalidCastException.
            cadSettings = new Lazy<ISettingGovernor<CADConversionSettings>>( () => new ChildSettingGovernor<ProjectSettings, CADConversionSettings>( ProjectSettings, p => ( CADConversionSettings )p.CADConversionSettings, ( p, c ) => p.CADConversionSettings = c ) );

            // SingleOrDefault yields the lone code lookup table, or null when there are none, in
            // which case an empty table is used; two or more tables in the query cache make it
            // throw InvalidOperationException on first access.
            codeLookupTable = new Lazy<CodeLookupTable>( () => QueryCache.CodeLookupTables.SingleOrDefault() ?? new CodeLookupTable() );
            // The lambda reads the codeLookupTable field when it runs, not when it is created, so
            // it builds from whichever wrapper the field holds at that moment; Refresh relies on
            // this by replacing both fields together.
            codeInfoFactory = new Lazy<CodeInfoFactory>( () => new CodeInfoFactory( codeLookupTable.Value ) );

            transformationSetProvider = new Lazy<ITransformationSetProvider>( () => new TransformationSetProvider( QueryCache.TransformationSets ) );

            predefinedLayers = new Lazy<PredefinedLayers>( () => new PredefinedLayers() );
            predefinedOverlays = new Lazy<PredefinedOverlays>( () => new PredefinedOverlays() );

            // Passing this lets these services call back into the perspective; they are created
            // only when first read, after construction has finished.
            entityNameBuilder = new Lazy<EntityNameBuilder>( () => new EntityNameBuilder( this ) );
            // Layer and shape style factories chain through codeInfoFactory, so a first read of
            // ShapeStyleFactory builds the lookup table, then the code info factory, then the
            // predefined layers and layer factory, and finally the style factory.
            layerFactory = new Lazy<LayerFactory>( () => new LayerFactory( codeInfoFactory.Value, predefinedLayers.Value ) );
            layerProvider = new Lazy<LayerProvider>( () => new LayerProvider( QueryCache, Catalog, predefinedLayers.Value, predefinedOverlays.Value ) );
            // The coordinate system settings are taken from the project settings at the moment the
            // provider is first built, which also forces the project settings governor to be
            // created.
            ordinateProvider = new Lazy<OrdinateProvider>( () => new OrdinateProvider( this, ProjectSettings.Current.CoordinateSystemSettings ) );
            shapeStyleFactory = new Lazy<ShapeStyleFactory>( () => new ShapeStyleFactory( codeInfoFactory.Value, layerFactory.Value ) );
            entityRepresentationProvider = new Lazy<EntityRepresentationProvider>( () => new EntityRepresentationProvider( this ) );
        }
        #endregion

        #region Public Interface

        /// <summary>
        /// Resolves the project through the session manager's active session and throws rather than
        /// returning null: ActiveSessionRequiredException when there is no session,
        /// ActiveProjectRequiredException when the session has no project.
        /// </summary>
        [Obsolete]
        public static ProjectPerspective ActiveProject
        {
            get
            {
                var session = SessionManager.Instance.ActiveSession;

                if ( session == null )
                {
                    throw new ActiveSessionRequiredException();
                }

                var result = session.ProjectManager.ActiveProject;

                if ( result == null )
                {
                    throw new ActiveProjectRequiredException();
                }

                return result;
            }
        }

        /// <summary>
        /// The only way to construct a perspective, since the constructor is private; null is
        /// rejected before the base constructor ever receives the catalog.
        /// </summary>
        public static ProjectPerspective Create( IProjectCatalog catalog )
        {
            if ( catalog == null )
            {
                throw new ArgumentNullException( nameof( catalog ) );
            }

            return new ProjectPerspective( catalog );
        }

        public static bool HasActiveProject
        {
            get
            {
                // The && short-circuits, so ActiveSession is only dereferenced after
                // HasActiveSession has reported true; unlike ActiveProject, a missing session or
                // project yields false instead of an exception.
                return SessionManager.Instance.HasActiveSession && SessionManager.Instance.ActiveSession.ProjectManager.HasActiveProject;
            }
        }

        public override void Dispose()
        {
            // When IsDisposed already reports true, nothing is published or released again.
            if ( IsDisposed )
            {
                return;
            }

            // The three events go out in pre-closing, closing, closed order and before
            // base.Dispose, so subscribers handle them while the perspective is not yet disposed.
            projectPreClosing.Publish( this, new ProjectPreClosingEventArgs( this ) );
            projectClosing.Publish( this, new ProjectClosingEventArgs( this ) );
            projectClosed.Publish( this, new ProjectClosedEventArgs( this ) );

            // Checking IsValueCreated avoids building a provider from the query cache only to
            // dispose it; the cast throws InvalidCastException if the created provider does not
            // implement IDisposable.
            if ( transformationSetProvider.IsValueCreated )
            {
                ( ( IDisposable )transformationSetProvider.Value ).Dispose();
            }

            base.Dispose();
        }

        /// <summary>
        /// Settings governor getters, unlike the service getters that call ThrowIfDisposed, have no
        /// disposed check, so they still return a governor after Dispose.
        /// </summary>
        public ISettingGovernor<AdjustmentSettings> AdjustmentSettings
        {
            get
            {
                return adjustmentSettings.Value;
            }
        }

        public ISettingGovernor<CADConversionSettings> CADConversionSettings
        {
            get
            {
                return cadSettings.Value;
            }
        }

        /// <summary>
        /// ThrowIfDisposed runs before Value so a disposed perspective does not lazily build a new
        /// factory.
        /// </summary>
        public CodeInfoFactory CodeInfoFactory
        {
            get
            {
                ThrowIfDisposed();

                return codeInfoFactory.Value;
            }
        }

        public CodeLookupTable CodeLookupTable
        {
            get
            {
                ThrowIfDisposed();

                return codeLookupTable.Value;
            }
        }

        public override EntityNameBuilder NameBuilder
        {
            get
            {
                ThrowIfDisposed();

                return entityNameBuilder.Value;
            }
        }

        public ISettingGovernor<CogoSettings> CogoSettings
        {
            get
            {
                return cogoSettings.Value;
            }
        }

        public ISettingGovernor<ContourSettings> ContourSettings
        {
            get
            {
                return contourSettings.Value;
            }
        }

        public ISettingGovernor<ClipConstraintSettings> ClipConstraintSettings
        {
            get
            {
                return clipConstraintSettings.Value;
            }
        }

        public ISettingGovernor<CutFillMapSettings> CutFillMapSettings
        {
            get
            {
                return cutFillMapSettings.Value;
            }
        }

        public ISettingGovernor<GNSSSettings> GNSSSettings
        {
            get
            {
                return gnssSettings.Value;
            }
        }

        public ISettingGovernor<ImagingSettings> ImagingSettings
        {
            get
            {
                return imagingSettings.Value;
            }
        }

        public ISettingGovernor<InfrastructureSettings> InfrastructureSettings
        {
            get
            {
                return infrastructureSettings.Value;
            }
        }

        public LayerFactory LayerFactory
        {
            get
            {
                ThrowIfDisposed();

                return layerFactory.Value;
            }
        }

        public LayerProvider LayerProvider
        {
            get
            {
                return layerProvider.Value;
            }
        }

        public ISettingGovernor<LevelSettings> LevelSettings
        {
            get
            {
                return levelSettings.Value;
            }
        }

        public ISettingGovernor<MeshingSettings> MeshingSettings
        {
            get
            {
                return meshingSettings.Value;
            }
        }
        
        public override OrdinateProvider OrdinateProvider
        {
            get
            {
                ThrowIfDisposed();

                return ordinateProvider.Value;
            }
        }

        public PredefinedLayers PredefinedLayers
        {
            get
            {
                ThrowIfDisposed();

                return predefinedLayers.Value;
            }
        }

        public PredefinedOverlays PredefinedOverlays
        {
            get
            {
                ThrowIfDisposed();

                return predefinedOverlays.Value;
            }
        }

        /// <summary>
        /// Read from the catalog's project reference on every call rather than cached, so it
        /// reflects whatever metadata the catalog currently holds.
        /// </summary>
        public Dom.Project.IProjectMetadata ProjectMetadata
        {
            get
            {
                ThrowIfDisposed();

                return Catalog.ProjectReference.ProjectMetadata;
            }
        }

        public ISettingGovernor<ProjectSettings> ProjectSettings
        {
            get
            {
                return projectSettings.Value;
            }
        }

        /// <summary>
        /// The refreshing event fires before base.Refresh so handlers see the pre-refresh state;
        /// refreshed fires last, after all wrappers have been replaced.
        /// </summary>
        public override void Refresh()
        {
            ThrowIfDisposed();

            projectRefreshing.Publish( this, new ProjectRefreshingEventArgs( this ) );

            base.Refresh();

            // Only clears a representation cache that already exists; the provider itself is kept
            // because its wrapper is readonly.
            if ( entityRepresentationProvider.IsValueCreated )
            {
                entityRepresentationProvider.Value.ClearCache();
            }

            // New wrappers drop the previous lookup table, code info factory, transformation
            // provider, layer factory, layer provider and style factory, so the next access
            // rebuilds each from the refreshed query cache. References callers obtained earlier
            // still point at the old instances.
            codeLookupTable = new Lazy<CodeLookupTable>( () => QueryCache.CodeLookupTables.SingleOrDefault() ?? new CodeLookupTable() );
            codeInfoFactory = new Lazy<CodeInfoFactory>( () => new CodeInfoFactory( codeLookupTable.Value ) );

            transformationSetProvider = new Lazy<ITransformationSetProvider>( () => new TransformationSetProvider( QueryCache.TransformationSets ) );

            // Predefined layers and overlays are reused, since their readonly wrappers are not
            // rebuilt here.
            layerFactory = new Lazy<LayerFactory>( () => new LayerFactory( codeInfoFactory.Value, predefinedLayers.Value ) );
            layerProvider = new Lazy<LayerProvider>( () => new LayerProvider( QueryCache, Catalog, predefinedLayers.Value, predefinedOverlays.Value ) );
            shapeStyleFactory = new Lazy<ShapeStyleFactory>( () => new ShapeStyleFactory( codeInfoFactory.Value, layerFactory.Value ) );

            projectRefreshed.Publish( this, new ProjectRefreshedEventArgs( this ) );
        }

        /// <summary>
        /// Snapshots the Current value of each listed governor, creating any governor not yet
        /// built; cogo, clip constraint and CAD conversion settings are not included.
        /// CodeLookupTable and TransformationSetProvider throw once disposed, and the names fall
        /// back to null when there is no code table or no master transformation set.
        /// </summary>
        public ProjectSettingsTemplate ToSettingsTemplate()
        {
            var result = new ProjectSettingsTemplate
            {
                ProjectSettings = ProjectSettings.Current,
                AdjustmentSettings = AdjustmentSettings.Current,
                TPSSettings = TPSSettings.Current,
                GNSSSettings = GNSSSettings.Current,
                ContourSettings = ContourSettings.Current,
                CutFillMapSettings = CutFillMapSettings.Current,
                MeshingSettings = MeshingSettings.Current,
                LevelSettings = LevelSettings.Current,
                StakeoutSettings = StakeoutSettings.Current,
                InfrastructureSettings = InfrastructureSettings.Current,
                ImagingSettings = ImagingSettings.Current,
                ProjectMetadata = ProjectMetadata,
                CodeTableName = CodeLookupTable.CodeTables.FirstOrDefault()?.Name,
                CoordinateSystemName = TransformationSetProvider.Master?.Name
            };

            return result;
        }

        public override EntityRepresentationProvider RepresentationProvider
        {
            get
            {
                ThrowIfDisposed();

                return entityRepresentationProvider.Value;
            }
        }

        public ShapeStyleFactory ShapeStyleFactory
        {
            get
            {
                ThrowIfDisposed();

                return shapeStyleFactory.Value;
            }
        }

        public ISettingGovernor<StakeoutSettings> StakeoutSettings
        {
            get
            {
                return stakeoutSettings.Value;
            }
        }

        public ISettingGovernor<TPSSettings> TPSSettings
        {
            get
            {
                return tpsSettings.Value;
            }
        }

        /// <summary>
        /// The first read after construction or after Refresh builds the provider from the query
        /// cache's transformation sets.
        /// </summary>
        public override ITransformationSetProvider TransformationSetProvider
        {
            get
            {
                ThrowIfDisposed();

                return transformationSetProvider.Value;
            }
        }

        #endregion

        #region Fields

        /// <summary>
        /// Settings wrappers are readonly because no member of this class replaces them.
        /// </summary>
        private readonly Lazy<ISettingGovernor<AdjustmentSettings>> adjustmentSettings;
        private readonly Lazy<ISettingGovernor<CADConversionSettings>> cadSettings;
        private readonly Lazy<ISettingGovernor<CogoSettings>> cogoSettings;
        private readonly Lazy<ISettingGovernor<ContourSettings>> contourSettings;
        private readonly Lazy<ISettingGovernor<ClipConstraintSettings>> clipConstraintSettings;
        private readonly Lazy<ISettingGovernor<CutFillMapSettings>> cutFillMapSettings;
        private readonly Lazy<ISettingGovernor<GNSSSettings>> gnssSettings;
        private readonly Lazy<ISettingGovernor<ImagingSettings>> imagingSettings;
        private readonly Lazy<ISettingGovernor<InfrastructureSettings>> infrastructureSettings;
        private readonly Lazy<ISettingGovernor<LevelSettings>> levelSettings;
        private readonly Lazy<ISettingGovernor<MeshingSettings>> meshingSettings;
        private readonly Lazy<ISettingGovernor<ProjectSettings>> projectSettings;
        private readonly Lazy<ISettingGovernor<StakeoutSettings>> stakeoutSettings;
        private readonly Lazy<ISettingGovernor<TPSSettings>> tpsSettings;

        private readonly WeakEventPublisher<ProjectClosedEventArgs> projectClosed;
        private readonly WeakEventPublisher<ProjectClosingEventArgs> projectClosing;
        private readonly WeakEventPublisher<ProjectPreClosingEventArgs> projectPreClosing;
        private readonly WeakEventPublisher<ProjectRefreshedEventArgs> projectRefreshed;
        private readonly WeakEventPublisher<ProjectRefreshingEventArgs> projectRefreshing;

        /// <summary>
        /// Not readonly because Refresh assigns fresh Lazy wrappers to these six fields.
        /// </summary>
        private Lazy<ITransformationSetProvider> transformationSetProvider;
        private Lazy<CodeInfoFactory> codeInfoFactory;
        private Lazy<CodeLookupTable> codeLookupTable;
        private Lazy<LayerFactory> layerFactory;
        private Lazy<LayerProvider> layerProvider;
        private Lazy<ShapeStyleFactory> shapeStyleFactory;
        /// <summary>
        /// Readonly, so each is built at most once per perspective and shared by the layer factory
        /// and layer provider across refreshes.
        /// </summary>
        private readonly Lazy<PredefinedLayers> predefinedLayers;
        private readonly Lazy<PredefinedOverlays> predefinedOverlays;

        /// <summary>
        /// Readonly wrappers that survive Refresh; Refresh only clears the representation
        /// provider's cache.
        /// </summary>
        private readonly Lazy<EntityNameBuilder> entityNameBuilder;
        private readonly Lazy<EntityRepresentationProvider> entityRepresentationProvider;
        private readonly Lazy<OrdinateProvider> ordinateProvider;
        #endregion
    }
}
