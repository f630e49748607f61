/*
 * Enables clearing all GNSS modes when a GNSS processing license can be checked out and the
 * document has GNSS tracks or a non-empty processing selection. The dual-frequency feature is
 * tried first. The single-frequency block repeats the same checks, so it runs when dual is
 * unlicensed or dual found nothing.
 */
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.Windows.Components.DocumentContext;
using Alrinor.Sprout.Workspace;
using System.Linq;

namespace Alrinor.Sprout.Windows.Components.Gnss
{
    public abstract partial class Assembly
    {
        private static bool CanClearAllGNSSModes(object arg)
        {
            var documentContext = arg as DocumentContext.DocumentContext;

            // Kept nullable because every lookup below is null-conditional; a null count compares
            // false against 0, so a missing context or collection counts as empty.
            int? count = 0;

            if (LicenseMonitor.Instance.TryCheckOut(Product.Features.Processing_GNSS_Dual))
            {
                count = documentContext?.QueryCache.GNSSTracks?.Count();

                if (count > 0)
                    return true;

                count = (documentContext?.GNSSSettings?.Current?.ProcessingConfiguration)?.ProcessingSelection?.Count;

                if (count > 0)
                    return true;
            }

            // Also reached when dual is licensed but found no tracks and no selection, so the same
            // checks run a second time.
            if (LicenseMonitor.Instance.TryCheckOut(Product.Features.Processing_GNSS_Single))
            {
                count = documentContext?.QueryCache.GNSSTracks?.Count();

                if (count > 0)
                    return true;

                count = documentContext?.GNSSSettings?.Current?.ProcessingConfiguration?.ProcessingSelection?.Count;

                if (count > 0)
                    return true;
            }

            return false;
        }
    }
}
