using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using System;
using Alrinor.Sprout.Dom.Features;

namespace Alrinor.Sprout.Windows.Components.ViewModels
{
    /// <summary>
    /// A grid view model for transverse Mercator projections.
    /// </summary>
    public sealed class ProjectionTransverseMercatorGridViewModel : ProjectionFalseEastingNorthingGridViewModel
    {
        /// <summary>
        /// The fields only change through SetProjection, so the grid shows them as read-only
        /// values.
        /// </summary>
        private double lambda0;
        private double phi0;
        private double scaleFactor;
        private double zoneWidth;


        /// <summary>
        /// Creates a new data grid view model for <see cref="ITransverseMercator"/> projections.
        /// </summary>
        /// <param name="context">The domain item view model context.</param>
        /// <param name="projection">The transverse Mercator projection.</param>
        public ProjectionTransverseMercatorGridViewModel(DomainItemViewModelContext context, IProjection projection)
            : base(context, projection)
        {
            // The base constructor also receives the projection, and this call reads this type's
            // parameters from it, so a projection of another kind fails construction with
            // ArgumentException.
            SetProjection(projection);
        }

        /// <summary>
        /// Creates a new data grid view model for <see cref="ITransverseMercator"/> projections.
        /// </summary>
        /// <param name="context">The domain item view model context.</param>
        /// <param name="entityRepresentation">The entity representation.</param>
        /// <param name="projection">The transverse Mercator projection.</param>
        public ProjectionTransverseMercatorGridViewModel(DomainItemViewModelContext context, IProjection projection, EntityRepresentation entityRepresentation) 
            : base(context, projection, entityRepresentation)
        {
            SetProjection(projection);
        }


        /// <summary>
        ///  The longitude of origin of the trasnverse Mercator projection
        /// </summary>
        public double Lambda0
        {
            get { return lambda0; }
        }

        /// <summary>
        /// The latitude of origin of the transverse Mercator projection.
        /// </summary>
        public double Phi0
        {
            get { return phi0; }
        }

        /// <summary>
        /// The scale factor of the transverse Mercator projection.
        /// </summary>
        public double ScaleFactor
        {
            get { return scaleFactor; }
        }

        /// <summary>
        /// The zone width of the transverse Mercator projection.
        /// </summary>
        public double ZoneWidth
        {
            get { return zoneWidth; }
        }


        /// <summary>
        /// Sets the given projection to this view model.
        /// </summary>
        /// <param name="newProjection">The transverse Mercator projection.</param>
        protected override void SetProjection(IProjection newProjection)
        {
            base.SetProjection(newProjection);

            // Projection is read after the base call rather than newProjection, so this class
            // depends on the base having stored the new value first.
            if (Projection != null)
            {
                var tm = Projection.ProjectionParam as ITransverseMercator;
                if (tm == null)
                {
                    // A wrong parameter type is rejected instead of showing partial values,
                    // because every field below needs the transverse Mercator members.
                    throw new ArgumentException("The projection parameters are of an unexpected type.", nameof(newProjection));
                }

                FalseE = tm.FalseE;
                FalseN = tm.FalseN;
                lambda0 = tm.Lambda0;
                phi0 = tm.Phi0;
                zoneWidth = tm.ZoneWidth;
                scaleFactor = tm.Scale;
            }
            else
            {
                // NaN marks "no projection" so the grid shows empty values and not zeros, which
                // would be valid coordinates.
                FalseE = double.NaN;
                FalseN = double.NaN;
                lambda0 = double.NaN;
                phi0 = double.NaN;
                zoneWidth = double.NaN;
                scaleFactor = double.NaN;
            }
        }
    }
}
