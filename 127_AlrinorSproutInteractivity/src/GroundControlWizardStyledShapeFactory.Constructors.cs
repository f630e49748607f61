using System;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Media;

namespace Alrinor.Sprout.Interactivity
{
    public sealed partial class GroundControlWizardStyledShapeFactory
    {
        /// <summary>
        /// The 14x14 ground control icons are drawn centred on their point: control points green,
        /// check points blue, points not to use red.
        /// </summary>
        static GroundControlWizardStyledShapeFactory()
        {
            PointKindSymbolInsertionPoint = new Point2(7.0, 7.0);
            ControlPointIconColor = Color.FromArgb(255, 0, 176, 80);
            CheckPointIconColor = Color.FromArgb(255, 0, 112, 192);
            DoNotUseIconColor = Color.FromArgb(255, 192, 0, 0);
        }

        /// <summary>
        /// A factory that marks the ground control and check points of the MVS application.
        /// </summary>
        public GroundControlWizardStyledShapeFactory(ShapeManagerContext context, Func<XnaDrawTransformation> drawTransformationProvider, IMvsApplication mvsApplication)
            : base(context, drawTransformationProvider)
        {
            this.mvsApplication = mvsApplication;
        }
    }
}
