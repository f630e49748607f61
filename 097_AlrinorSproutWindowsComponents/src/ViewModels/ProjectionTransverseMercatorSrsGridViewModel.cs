using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using System;
using Alrinor.Sprout.Dom.Features;

namespace Alrinor.Sprout.Windows.Components.ViewModels
{
    /// <summary>
    /// This grid view model is for transverse Mercator projections based on the SRS.
    /// </summary>
    public sealed class ProjectionTransverseMercatorSrsGridViewModel : ProjectionFalseEastingNorthingGridViewModel
    {
        /// <summary>
        /// shiftRotateScale is set only when a projection is present, so it stays null until one is
        /// given.
        /// </summary>
        private double lambda0;
        private double phi0;
        private double scaleFactor;
        private IHelmert2D shiftRotateScale;
        private double zoneWidth;


        /// <summary>
        /// Creates a new data grid view model for <see cref="ITransverseMercatorSRS"/> projections.
        /// </summary>
        /// <param name="context">The domain item view model context.</param>
        /// <param name="projection">The transverse Mercator projection.</param>
        public ProjectionTransverseMercatorSrsGridViewModel(DomainItemViewModelContext context, IProjection projection)
            : base(context, projection)
        {
            // Construction fails with ArgumentException unless the projection parameters are
            // ITransverseMercatorSRS.
            SetProjection(projection);
        }

        /// <summary>
        /// Creates a new data grid view model for <see cref="ITransverseMercatorSRS"/> projections.
        /// </summary>
        /// <param name="context">The domain item view model context.</param>
        /// <param name="entityRepresentation">The entity representation.</param>
        /// <param name="projection">The transverse Mercator projection.</param>
        public ProjectionTransverseMercatorSrsGridViewModel(DomainItemViewModelContext context, IProjection projection, EntityRepresentation entityRepresentation) 
            : base(context, projection, entityRepresentation)
        {
            SetProjection(projection);
        }


        /// <summary>
        /// The longitude of origin of the trasnverse Mercator projection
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
        /// The scale factor of the transverse.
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
        /// Returns the shift, rotation, and scale.
        /// </summary>
        public IHelmert2D ShiftRotateScale
        {
            get { return shiftRotateScale; }
        }

        /// <summary>
        /// The 2D scale of the helmert transformation.
        /// </summary>
        public double Helmert2DScale
        {
            // Like ShiftEasting and ShiftNorthing, this dereferences ShiftRotateScale and throws
            // NullReferenceException when no projection has ever been set.
            get { return ShiftRotateScale.Scale; }
        }

        /// <summary>
        /// The easting value of the 2D shift.
        /// </summary>
        public double ShiftEasting
        {
            // Easting is read from Shift.Y and northing from Shift.X, so the shift follows a
            // convention where X is north; swapping them would mix the two shown values.
            get { return ShiftRotateScale.Shift.Y; }
        }

        /// <summary>
        /// The Northing value of the 2D shift.
        /// </summary>
        public double ShiftNorthing
        {
            get { return ShiftRotateScale.Shift.X; }
        }


        /// <summary>
        /// Sets the given projection to this view model.
        /// </summary>
        /// <param name="newProjection">The transverse Mercator projection.</param>
        protected override void SetProjection(IProjection newProjection)
        {
            base.SetProjection(newProjection);

            if (Projection != null)
            {
                // Projection is read after the base call, so the base must store newProjection
                // before this check.
                var tmSrs = Projection.ProjectionParam as ITransverseMercatorSRS;
                if (tmSrs == null)
                {
                    throw new ArgumentException("The projection parameters are of an unexpected type.", nameof(newProjection));
                }

                FalseE = tmSrs.FalseE;
                FalseN = tmSrs.FalseN;
                lambda0 = tmSrs.Lambda0;
                phi0 = tmSrs.Phi0;
                zoneWidth = tmSrs.ZoneWidth;
                scaleFactor = tmSrs.Scale;
                // The cast throws InvalidCastException when the shift object is not an IHelmert2D.
                shiftRotateScale = (IHelmert2D)tmSrs.ShiftRotateScale;
            }
            else
            {
                // Clearing leaves shiftRotateScale unchanged, so after clearing a projection the
                // Helmert values still show the last one.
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
