/*
 * Project-level document context exposing settings governors, a layer provider and the key of the
 * project property grid pane. Each settings governor sits in a Lazy, so a property read calls
 * Value, which produces the governor on the first read and returns the same one afterwards.
 * DocumentContextManager builds this context after casting the perspective to ProjectPerspective.
 */
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Workspace.Session;
using System;

namespace Alrinor.Sprout.Windows.Components.DocumentContext
{
    public sealed partial class ProjectDocumentContext : DocumentContext
    {
        /// <summary>
        /// Reading a property forces creation, so any failure in producing a governor surfaces at
        /// the first read of that property, not when the context is constructed.
        /// </summary>
        private readonly Lazy<ISettingGovernor<AdjustmentSettings>> adjustmentSettings;
        private readonly Lazy<ISettingGovernor<ClipConstraintSettings>> clipConstraintSettings;
        private readonly Lazy<ISettingGovernor<CoordinateSystemSettings>> coordinateSystemSettings;
        private readonly Lazy<ISettingGovernor<GNSSSettings>> gnssSettings;
        private readonly Lazy<ISettingGovernor<ImagingSettings>> imagingSettings;
        private readonly Lazy<ISettingGovernor<InfrastructureSettings>> infrastructureSettings;
        private readonly Lazy<ISettingGovernor<UnitSettings>> unitSettings;
        /// <summary>
        /// Not wrapped in Lazy; LayerProvider returns this field as it is.
        /// </summary>
        private readonly LayerProvider layerProvider;

        public override ISettingGovernor<AdjustmentSettings> AdjustmentSettings
        {
            get
            {
                return adjustmentSettings.Value;
            }
        }

        public override ISettingGovernor<ClipConstraintSettings> ClipConstraintSettings
        {
            get
            {
                return clipConstraintSettings.Value;
            }
        }

        public override ISettingGovernor<CoordinateSystemSettings> CoordinateSystemSettings
        {
            get
            {
                return coordinateSystemSettings.Value;
            }
        }

        public override ISettingGovernor<GNSSSettings> GNSSSettings
        {
            get
            {
                return gnssSettings.Value;
            }
        }

        public override ISettingGovernor<ImagingSettings> ImagingSettings
        {
            get
            {
                return imagingSettings.Value;
            }
        }

        /// <summary>
        /// Not an override, so this one is reachable only through a ProjectDocumentContext
        /// reference, not through the base type.
        /// </summary>
        public ISettingGovernor<InfrastructureSettings> InfrastructureSettings
        {
            get
            {
                return infrastructureSettings.Value;
            }
        }

        public LayerProvider LayerProvider
        {
            get
            {
                return layerProvider;
            }
        }

        public override string PropertyGridPaneKey
        {
            get
            {
                // A fixed key, the same for every project context.
                return DocumentContextKeys.ProjectPropertyGridPaneKey;
            }
        }

        public override ISettingGovernor<UnitSettings> UnitSettings
        {
            get
            {
                return unitSettings.Value;
            }
        }
    }
}
