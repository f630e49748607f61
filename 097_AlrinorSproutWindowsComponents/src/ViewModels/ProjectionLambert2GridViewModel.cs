/*
 * Exposes the Lambert2 parameters of a projection as read-only values for a grid row. The
 * constructor hands the projection to the base and then calls SetProjection. SetProjection runs
 * the base version first, then copies FalseE, FalseN, Phi0, Lambda0, Phi1 and Phi2 from the
 * projection's parameter object. A null projection sets all six to NaN. A parameter object that is
 * not ILambert2 raises an ArgumentException.
 */
namespace Alrinor.Sprout.Windows.Components.ViewModels
{
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
    using System;
    using Alrinor.Sprout.Dom.Features;

    public sealed class ProjectionLambert2GridViewModel : ProjectionFalseEastingNorthingGridViewModel
    {
        #region member fields

        private double lambda0;

        private double phi0;

        private double phi1;

        private double phi2;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectionLambert2GridViewModel"/> class.
        /// </summary>
        public ProjectionLambert2GridViewModel(DomainItemViewModelContext context, IProjection projection, EntityRepresentation entityRepresentation)
            : base(context, projection, entityRepresentation)
        {
            // Fills the parameter fields, which otherwise stay at zero after construction.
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

        public double Phi1
        {
            get { return phi1; }
        }

        public double Phi2
        {
            get { return phi2; }
        }

        #endregion

        protected override void SetProjection(Dom.CoordinateSystems.Projections.IProjection newProjection)
        {
            base.SetProjection(newProjection);

            if (this.Projection == null)
            {
                this.FalseE = double.NaN;
                this.FalseN = double.NaN;
                this.phi0 = double.NaN;
                this.lambda0 = double.NaN;
                this.phi1 = double.NaN;
                this.phi2 = double.NaN;
                return;
            }

            // The as-cast gives null for any other parameter type, which sends control to the
            // ArgumentException branch instead of failing with a cast exception; the fields then
            // keep their previous values.
            var lambert2 = this.Projection.ProjectionParam as ILambert2;
            if (lambert2 != null)
            {
                FalseE = lambert2.FalseE;
                FalseN = lambert2.FalseN;
                phi0 = lambert2.Phi0;
                lambda0 = lambert2.Lambda0;
                phi1 = lambert2.Phi1;
                phi2 = lambert2.Phi2;
            }
            else
            {
                throw new ArgumentException(Properties.Resources.DomainStrings.ViewModel_Projection_InvalidType, "Projection");
            }
        }
    }
}
