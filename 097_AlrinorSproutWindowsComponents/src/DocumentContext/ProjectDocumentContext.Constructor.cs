using System;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;

namespace Alrinor.Sprout.Windows.Components.DocumentContext
{
    public sealed partial class ProjectDocumentContext
    {
        /// <summary>
        /// Units and coordinate system are read and written as children of the project settings
        /// (as the predefined context does for a project); the other settings and the layer
        /// provider are the project perspective's own.
        /// </summary>
        public ProjectDocumentContext(ProjectPerspective perspective)
            : base(perspective)
        {
            adjustmentSettings = new Lazy<ISettingGovernor<AdjustmentSettings>>(() => perspective.AdjustmentSettings);
            clipConstraintSettings = new Lazy<ISettingGovernor<ClipConstraintSettings>>(() => perspective.ClipConstraintSettings);
            coordinateSystemSettings = new Lazy<ISettingGovernor<CoordinateSystemSettings>>(() => ChildSettingGovernor.Create(perspective.ProjectSettings, p => (CoordinateSystemSettings)p.CoordinateSystemSettings, (p, u) => p.CoordinateSystemSettings = u));
            gnssSettings = new Lazy<ISettingGovernor<GNSSSettings>>(() => perspective.GNSSSettings);
            imagingSettings = new Lazy<ISettingGovernor<ImagingSettings>>(() => perspective.ImagingSettings);
            infrastructureSettings = new Lazy<ISettingGovernor<InfrastructureSettings>>(() => perspective.InfrastructureSettings);
            unitSettings = new Lazy<ISettingGovernor<UnitSettings>>(() => ChildSettingGovernor.Create(perspective.ProjectSettings, p => (UnitSettings)p.UnitSettings, (p, u) => p.UnitSettings = u));
            layerProvider = perspective.LayerProvider;
        }
    }
}
