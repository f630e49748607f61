/*
 * Extension methods that follow a setup application back to the setup, technical point and
 * position it came from. Each method builds on the one before, so SourcePosition goes through
 * SourceTechnicalPoint and then Source. A null at any link yields null, and only a null
 * application throws.
 */
namespace Alrinor.Sprout.Dom
{
    using System.Linq;

    public static class TPSSetupApplicationExtensions
    {
        /// <summary>
        /// Returns the source setup of this application
        /// </summary>
        public static ISetup Source(this Tps.Applications.ITPSSetupApplication application)
        {
            if (application == null)
                throw new System.ArgumentNullException("application");

            // A missing observations list counts as having no source and returns null instead of
            // throwing.
            if (application.SetupObservations == null)
                return null;

            // Null entries and observations without a source are skipped, so the first observation
            // with a source wins.
            var firstSetupObsWithOrigin = application.SetupObservations.FirstOrDefault(o => o != null && o.Source() != null);

            if (firstSetupObsWithOrigin == null)
                return null;

            return firstSetupObsWithOrigin.Source();
        }

        /// <summary>
        /// Returns the source technical point of this application
        /// </summary>
        public static ITechnicalPoint SourceTechnicalPoint(this Tps.Applications.ITPSSetupApplication application)
        {
            if (application == null)
                throw new System.ArgumentNullException("application");

            var source = application.Source();

            if (source == null)
                return null;

            return source.TechnicalPoint;
        }

        /// <summary>
        /// Returns the source Position of this application
        /// </summary>
        public static IPosition SourcePosition(this Tps.Applications.ITPSSetupApplication application)
        {
            if (application == null)
                throw new System.ArgumentNullException("application");

            var technicalPoint = application.SourceTechnicalPoint();

            if (technicalPoint == null)
                return null;

            return technicalPoint.Position;
        }
    }
}
