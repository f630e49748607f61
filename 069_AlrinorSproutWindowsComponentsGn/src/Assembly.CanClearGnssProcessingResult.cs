/*
 * Enables clearing a GNSS processing result when the parameters carry a document context and
 * either GNSS processing license is available. It then defers to
 * CanHandleGNSSProcessingResultParameters.
 */
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.Gnss
{
    public abstract partial class Assembly
    {
        private static bool CanClearGNSSProcessingResult(object arg)
        {
            var gnssProcessingResultParameters = arg as GNSSProcessingResultParameters;

            IDocumentContext documentContext = gnssProcessingResultParameters?.DocumentContext;

            if (documentContext == null)
                return false;

            // The && short-circuits, so the single license is only tried when checking out dual
            // fails; both failing disables the command.
            if (!LicenseMonitor.Instance.TryCheckOut(Product.Features.Processing_GNSS_Dual) && !LicenseMonitor.Instance.TryCheckOut(Product.Features.Processing_GNSS_Single))
                return false;

            return CanHandleGNSSProcessingResultParameters(gnssProcessingResultParameters, false, false);
        }
    }
}
