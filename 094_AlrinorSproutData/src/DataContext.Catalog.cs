namespace Alrinor.Sprout.Data
{
    using System;

    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Workspace;
    using Alrinor.Sprout.Workspace.Project;

    public sealed partial class DataContext
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DataContext"/> class for a bare catalog of no known perspective: only
        /// the catalog is given, so the query cache, resolver, settings, layers and metadata are absent.
        /// </summary>
        public DataContext(Alrinor.Sprout.Workspace.Session.Session session, Alrinor.Sprout.Workspace.IPersistenceCatalog catalog, ApplicationInformation applicationInformation)
            : this(new Lazy<Alrinor.Sprout.Workspace.Session.Session>(() => session)
                 , new Lazy<Alrinor.Sprout.Workspace.IPersistenceCatalog>(() => catalog)
                 , new Lazy<Alrinor.Sprout.Dom.Cache.IQueryCache>(() => null)
                 , new Lazy<Alrinor.Sprout.Model.ObjectReferenceResolver>(() => null)
                 , new Lazy<Alrinor.Sprout.Dom.Coding.CodeLookupTable>(() => null)
                 , new Lazy<Alrinor.Sprout.Dom.Coding.CodeInfoFactory>(() => null)
                 , new Lazy<Alrinor.Sprout.Workspace.EntityNameBuilder>(() => null)
                 , new Lazy<Alrinor.Sprout.Workspace.EntityRepresentationProvider>(() => null)
                 , new Lazy<Alrinor.Sprout.Workspace.LayerFactory>(() => null)
                 , new Lazy<LevelSettings>(() => null)
                 , new Lazy<Alrinor.Sprout.Dom.Features.ShapeStyleFactory>(() => null)
                 , new Lazy<Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems.ITransformationSetProvider>(() => null)
                 , new Lazy<OrdinateProvider>(() => null)
                 , new Lazy<Alrinor.Sprout.Workspace.PredefinedLayers>(() => null)
                 , new Lazy<Alrinor.Sprout.Workspace.PredefinedOverlays>(() => null)
                 , new Lazy<StakeoutSettings>(() => null)
                 , new Lazy<TPSSettings>(() => null)
                 , new Lazy<GNSSSettings>(() => null)
                 , new Lazy<ProjectSettings>(() => null)
                 , new Lazy<AdjustmentSettings>(() => null)
                 , new Lazy<InfrastructureSettings>(() => null)
                 , new Lazy<CutFillMapSettings>(() => null)
                 , new Lazy<CogoSettings>(() => null)
                 , new Lazy<Alrinor.Sprout.Dom.Project.IProjectMetadata>(() => null)
                 , applicationInformation)
        {
        }
    }
}
