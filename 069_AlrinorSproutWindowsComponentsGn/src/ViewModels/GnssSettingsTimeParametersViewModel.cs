/*
 * Presents the GNSS time display settings, the precision used for time formatting and the time
 * system kind, both read from and written to the GNSS settings held by the base class. The
 * precision is chosen from a list of three formats whose precision values 0, 1 and 2 pair with
 * seconds, milliseconds and microseconds, and the stored value is mapped back to its entry by
 * matching precision. Setters skip unchanged values, store at once when StoreEachUpdate is on,
 * then raise the change notice.
 */
using Caliburn.Micro;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.ComponentModel.ViewModels;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Sprout.Windows.Components.Gnss.ViewModels
{
    public sealed class GnssSettingsTimeParametersViewModel : GnssSettingsBase
    {
        List<TimeFormatViewModel> _timeFormats = new List<TimeFormatViewModel>()
        {
            new TimeFormatViewModel(ComponentResources.String_Seconds, 0),
            new TimeFormatViewModel(ComponentResources.String_Milliseconds, 1),
            new TimeFormatViewModel(ComponentResources.String_Microseconds, 2)
        };

        public GnssSettingsTimeParametersViewModel(IDocumentContext documentContext) : base(documentContext)
        {
        }

        public GnssSettingsTimeParametersViewModel(IDocumentContext documentContext, bool storeEachUpdate,
            ActiveProjectSettingMediator<ProjectSettings> projectSettingMediator,
            ActiveProjectSettingMediator<GNSSSettings> gnssSettingsMediator)
            : base(documentContext, storeEachUpdate, projectSettingMediator, gnssSettingsMediator)
        {
        }

        public TimeFormatViewModel SelectedTimeFormat
        {
            // A stored precision that matches no entry, say 5, falls back to the first entry,
            // seconds, so the selection is not left empty.
            get => TimeFormats.FirstOrDefault(t => t.Precision == GnssSettings.TimeFormatPrecision) ?? TimeFormats[0];
            set
            {
                if (GnssSettings.TimeFormatPrecision == value.Precision)
                {
                    return;
                }

                GnssSettings.TimeFormatPrecision = value.Precision;
                if (StoreEachUpdate)
                {
                    Store();
                }

                NotifyOfPropertyChange(nameof(SelectedTimeFormat));
            }
        }

        public TimeSystemKind SelectedTimeSystemKind
        {
            // A missing settings object reads as Gps, and the setter then does nothing.
            get => GnssSettings?.TimeSystemKind ?? TimeSystemKind.Gps;
            set
            {
                if (GnssSettings == null || GnssSettings.TimeSystemKind == value)
                {
                    return;
                }

                GnssSettings.TimeSystemKind = value;
                if (StoreEachUpdate)
                {
                    Store();
                }

                NotifyOfPropertyChange(nameof(SelectedTimeSystemKind));
            }
        }

        public List<TimeFormatViewModel> TimeFormats
        {
            get => _timeFormats;
            set => _timeFormats = value;
        }

        /// <summary>
        /// Built from the TimeSystemKind enum with Gps passed in, and with a predicate that is
        /// false only for Undefined and Gpst.
        /// </summary>
        public EnumViewModel TimeSystemKindEnumViewModel { get; } =
            new EnumViewModel(typeof(TimeSystemKind), TimeSystemKind.Gps,
                x => (TimeSystemKind) x != TimeSystemKind.Undefined && (TimeSystemKind) x != TimeSystemKind.Gpst);

        /// ***************************************************************************
        ///     nested types
        /// ***************************************************************************
        public sealed class TimeFormatViewModel
        {
            /// <summary>
            /// Pairs a display name with the precision value written to TimeFormatPrecision; both
            /// are fixed at construction.
            /// </summary>
            readonly string _displayName;
            readonly int _precision;

            public TimeFormatViewModel(string displayName, int precision)
            {
                _displayName = displayName;
                _precision = precision;
            }

            public string DisplayName => _displayName;
            public int Precision => _precision;
        }
    }
}
