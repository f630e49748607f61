using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Operations
{
    public sealed partial class OperationLiveUpdate
    {
        /// <summary>
        /// True for an entity that a surface can be built on or constrained by: a point, or a feature that is not itself
        /// a surface or one of its contours.
        /// </summary>
        private static bool IsSurfaceContributor(Entity entity)
        {
            return entity is TechnicalPoint || (entity is FeatureEntity && !(entity is ISurface) && !(entity is IContour));
        }

        /// <summary>
        /// A surface counts as meshed once its shape is a mesh with faces.
        /// </summary>
        private static bool IsMeshed(Surface surface)
        {
            var mesh = surface.Shape as IMesh;
            return mesh != null && mesh.GetFaceCount() > 0;
        }

        /// <summary>
        /// A remeshable surface is remeshed when one of its references (a feature, or a point it was built on) is among the
        /// changed contributors.
        /// </summary>
        private static bool RequiresRemesh(Surface surface, EntitySet<Entity> contributors)
        {
            return surface.IsRemeshable() && surface.ContributingReferences().Any(contributors.Contains);
        }

        /// <summary>
        /// A surface gets its constraints applied again when one of its breaklines or boundaries, or one of their vertices,
        /// is among the changed contributors.
        /// </summary>
        private static bool RequiresConstraintUpdate(Surface surface, EntitySet<Entity> contributors)
        {
            return surface.ContributingConstrains().Any(contributors.Contains);
        }

        /// <summary>
        /// A changed point also changes the features built on it (a surface references those features, not their
        /// vertices), and an edited string line contributes to the road surfaces that use it.
        /// </summary>
        private void UpdateSurfaceContributors(EntitySet<Entity> contributors, EntitySet<Alignment> stringLines)
        {
            foreach (var point in contributors.OfType<TechnicalPoint>().ToList())
            {
                contributors.AddRange(this.QueryCache.TechnicalPointToFeature[point]);
            }
            contributors.AddRange(stringLines);
        }
    }
}
