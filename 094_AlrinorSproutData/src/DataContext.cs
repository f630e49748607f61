/*
 * Gathers the services and settings a data operation needs, each behind a System.Lazy wrapper, so
 * none is created until its property is first read. It also holds two optional predicates for
 * narrowing the entities and object references an operation works on. It also holds two settable
 * values: the export options and the audit-log flag. The filtering methods share one rule: when
 * EntityFilter is set it alone decides for entities, and ObjectReferenceFilter is used only when
 * EntityFilter is null. A null filter admits everything. The reference-based overloads never
 * consult EntityFilter, so the generic and non-generic methods can disagree when both filters are
 * set.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Cache;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Workspace.Session;

namespace Alrinor.Sprout.Data
{
    /// <summary>
    /// DataContext
    /// </summary>
    public sealed partial class DataContext
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="session">session</param>
        /// <param name="catalog">catalog</param>
        /// <param name="queryCache">queryCache</param>
        /// <param name="resolver">resolver</param>
        /// <param name="codeLookupTable">codeLookupTable</param>
        /// <param name="codeInfoFactory">codeInfoFactory</param>
        /// <param name="entityNameBuilder">name</param>
        /// <param name="entityRepresentationProvider">entityRepresentationProvider</param>
        /// <param name="layerFactory">layerFactory</param>
        /// <param name="levelSettings">levelSettings</param>
        /// <param name="shapeStyleFactory">shapeStyleFactory</param>
        /// <param name="transformationSetProvider">transformationSetProvider</param>
        /// <param name="ordinateProvider">ordinateProvider</param>
        /// <param name="predefinedLayers">predefinedLayers</param>
        /// <param name="predefinedOverlays">predefinedOverlays</param>
        /// <param name="stakeoutSettings">stakeoutSettings</param>
        /// <param name="tpsSettings">tpsSettings</param>
        /// <param name="gnssSettings">gnssSettings</param>
        /// <param name="projectSettings">projectSettings</param>
        /// <param name="adjustmentSettings">adjustmentSettings</param>
        /// <param name="infrastructureSettings">infrastructureSettings</param>
        /// <param name="cutFillMapSettings">cutFillMapSettings</param>
        /// <param name="cogoSettings">cogoSettings</param>
        /// <param name="projectMetadata">projectMetadata</param>
        /// <param name="applicationInformation">applicationInformation</param>
        public DataContext(System.Lazy<Alrinor.Sprout.Workspace.Session.Session> session
                         , System.Lazy<Alrinor.Sprout.Workspace.IPersistenceCatalog> catalog
                         , System.Lazy<Alrinor.Sprout.Dom.Cache.IQueryCache> queryCache
                         , System.Lazy<Alrinor.Sprout.Model.ObjectReferenceResolver> resolver
                         , System.Lazy<Alrinor.Sprout.Dom.Coding.CodeLookupTable> codeLookupTable
                         , System.Lazy<Alrinor.Sprout.Dom.Coding.CodeInfoFactory> codeInfoFactory
                         , System.Lazy<Alrinor.Sprout.Workspace.EntityNameBuilder> entityNameBuilder
                         , System.Lazy<Alrinor.Sprout.Workspace.EntityRepresentationProvider> entityRepresentationProvider
                         , System.Lazy<Alrinor.Sprout.Workspace.LayerFactory> layerFactory
                         , System.Lazy<LevelSettings> levelSettings
                         , System.Lazy<Alrinor.Sprout.Dom.Features.ShapeStyleFactory> shapeStyleFactory
                         , System.Lazy<Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems.ITransformationSetProvider> transformationSetProvider
                         , System.Lazy<Alrinor.Sprout.Workspace.Project.OrdinateProvider> ordinateProvider
                         , System.Lazy<Alrinor.Sprout.Workspace.PredefinedLayers> predefinedLayers
                         , System.Lazy<Alrinor.Sprout.Workspace.PredefinedOverlays> predefinedOverlays
                         , System.Lazy<StakeoutSettings> stakeoutSettings
                         , System.Lazy<TPSSettings> tpsSettings
                         , System.Lazy<GNSSSettings> gnssSettings
                         , System.Lazy<ProjectSettings> projectSettings
                         , System.Lazy<AdjustmentSettings> adjustmentSettings
                         , System.Lazy<InfrastructureSettings> infrastructureSettings
                         , System.Lazy<CutFillMapSettings> cutFillMapSettings
                         , System.Lazy<CogoSettings> cogoSettings
                         , System.Lazy<IProjectMetadata> projectMetadata
                         , ApplicationInformation applicationInformation)
        {
            // Audit logging defaults to on for every new context. Callers that must not write an
            // entry have to set CreateExportAuditLogEntry to false after construction.
            this.CreateExportAuditLogEntry = true;

            // These checks only test that each Lazy wrapper was supplied. The wrapped values are
            // not created or checked here, so a failing factory surfaces later, at the first read
            // of the matching property, not in this constructor.
            if (session == null) { throw new System.ArgumentNullException("session"); }
            if (catalog == null) { throw new System.ArgumentNullException("catalog"); }
            if (queryCache == null) { throw new System.ArgumentNullException("queryCache"); }

            if (codeLookupTable == null) { throw new System.ArgumentNullException("codeLookupTable"); }
            if (entityNameBuilder == null) { throw new System.ArgumentNullException("name"); }
            if (entityRepresentationProvider == null) { throw new System.ArgumentNullException("entityRepresentationProvider"); }
            if (layerFactory == null) { throw new System.ArgumentNullException("layerFactory"); }
            if (levelSettings == null) { throw new System.ArgumentNullException("levelSettings"); }
            if (shapeStyleFactory == null) { throw new System.ArgumentNullException("shapeStyleFactory"); }
            if (codeInfoFactory == null) { throw new System.ArgumentNullException("codeInfoFactory"); }
            if (transformationSetProvider == null) { throw new System.ArgumentNullException("transformationSetProvider"); }
            if (ordinateProvider == null) { throw new System.ArgumentNullException("ordinateProvider"); }
            if (predefinedLayers == null) { throw new System.ArgumentNullException("predefinedLayers"); }
            if (predefinedOverlays == null) { throw new System.ArgumentNullException("predefinedOverlays"); }
            if (stakeoutSettings == null) { throw new System.ArgumentNullException("stakeoutSettings"); }
            if (tpsSettings == null) { throw new System.ArgumentNullException("tpsSettings"); }
            if (gnssSettings == null) { throw new System.ArgumentNullException("gnssSettings"); }
            if (projectSettings == null) { throw new System.ArgumentNullException("projectSettings"); }
            if (adjustmentSettings == null) { throw new System.ArgumentNullException("adjustmentSettings"); }
            if (infrastructureSettings == null) { throw new System.ArgumentNullException("infrastructureSettings"); }
            if (cutFillMapSettings == null) { throw new System.ArgumentNullException("cutFillMapSettings"); }
            if (cogoSettings == null) { throw new System.ArgumentNullException("cogoSettings"); }
            if (projectMetadata == null) { throw new System.ArgumentNullException("projectMetadata"); }

            // The wrappers are stored as given and none of their Value members is read here. This
            // keeps construction cheap and defers creating each dependency until a caller needs
            // it.
            this.session = session;
            this.catalog = catalog;
            this.queryCache = queryCache;
            this.resolver = resolver;
            this.codeLookupTable = codeLookupTable;
            this.codeInfoFactory = codeInfoFactory;
            this.entityNameBuilder = entityNameBuilder;
            this.entityRepresentationProvider = entityRepresentationProvider;
            this.layerFactory = layerFactory;
            this.levelSettings = levelSettings;
            this.shapeStyleFactory = shapeStyleFactory;
            this.transformationSetProvider = transformationSetProvider;
            this.ordinateProvider = ordinateProvider;
            this.predefinedLayers = predefinedLayers;
            this.predefinedOverlays = predefinedOverlays;
            this.stakeoutSettings = stakeoutSettings;
            this.tpsSettings = tpsSettings;
            this.gnssSettings = gnssSettings;
            this.projectSettings = projectSettings;
            this.adjustmentSettings = adjustmentSettings;
            this.infrastructureSettings = infrastructureSettings;
            this.cutFillMapSettings = cutFillMapSettings;
            this.cogoSettings = cogoSettings;
            this.projectMetadata = projectMetadata;
            
            this.ApplicationInformation = applicationInformation;
            // Unlike the other dependencies, this wrapper is built by the context itself. Its
            // factory reads this.AdjustmentSettings, so the first read of QualityProvider also
            // forces the adjustment settings wrapper. The provider is then built with whatever
            // instance that wrapper yields, and both are cached for the life of the context.
            this.qualityProvider = new System.Lazy<Alrinor.Sprout.Dom.Persistence.QualityProvider>(() => new Alrinor.Sprout.Dom.Persistence.QualityProvider(this.AdjustmentSettings));
        }

        /// <summary>
        /// The fields are readonly, so a wrapper cannot be swapped after construction. Each
        /// property below returns the wrapper's Value, which means repeated reads give the instance
        /// the wrapper cached on first access.
        /// </summary>
        private readonly System.Lazy<AdjustmentSettings> adjustmentSettings;
        private readonly System.Lazy<IPersistenceCatalog> catalog;
        private readonly System.Lazy<CodeInfoFactory> codeInfoFactory;
        private readonly System.Lazy<CodeLookupTable> codeLookupTable;
        private readonly System.Lazy<CogoSettings> cogoSettings;
        private readonly System.Lazy<CutFillMapSettings> cutFillMapSettings;
        private readonly System.Lazy<EntityNameBuilder> entityNameBuilder;
        private readonly System.Lazy<EntityRepresentationProvider> entityRepresentationProvider;
        private readonly System.Lazy<GNSSSettings> gnssSettings;
        private readonly System.Lazy<InfrastructureSettings> infrastructureSettings;
        private readonly System.Lazy<LayerFactory> layerFactory;
        private readonly System.Lazy<LevelSettings> levelSettings;
        private readonly System.Lazy<OrdinateProvider> ordinateProvider;
        private readonly System.Lazy<PredefinedLayers> predefinedLayers;
        private readonly System.Lazy<PredefinedOverlays> predefinedOverlays;
        private readonly System.Lazy<IProjectMetadata> projectMetadata;
        private readonly System.Lazy<ProjectSettings> projectSettings;
        /// <summary>
        /// This is the only wrapper not passed in through the constructor; it is created in the
        /// constructor body from the adjustment settings.
        /// </summary>
        private readonly System.Lazy<QualityProvider> qualityProvider;
        private readonly System.Lazy<IQueryCache> queryCache;
        private readonly System.Lazy<ObjectReferenceResolver> resolver;
        private readonly System.Lazy<Session> session;
        private readonly System.Lazy<ShapeStyleFactory> shapeStyleFactory;
        private readonly System.Lazy<StakeoutSettings> stakeoutSettings;
        private readonly System.Lazy<TPSSettings> tpsSettings;
        private readonly System.Lazy<ITransformationSetProvider> transformationSetProvider;

        /// <summary>
        /// Plain backing fields with no laziness: the audit flag starts as true from the
        /// constructor, and options stay null until a caller assigns them.
        /// </summary>
        private System.Boolean createExportAuditLogEntry;
        private Alrinor.Sprout.Dom.Data.IDataOptions options;

        /// <summary>
        /// Gets the adjustment settings.
        /// </summary>
        public AdjustmentSettings AdjustmentSettings { get { return this.adjustmentSettings.Value; } }

        /// <summary>
        /// Gets the application information.
        /// </summary>
        public ApplicationInformation ApplicationInformation { get; private set; }

        /// <summary>
        /// Gets the catalog.
        /// </summary>
        public IPersistenceCatalog Catalog { get { return this.catalog.Value; } }

        /// <summary>
        /// informaiton code 2 description provider
        /// </summary>
        public CodeInfoFactory CodeInfoFactory { get { return this.codeInfoFactory.Value; } }

        /// <summary>
        /// Gets the code lookup table.
        /// </summary>
        public CodeLookupTable CodeLookupTable { get { return this.codeLookupTable.Value; } }

        /// <summary>
        /// Gets or sets a value indicating whether to create log entries.
        /// </summary>
        public bool CreateExportAuditLogEntry
        {
            // Reads and writes go straight to the field with no validation.
            get { return this.createExportAuditLogEntry; }
            set { this.createExportAuditLogEntry = value; }
        }

        /// <summary>
        /// Gets cogo settings
        /// </summary>
        public CogoSettings CogoSettings { get { return this.cogoSettings.Value; } }

        /// <summary>
        /// Like the other settings properties, the first read forces the cut/fill map settings
        /// wrapper and later reads return the cached instance.
        /// </summary>
        public CutFillMapSettings CutFillMapSettings { get { return this.cutFillMapSettings.Value; } }

        /// <summary>
        /// Gets the database location.
        /// </summary>
        public string DatabaseLocation
        {
            // The value is recomputed on every read and not cached. Each access also goes through
            // Catalog, which forces the catalog wrapper on first use.
            get
            {
                // The value of this out variable is used only when TryGetHostname returns true.
                string hostname = string.Empty;
                // For local storage the result is the local database path. Otherwise the host name
                // is returned if it can be obtained, and an empty string if not. For example,
                // remote storage whose host name cannot be read yields an empty string rather than
                // an exception.
                return Catalog.Storage.IsLocal() ? Catalog.Storage.LocalDatabasePath() : Catalog.Storage.TryGetHostname(out hostname) ? hostname : string.Empty;
            }
        }

        /// <summary>
        /// Gets or sets the object reference filter.
        /// </summary>
        public System.Func<IObjectReference, bool> ObjectReferenceFilter { get; set; }

        /// <summary>
        /// Gets or sets the entity filter.
        /// </summary>
        public Func<IEntity, bool> EntityFilter { get; set; }

        /// <summary>
        /// Gets the entity name builder.
        /// </summary>
        public EntityNameBuilder EntityNameBuilder { get { return this.entityNameBuilder.Value; } }

        /// <summary>
        /// Represenation
        /// </summary>
        public EntityRepresentationProvider EntityRepresentationProvider { get { return this.entityRepresentationProvider.Value; } }

        /// <summary>
        /// Gets the GNSS settings
        /// </summary>
        public GNSSSettings GNSSSettings { get { return this.gnssSettings.Value; } }

        /// <summary>
        /// Gets the infrastructure parameter
        /// </summary>
        public InfrastructureSettings InfrastructureSettings { get { return this.infrastructureSettings.Value; } }

        /// <summary>
        /// Gets layer factory
        /// </summary>
        public LayerFactory LayerFactory { get { return this.layerFactory.Value; } }

        /// <summary>
        /// Provides the level attachment parameter
        /// </summary>
        public LevelSettings LevelSettings { get { return this.levelSettings.Value; } }

        /// <summary>
        /// Gets or sets the export options.
        /// </summary>
        public Alrinor.Sprout.Dom.Data.IDataOptions Options
        {
            // No validation is done, so assigning null is accepted and reading before any
            // assignment returns null.
            get { return this.options; }
            set { this.options = value; }
        }

        /// <summary>
        /// Provides the ordinatesettings
        /// </summary>
        public OrdinateProvider OrdinateProvider { get { return this.ordinateProvider.Value; } }

        /// <summary>
        /// Gets predefined layers
        /// </summary>
        public PredefinedLayers PredefinedLayers { get { return this.predefinedLayers.Value; } }

        /// <summary>
        /// Provides the predefined overlays
        /// </summary>
        public PredefinedOverlays PredefinedOverlays { get { return this.predefinedOverlays.Value; } }

        /// <summary>
        /// Gets the project metadata.
        /// </summary>
        public IProjectMetadata ProjectMetadata { get { return this.projectMetadata.Value; } }

        /// <summary>
        /// Gets the project settings.
        /// </summary>
        public ProjectSettings ProjectSettings { get { return this.projectSettings.Value; } }

        /// <summary>
        /// Gets the quality category provider.
        /// </summary>
        public QualityProvider QualityProvider { get { return this.qualityProvider.Value; } }

        /// <summary>
        /// Gets the query cache.
        /// </summary>
        public IQueryCache QueryCache { get { return this.queryCache.Value; } }

        /// <summary>
        /// Gets the object reference resolver.
        /// </summary>
        public ObjectReferenceResolver Resolver { get { return this.resolver.Value; } }

        /// <summary>
        /// Gets the workspace session.
        /// </summary>
        public Session Session { get { return this.session.Value; } }

        /// <summary>
        /// Gets the shape style factory.
        /// </summary>
        public ShapeStyleFactory ShapeStyleFactory { get { return this.shapeStyleFactory.Value; } }

        /// <summary>
        /// Gets the stake out settings
        /// </summary>
        public StakeoutSettings StakeoutSettings { get { return this.stakeoutSettings.Value; } }

        /// <summary>
        /// Gets the tps settings
        /// </summary>
        public TPSSettings TPSSettings { get { return this.tpsSettings.Value; } }

        /// <summary>
        /// Provides access to the transform catalog
        /// </summary>
        public ITransformationSetProvider TransformationSetProvider { get { return this.transformationSetProvider.Value; } }

        /// <summary>
        /// Returns the collection of specified objects after the application of the context filters.
        /// </summary>
        /// <typeparam name="T">Type of <see cref="IEntity"/>.</typeparam>
        /// <param name="unfiltered">unfiltered objects</param>
        /// <returns>filtered object</returns>
        public IEnumerable<T> GetFiltered<T>(IEnumerable<T> unfiltered)
            where T : class, IEntity
        {
            // The argument is checked at call time, before the deferred Where below, so a null
            // sequence fails immediately and not on first enumeration.
            if (unfiltered == null) { throw new ArgumentNullException("unfiltered"); }

            // The branch is picked when the method is called, but each lambda reads the filter
            // property again for every element during enumeration. A filter changed between this
            // call and enumeration therefore takes effect, and clearing it in between makes the
            // delegate call fail. In the reference branch each entity is cast through object to
            // Identifyable, so an element that is not Identifyable throws InvalidCastException
            // during enumeration. If neither filter is set, the input sequence itself is returned.
            if (this.EntityFilter == null)
                return this.ObjectReferenceFilter == null ? unfiltered : unfiltered.Where(e => this.ObjectReferenceFilter(ObjectReference.Create((Identifyable)(object)e)));
            else
                return unfiltered.Where(e => this.EntityFilter(e));
        }

        /// <summary>
        /// Returns the collection of specified objects after the application of the context filters.
        /// </summary>
        /// <param name="unfiltered">unfiltered objects</param>
        /// <returns>filtered object</returns>
        public IEnumerable<IObjectReference> GetFiltered(IEnumerable<Alrinor.Sprout.Model.IObjectReference> unfiltered)
        {
            // This null check also runs at call time, not at enumeration.
            if (unfiltered == null) { throw new ArgumentNullException("unfiltered"); }

            // The delegate value is passed directly to Where, so the filter in place at call time
            // is the one applied. Later changes to ObjectReferenceFilter do not affect the
            // returned sequence. EntityFilter is never consulted here, and with no reference
            // filter the input is returned unchanged.
            if (this.ObjectReferenceFilter != null)
                return unfiltered.Where(this.ObjectReferenceFilter);
            else
                return unfiltered;
        }

        /// <summary>
        /// Indicates whether the specificied entity is included using the EntityFilter function.
        /// </summary>
        /// <typeparam name="T">Type of <see cref="IEntity"/>.</typeparam>
        /// <param name="entity">entity</param>
        /// <returns>whether is included</returns>
        public bool IsIncluded<T>(T entity)
            where T : class, IEntity
        {
            // A null entity throws even when no filter is set, because the check comes before the
            // filters are examined.
            if (entity == null) { throw new ArgumentNullException("entity"); }

            // EntityFilter, when set, decides alone. Otherwise the entity is cast through object
            // to Identifyable, wrapped with ObjectReference.Create, and passed to the reference
            // overload below. For example, with both filters null the result is true. With only
            // ObjectReferenceFilter set, its verdict on the created reference is returned. A T
            // that is not Identifyable throws InvalidCastException, but only on the
            // EntityFilter-null path.
            return this.EntityFilter == null ? this.IsIncluded(ObjectReference.Create((Identifyable)(object)entity)) : this.EntityFilter(entity);
        }

        /// <summary>
        /// Indicates whether the specificied reference is included using the ObjectReferenceFilter function.
        /// </summary>
        /// <param name="reference">reference</param>
        /// <returns>whether is included</returns>
        public bool IsIncluded(IObjectReference reference)
        {
            // A null reference throws here even when no filter is set.
            if (reference == null) { throw new ArgumentNullException("reference"); }

            // With no reference filter every reference counts as included. Otherwise the filter's
            // result is returned as is, and any exception it throws propagates to the caller.
            return this.ObjectReferenceFilter == null ? true : this.ObjectReferenceFilter(reference);
        }
    }
}
