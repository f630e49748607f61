using Alrinor.Sprout.Dom.Tps.Applications;
using System;

namespace Alrinor.Sprout.Dom
{
    /// <summary>
    /// Every member reads through InstrumentSetup; only Technicalpoint tolerates it being
    /// unassigned and returns null instead of throwing.
    /// </summary>
    public static class TPSTraverseSetupExtensions
    {
        /// <summary>
        /// Gets the abstract point from the underlying base setup of the traverse setup object.
        /// </summary>
        public static IAbstractPoint AbstractPoint(this ITPSTraverseSetup traverseSetup)
        {
            if (traverseSetup == null)
            {
                throw new ArgumentNullException(nameof(traverseSetup));
            }

            if (traverseSetup.InstrumentSetup == null)
            {
                // The parameter name is passed as the message here, so the exception carries no
                // separate parameter name.
                throw new ArgumentException(nameof(traverseSetup));
            }

            return traverseSetup.InstrumentSetup.AbstractPoint();
        }

        /// <summary>
        /// Gets the point ID from the underlying base setup of the traverse setup object.
        /// </summary>
        public static string PointId(this ITPSTraverseSetup traverseSetup)
        {
            if (traverseSetup == null)
            {
                throw new ArgumentNullException(nameof(traverseSetup));
            }

            if (traverseSetup.InstrumentSetup == null)
            {
                throw new ArgumentException(nameof(traverseSetup));
            }

            // A null traverse setup or an unassigned InstrumentSetup throws rather than yielding a
            // null ID.
            return traverseSetup.InstrumentSetup.PointId();
        }

        /// <summary>
        /// Resets the scale of the underlying instrument setup.
        /// </summary>
        public static void ResetScale(this ITPSTraverseSetup traverseSetup)
        {
            if (traverseSetup == null)
            {
                throw new ArgumentNullException(nameof(traverseSetup));
            }

            if (traverseSetup.InstrumentSetup == null)
            {
                throw new ArgumentException("InstrumentSetup is not assigned!", nameof(traverseSetup));
            }

            // Scale is reset on the shared instrument setup, so every other holder of that setup
            // sees the change.
            traverseSetup.InstrumentSetup.ResetScale();
        }

        /// <summary>
        /// Gets the technical points from the underlying base setup.
        /// </summary>
        public static ITechnicalPoint Technicalpoint(this ITPSTraverseSetup traverseSetup)
        {
            if (traverseSetup == null)
            {
                throw new ArgumentNullException(nameof(traverseSetup));
            }

            // Unlike the other members, a missing instrument setup is treated as "no technical
            // point" rather than an error.
            if (traverseSetup.InstrumentSetup == null)
            {
                return null;
            }

            return traverseSetup.InstrumentSetup.TechnicalPoint;
        }
    }
}
