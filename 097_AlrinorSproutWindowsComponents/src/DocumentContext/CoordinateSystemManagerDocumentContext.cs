/*
 * Supplies settings for a coordinate system manager document, choosing their source from the kind
 * of perspective it is given. For a global perspective, unit settings come from the perspective's
 * coordinate system manager settings and there are no coordinate system settings. For a project
 * perspective, both come from the project settings. For any other perspective, including null,
 * both are null. Each governor is built lazily, on first read of its property.
 */
using System;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;

namespace Alrinor.Sprout.Windows.Components.DocumentContext
{
    public sealed class CoordinateSystemManagerDocumentContext : DocumentContext
    {
        private readonly Lazy<ISettingGovernor<CoordinateSystemSettings>> coordinateSystemSettings;
        private readonly Lazy<ISettingGovernor<UnitSettings>> unitSettings;

        public CoordinateSystemManagerDocumentContext(IPerspective perspective)
            : base(perspective)
        {
            // The as casts yield null for other perspective types, so the null checks below pick
            // the branch.
            GlobalPerspective globalPerspective = perspective as GlobalPerspective;
            ProjectPerspective projectPerspective = perspective as ProjectPerspective;
            if (globalPerspective != null)
            {
                // The governor reads the unit settings from the parent with a cast, which throws
                // if the stored value is not a UnitSettings, and writes changes back into the
                // parent.
                unitSettings = new Lazy<ISettingGovernor<UnitSettings>>(() => ChildSettingGovernor.Create(globalPerspective.CoordinateSystemManagerSettings, p => (UnitSettings)p.UnitSettings,
                    (p, u) => p.UnitSettings = u));
                // A null-returning Lazy keeps Value null, so callers must handle a missing
                // coordinate system governor for global perspectives.
                coordinateSystemSettings = new Lazy<ISettingGovernor<CoordinateSystemSettings>>(() => null);
                return;
            }

            if (projectPerspective != null)
            {
                unitSettings = new Lazy<ISettingGovernor<UnitSettings>>(() => ChildSettingGovernor.Create(projectPerspective.ProjectSettings, p => (UnitSettings)p.UnitSettings,
                   (p, u) => p.UnitSettings = u));
                // Both governors share the same project settings object as their parent, so unit
                // and coordinate system edits land in one place.
                coordinateSystemSettings = new Lazy<ISettingGovernor<CoordinateSystemSettings>>(() => ChildSettingGovernor.Create(projectPerspective.ProjectSettings,
                p => (CoordinateSystemSettings)p.CoordinateSystemSettings, (p, u) => p.CoordinateSystemSettings = u));
                return;
            }

            // Unknown or null perspectives get null governors, matching the base class defaults.
            unitSettings = new Lazy<ISettingGovernor<UnitSettings>>(() => null);
            coordinateSystemSettings = new Lazy<ISettingGovernor<CoordinateSystemSettings>>(() => null);
        }

        public override ISettingGovernor<CoordinateSystemSettings> CoordinateSystemSettings
        {
            get { return coordinateSystemSettings.Value; }
        }
        /// <summary>
        /// Fixed key; the base class returns an empty string here.
        /// </summary>
        public override string PropertyGridPaneKey
        {
            get { return "3C8B2757-5F21-4BF7-B5CA-68909AE90524"; }
        }
        public override string UnitConverterParameterKey
        {
            get { return "1DFA2AB0-2FB3-4C9F-8572-00D587172523"; }
        }
        public override ISettingGovernor<UnitSettings> UnitSettings
        {
            get { return unitSettings.Value; }
        }
    }
}
