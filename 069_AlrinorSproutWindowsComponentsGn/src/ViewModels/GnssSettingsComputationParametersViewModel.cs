/*
 * Exposes three boolean GNSS processing options as bindable properties over the GNSS settings held
 * by the base class, plus a flag saying when the fixed-results option may be set. Each setter
 * ignores an unchanged value, writes the new one into the settings, calls Store when
 * StoreEachUpdate is on, and only then raises the property-change notice. The two constructors
 * just forward to the base, the longer one passing the store-each-update choice and both settings
 * mediators.
 */
using Caliburn.Micro;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Windows.Components.Contracts;

namespace Alrinor.Sprout.Windows.Components.Gnss.ViewModels
{
    public sealed class GnssSettingsComputationParametersViewModel : GnssSettingsBase
    {
        public GnssSettingsComputationParametersViewModel(IDocumentContext documentContext) : base(documentContext)
        {
        }

        public GnssSettingsComputationParametersViewModel(IDocumentContext documentContext, bool storeEachUpdate,
            ActiveProjectSettingMediator<ProjectSettings> projectSettingMediator,
            ActiveProjectSettingMediator<GNSSSettings> gnssSettingsMediator)
            : base(documentContext, storeEachUpdate, projectSettingMediator, gnssSettingsMediator)
        {
        }

        /// <summary>
        /// True only when processing parameters are present and the position kind is neither Code
        /// nor SProcessing; a missing settings object or missing parameters both give false rather
        /// than throwing.
        /// </summary>
        public bool CanSetStoreFixedResultsAutomatically
        {
            get
            {
                IGNSSProcessingParameters parameters = GnssSettings?.ProcessingParameters;
                if (parameters == null)
                {
                    return false;
                }

                if (parameters.PositionKind == PositionKind.Code)
                {
                    return false;
                }

                if (parameters.PositionKind == PositionKind.SProcessing)
                {
                    return false;
                }

                return true;
            }
        }

        public bool ProcessNavigatedTracksAfterImport
        {
            get => GnssSettings.ProcessNavigatedTracksAfterImport;
            set
            {
                // Returning early on an equal value means no store and no change notice, so a
                // binding that writes back the same value causes no extra save.
                if (value == GnssSettings.ProcessNavigatedTracksAfterImport)
                {
                    return;
                }

                GnssSettings.ProcessNavigatedTracksAfterImport = value;
                if (StoreEachUpdate)
                {
                    Store();
                }

                NotifyOfPropertyChange(nameof(ProcessNavigatedTracksAfterImport));
            }
        }

        /// <summary>
        /// Bound under a different name from the setting it reads and writes,
        /// StoreFixedResultsImmediately.
        /// </summary>
        public bool StoreFixedResultsAutomatically
        {
            get => GnssSettings.StoreFixedResultsImmediately;
            set
            {
                if (value == GnssSettings.StoreFixedResultsImmediately)
                {
                    return;
                }

                GnssSettings.StoreFixedResultsImmediately = value;
                if (StoreEachUpdate)
                {
                    Store();
                }

                NotifyOfPropertyChange(nameof(StoreFixedResultsAutomatically));
            }
        }

        public bool SwitchToResultsAfterProcessing
        {
            get => GnssSettings.SwitchToResultsAfterProcessing;
            set
            {
                if (value == GnssSettings.SwitchToResultsAfterProcessing)
                {
                    return;
                }

                GnssSettings.SwitchToResultsAfterProcessing = value;

                if (StoreEachUpdate)
                {
                    Store();
                }

                NotifyOfPropertyChange(nameof(SwitchToResultsAfterProcessing));
            }
        }
    }
}
