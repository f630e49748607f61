/*
 * Builds the property-grid rows for a multi-view processing result. It always starts with
 * derivation status and processing task, then adds further rows depending on which task flags are
 * set. Each flag group is checked independently, so one result can pick up several blocks.
 */
using System.Collections.Generic;
using Telerik.Windows.Controls.Data.PropertyGrid;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Windows.Components.PropertyViewer.Properties;
using Alrinor.Sprout.Extensions;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer.Presenter
{
    internal sealed class MvsProcessingResultPresenter : EntityPresenter<IMvsProcessingResult>
    {
        public MvsProcessingResultPresenter(PropertyGridViewModel propertyViewModel)
            : base(propertyViewModel)
        { }

        public override List<PropertyDefinition> GetPropertyDefinitions()
        {
            List<PropertyDefinition> definitions = base.GetPropertyDefinitions(PropertyDefinitionKeys.DerivationStatus);

            definitions.Add(base.GetPropertyDefinition(PropertyDefinitionKeys.ProcessingTask));

            // Aggregated tasks from the statistics take precedence; when Statistics is null, the
            // result's own task is used. For example, MeshProcessing|TexturePacking adds both the
            // resolution/altitude block and the camera height rows.
            MvsProcessingTask mvsProcessingTask = ViewModel.Statistics?.AggregatedProcessingTasks ?? ViewModel.ProcessingTask;

            if (mvsProcessingTask.HasFlag(MvsProcessingTask.MeshProcessing) ||
                mvsProcessingTask.HasFlag(MvsProcessingTask.ImageMatching))
            {
                definitions.Add(base.GetPropertyDefinition(PropertyDefinitionKeys.EvrilixResolution));

                // The ground sampling distance row is left out only in ShalePipe mode. A null
                // Parameter gives null, which is unequal, so the row is shown.
                if (ViewModel.Parameter?.SfmProcessingMode != ProcessingMode.ShalePipe)
                    definitions.Add(base.GetPropertyDefinition(PropertyDefinitionKeys.GroundSamplingDistance));

                // If ImageMatching succeeded then a MatchingAltitude is available
                definitions.AddRange(base.GetPropertyDefinitions(PropertyDefinitionKeys.MatchingAltitudeMin, PropertyDefinitionKeys.MatchingAltitudeMax));
            }

            if (mvsProcessingTask.HasFlag(MvsProcessingTask.TexturePacking) ||
                mvsProcessingTask.HasFlag(MvsProcessingTask.FlippingProtection))
            {
                definitions.AddRange(base.GetPropertyDefinitions(PropertyDefinitionKeys.CameraHeightMin, PropertyDefinitionKeys.CameraHeightMax));
            }

            if (mvsProcessingTask.HasFlag(MvsProcessingTask.RectModelCreation))
            {
                definitions.AddRange(base.GetPropertyDefinitions(PropertyDefinitionKeys.TriangleSize));

                var orthoProcessingMode = this.ViewModel?.Parameter?.OrthophotoProcessingMode;

                // For these two orthophoto modes the triangle size row is added and then removed
                // again, matched by its display name. A null Parameter keeps it.
                if (orthoProcessingMode == ProcessingMode.Default || orthoProcessingMode == ProcessingMode.GravityCenterTowardsBestNadir)
                    definitions.RemoveWhere(pd => string.Equals(pd.DisplayName, Resources.PropertyDefinitionName_TriangleSize));
            }

            return definitions;
        }
    }
}
