using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Utility;
using System;
using Alrinor.Sprout.Dom.Features;

namespace Alrinor.Sprout.Windows.Components.ViewModels
{
    /// <summary>
    /// A grid view model for Universal Transverse Mercator Projections (UTM).
    /// </summary>
    public sealed class ProjectionUtmGridViewModel : ProjectionBaseGridViewModel
    {
        /// <summary>
        /// The hemisphere label is built only on first read, so an unread grid does no lookup.
        /// </summary>
        private FastLazy<string> hemisphereKind;
        private int zoneNumber;


        /// <summary>
        /// Creates a new grid view model for a UTM projection.
        /// </summary>
        /// <param name="context">The domain item view model context.</param>
        /// <param name="projection">The UTM projection.</param>
        public ProjectionUtmGridViewModel(DomainItemViewModelContext context, IProjection projection)
            : base(context, projection)
        {
            // Construction fails with ArgumentException unless the projection parameters are IUtm.
            SetProjection(projection);
        }

        /// <summary>
        /// Creates a new grid view model for a UTM projection.
        /// </summary>
        /// <param name="context">The domain item view model context.</param>
        /// <param name="entityRepresentation">The entity representation.</param>
        /// <param name="projection">The UTM projection.</param>
        public ProjectionUtmGridViewModel(DomainItemViewModelContext context, IProjection projection, EntityRepresentation entityRepresentation) 
            : base(context, projection, entityRepresentation)
        {
            SetProjection(projection);
        }


        /// <summary>
        /// The longitude of origin of the trasnverse Mercator projection
        /// </summary>
        public double Lambda0
        {
            // UTM zones are 6 degrees wide and zone 1 is centred on -177 degrees, for example zone
            // 32 gives 31 * 6 - 177 = 9 degrees. With no projection, zone 1 gives -177 and not an
            // empty value.
            get { return ((zoneNumber - 1) * 6d - 177d).ToLongitude(AngularUnit.DecimalDegrees); }
        }

        /// <summary>
        /// The zone number of the UTM projection.
        /// </summary>
        public double ZoneNumber
        {
            get { return zoneNumber; }
        }

        /// <summary>
        /// The hemisphere kind of the UTM projection.
        /// </summary>
        public string HemisphereKind
        {
            get { return hemisphereKind.Value; }
        }


        /// <summary>
        /// Sets the UTM projection.
        /// </summary>
        /// <param name="newProjection">The UTM projection.</param>
        protected override void SetProjection(IProjection newProjection)
        {
            base.SetProjection(newProjection);

            if (Projection != null)
            {
                var utm = Projection.ProjectionParam as IUtm;
                if (utm == null)
                {
                    throw new ArgumentException("The projection parameters are of an unexpected type.", nameof(newProjection));
                }

                zoneNumber = utm.ZoneNumber;
                hemisphereKind = EnumTranslationProvider.GetLazyTranslation(utm.Hemisphere);
            }
            else
            {
                // Zone 1 is a placeholder so that Lambda0 stays a valid longitude when no
                // projection is set.
                zoneNumber = 1;
                // FastLazy.Empty is used so HemisphereKind can still be read and never meets a
                // null lazy.
                hemisphereKind = FastLazy.Empty;
            }
        }
    }
}
