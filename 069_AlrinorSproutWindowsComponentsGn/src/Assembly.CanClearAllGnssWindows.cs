/*
 * Enables clearing all GNSS windows when a processing license is available and the document has
 * GNSS tracks, processing exclusions or satellite exclusions. The dual-frequency license is tried
 * first and the single-frequency one second, with identical checks. Unlike the modes check,
 * missing current GNSS settings returns false at once.
 */
using System.Linq;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.Windows.Components.DocumentContext;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.Gnss
{
    public abstract partial class Assembly
    {
        private static bool CanClearAllGNSSWindows(object arg)
        {
            DocumentContext.DocumentContext documentContext = arg as DocumentContext.DocumentContext;

            int? count = 0;

            if (LicenseMonitor.Instance.TryCheckOut(Product.Features.Processing_GNSS_Dual))
            {
                count = documentContext?.QueryCache?.GNSSTracks?.Count();

                if (count > 0)
                    return true;

                // This return ends the whole method, so under a dual license the single-license
                // branch is never tried when there are no current settings.
                if (documentContext?.GNSSSettings?.Current == null)
                    return false;

                var processingConfig = documentContext?.GNSSSettings?.Current?.ProcessingConfiguration;

                // The exclusion lists are consulted only after tracks are found empty; a null list
                // gives a null count, which is not above 0.
                count = (processingConfig?.Exclusion)?.Count;

                if (count > 0)
                    return true;

                count = (processingConfig?.SatelliteExclusion)?.Count;

                if (count > 0)
                    return true;
            }

            // Reached when dual is unlicensed or licensed with nothing to clear; without a single
            // license nothing else is checked.
            if (!LicenseMonitor.Instance.TryCheckOut(Product.Features.Processing_GNSS_Single))
                return false;

            count = documentContext?.QueryCache?.GNSSTracks?.Count();

            if (count > 0)
                return true;

            // Settings are checked again because this path can be reached without passing through
            // the dual branch.
            if (documentContext?.GNSSSettings?.Current == null)
                return false;

            var singleProcessingConfig = documentContext?.GNSSSettings?.Current?.ProcessingConfiguration;

            count = singleProcessingConfig?.Exclusion?.Count;

            if (count > 0)
                return true;

            count = singleProcessingConfig?.SatelliteExclusion?.Count;

            if (count > 0)
                return true;

            return false;
        }
    }
}
