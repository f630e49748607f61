namespace Alrinor.Sprout.Data
{
    using System;

    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Workspace.Project;

    public sealed partial class DataContext
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DataContext"/> class for an open project; every value is read from the project on first use.
        /// </summary>
        public DataContext(Alrinor.Sprout.Workspace.Session.Session session, ProjectPerspective project, ApplicationInformation applicationInformation)
            : this(new Lazy<Alrinor.Sprout.Workspace.Session.Session>(() => session)
                 , new Lazy<Alrinor.Sprout.Workspace.IPersistenceCatalog>(() => project.Catalog)
                 , new Lazy<Alrinor.Sprout.Dom.Cache.IQueryCache>(() => project.QueryCache)
                 , new Lazy<Alrinor.Sprout.Model.ObjectReferenceResolver>(() => project.Resolver)
                 , new Lazy<Alrinor.Sprout.Dom.Coding.CodeLookupTable>(() => project.CodeLookupTable)
                 , new Lazy<Alrinor.Sprout.Dom.Coding.CodeInfoFactory>(() => project.CodeInfoFactory)
                 , new Lazy<Alrinor.Sprout.Workspace.EntityNameBuilder>(() => project.NameBuilder)
                 , new Lazy<Alrinor.Sprout.Workspace.EntityRepresentationProvider>(() => project.RepresentationProvider)
                 , new Lazy<Alrinor.Sprout.Workspace.LayerFactory>(() => project.LayerFactory)
                 , new Lazy<LevelSettings>(() => project.LevelSettings.Current)
                 , new Lazy<Alrinor.Sprout.Dom.Features.ShapeStyleFactory>(() => project.ShapeStyleFactory)
                 , new Lazy<Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems.ITransformationSetProvider>(() => project.TransformationSetProvider)
                 , new Lazy<OrdinateProvider>(() => project.OrdinateProvider)
                 , new Lazy<Alrinor.Sprout.Workspace.PredefinedLayers>(() => project.PredefinedLayers)
                 , new Lazy<Alrinor.Sprout.Workspace.PredefinedOverlays>(() => project.PredefinedOverlays)
                 , new Lazy<StakeoutSettings>(() => project.StakeoutSettings.Current)
                 , new Lazy<TPSSettings>(() => project.TPSSettings.Current)
                 , new Lazy<GNSSSettings>(() => project.GNSSSettings.Current)
                 , new Lazy<ProjectSettings>(() => project.ProjectSettings.Current)
                 , new Lazy<AdjustmentSettings>(() => project.AdjustmentSettings.Current)
                 , new Lazy<InfrastructureSettings>(() => project.InfrastructureSettings.Current)
                 , new Lazy<CutFillMapSettings>(() => project.CutFillMapSettings.Current)
                 , new Lazy<CogoSettings>(() => project.CogoSettings.Current)
                 , new Lazy<Alrinor.Sprout.Dom.Project.IProjectMetadata>(() => project.ProjectMetadata)
                 , applicationInformation)
        {
        }
    }
}
