using System.Linq;

namespace Alrinor.Sprout.Windows.Components.Wizards.TransformationWizard
{
    public partial class TransformationWizardContext
    {
        /// <summary>
        /// Gets whether the transformation holds control point pairs.
        /// </summary>
        public bool HasControlPointPairs => this.TransformationViewModel.ControlPointPairs?.Any() == true;

        /// <summary>
        /// Gets whether a transformation can be determined from the control point pairs (some pair is used for it).
        /// </summary>
        public bool CanDetermineTransformation => this.HasControlPointPairs
            && this.TransformationViewModel.ControlPointPairs.Any(pair => pair.ControlPointUsage != Alrinor.Sprout.Dom.CoordinateSystems.Transformations.ControlPointUsage.Target);
    }
}
