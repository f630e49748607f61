/*
 * Ribbon group view model that passes the Caliburn.Micro event aggregator to its base, sets a
 * localized caption and icon, then calls Bind.
 */
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.Windows.Components.Properties;
using Alrinor.Sprout.Windows.ViewModels;

namespace Alrinor.Sprout.Windows.Components.RibbonTabs
{
    public sealed class RibbonTabProcessingGroupTPSViewModel : RibbonGroupWithDocumentContextViewModel
    {

        public RibbonTabProcessingGroupTPSViewModel(Caliburn.Micro.IEventAggregator eventAggregator)
            : base(eventAggregator)
        {
            Text = Properties.Resources.RibbonTab_Processing_Group_TPS;
            ImageKey = @"/Alrinor.Sprout.Windows.Components;component/Images/16x16/ImageRibbonGroupProcessing16.png";

            Bind();
        }

        /// <summary>
        /// Each call attempts a license checkout for the base product feature and returns that
        /// attempt's result unchanged.
        /// </summary>
        public override bool IsLicenseAvailable()
        {
            return LicenseMonitor.Instance.TryCheckOut(Product.Features.Base);
        }
    }
}
