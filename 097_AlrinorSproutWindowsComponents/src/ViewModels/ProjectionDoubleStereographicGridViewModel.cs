/*
 * Exposes the double stereographic parameters of a projection as read-only values for a grid row.
 * The constructor hands the projection to the base and then calls SetProjection. SetProjection
 * runs the base version first, then copies FalseE, FalseN, Phi0, Lambda0 and scale from the
 * projection's parameter object. A null projection turns every value into NaN. A parameter object
 * that is not IDoubleStereographic raises an ArgumentException.
 */
namespace Alrinor.Sprout.Windows.Components.ViewModels
{
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
    using System;
    using Alrinor.Sprout.Dom.Features;

    public sealed class ProjectionDoubleStereographicGridViewModel : ProjectionFalseEastingNorthingGridViewModel
    {
        #region member fields

        private double lambda0;

        private double phi0;

        private double scaleFactor;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectionDoubleStereographicGridViewModel"/> class.
        /// </summary>
        public ProjectionDoubleStereographicGridViewModel(DomainItemViewModelContext context, IProjection projection, EntityRepresentation entityRepresentation)
            : base(context, projection, entityRepresentation)
        {
            // Until this runs, the parameter fields hold zero, not NaN.
            SetProjection(projection);
        }

        #region properties

        public double Phi0
        {
            get { return phi0; }
        }

        public double Lambda0
        {
            get { return lambda0; }
        }

        public double ScaleFactor
        {
            get { return scaleFactor; }
        }

        #endregion

        protected override void SetProjection(IProjection newProjection)
        {
            base.SetProjection(newProjection);
            
            // Tests the property the base call filled, not the argument, so the base decides what
            // counts as no projection; NaN marks each value as absent.
            if (this.Projection == null)
            {
                this.FalseE = double.NaN;
                this.FalseN = double.NaN;
                this.phi0 = double.NaN;
                this.lambda0 = double.NaN;
                this.scaleFactor = double.NaN;
                return;
            }

            var ds = this.Projection.ProjectionParam as IDoubleStereographic;
            if (ds != null)
            {
                FalseE = ds.FalseE;
                FalseN = ds.FalseN;
                phi0 = ds.Phi0;
                lambda0 = ds.Lambda0;
                scaleFactor = ds.Scale;
            }
            else
            {
                throw new ArgumentException(Properties.Resources.DomainStrings.ViewModel_Projection_InvalidType, "Projection");
            }
        }
    }
}
