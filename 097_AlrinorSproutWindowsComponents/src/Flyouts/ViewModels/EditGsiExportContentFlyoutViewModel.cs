/*
 * Backs a flyout where the user chooses which GSI content items are exported, editing a
 * GsiExportOptions object that is passed in and then changed in place. Each time the flyout is
 * activated, InitializeContent rebuilds four check lists from the options, using built-in defaults
 * where a list has no saved entries. OnOk writes the edited lists back for the current format kind
 * only, with the template and point identifier entries placed in front. OnCancel reloads the lists
 * from the options so that unsaved edits are discarded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.ViewModels;

namespace Alrinor.Sprout.Windows.Components.Flyouts.ViewModels
{
    // Permits the user to select the GSI content to be exported.
    public sealed class EditGsiExportContentFlyoutViewModel : Screen, IFlyoutViewModel
    {
        #region Fields

        /// <summary>
        /// Shared options object: it is read on activation and cancel, and written only by OnOk.
        /// </summary>
        private readonly GsiExportOptions gsiExportOptions;

        /// <summary>
        /// Chooses which lists OnOk saves; starts as Points.
        /// </summary>
        private GsiFormatKind gsiFormatKind;

        /// <summary>
        /// The four editable lists are created on first initialization and the same instances are
        /// refilled after that, so bindings made to them stay valid.
        /// </summary>
        private BindableCollection<CheckStateItem<GsiContentKind>> technicalPointContent;

        private BindableCollection<CheckStateItem<GsiContentKind>> tpsInstrumentSetupContent;

        private BindableCollection<CheckStateItem<GsiContentKind>> tpsMeasurementContent;

        private BindableCollection<CheckStateItem<GsiContentKind>> tpsSetupObservationContent;

        /// <summary>
        /// Entries that come first in every list that OnOk saves; IsReadOnly removes them again
        /// when the lists are loaded.
        /// </summary>
        private readonly IReadOnlyList<CheckStateItem<GsiContentKind>> defaultGsiContent;

        #endregion

        #region Ctor

        /// <summary>
        /// A null options object is rejected by throwing, so later calls can use it without null
        /// checks.
        /// </summary>
        public EditGsiExportContentFlyoutViewModel(GsiExportOptions gsiExportOptions)
        {
            this.gsiExportOptions = gsiExportOptions
                                    ?? throw new ArgumentNotOfExceptedTypeException(nameof(gsiExportOptions));

            this.gsiFormatKind = GsiFormatKind.Points;

            // Both fixed entries are checked, so every saved list asks for the GSI template and
            // point identifier.
            var list = new List<CheckStateItem<GsiContentKind>>
            {
                new CheckStateItem<GsiContentKind>(GsiContentKind.GsiTemplate) {IsChecked = true},
                new CheckStateItem<GsiContentKind>(GsiContentKind.PointIdentifier) {IsChecked = true}
            };

            this.defaultGsiContent = list;
        }

        #endregion

        #region Properties

        public IReadOnlyList<CheckStateItem<GsiContentKind>> DefaultGsiContent => this.defaultGsiContent;

        public GsiFormatKind FormatKind
        {
            get => this.gsiFormatKind;
            set
            {
                if (this.gsiFormatKind == value)
                    return;

                this.gsiFormatKind = value;

                // The three Is...GsiFormatKind properties are derived from this value and raise no
                // events of their own, so the view is told here that they changed as well.
                this.NotifyOfPropertyChange(nameof(this.FormatKind));
                this.NotifyOfPropertyChange(nameof(this.IsLevelMeasurementsGsiFormatKind));
                this.NotifyOfPropertyChange(nameof(this.IsMeasurementsGsiFormatKind));
                this.NotifyOfPropertyChange(nameof(this.IsPointsGsiFormatKind));
            }
        }

        public bool IsLevelMeasurementsGsiFormatKind => this.FormatKind == GsiFormatKind.LevelMeasurements;

        public bool IsMeasurementsGsiFormatKind => this.FormatKind == GsiFormatKind.Measurements;

        public bool IsPointsGsiFormatKind => this.FormatKind == GsiFormatKind.Points;

        public BindableCollection<CheckStateItem<GsiContentKind>> TechnicalPointContent
        {
            get => this.technicalPointContent;
            set
            {
                // Notifies even when the same collection is assigned again; InitializeContent
                // writes the field directly and skips this setter.
                this.technicalPointContent = value;
                this.NotifyOfPropertyChange(nameof(this.TechnicalPointContent));
            }
        }

        public BindableCollection<CheckStateItem<GsiContentKind>> TPSInstrumentSetupContent
        {
            get => this.tpsInstrumentSetupContent;
            set
            {
                this.tpsInstrumentSetupContent = value;
                this.NotifyOfPropertyChange(nameof(this.TPSInstrumentSetupContent));
            }
        }

        public BindableCollection<CheckStateItem<GsiContentKind>> TPSMeasurementContent
        {
            get => this.tpsMeasurementContent;
            set
            {
                this.tpsMeasurementContent = value;
                this.NotifyOfPropertyChange(nameof(this.TPSMeasurementContent));
            }
        }

        public BindableCollection<CheckStateItem<GsiContentKind>> TPSSetupObservationContent
        {
            get => this.tpsSetupObservationContent;
            set
            {
                this.tpsSetupObservationContent = value;
                this.NotifyOfPropertyChange(nameof(this.TPSSetupObservationContent));
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Discards edits by refilling the lists from the options, which only OnOk changes.
        /// </summary>
        public void OnCancel()
        {
            this.InitializeContent();
        }

        /// <summary>
        /// Measurements saves three lists, Points saves one, and LevelMeasurements saves nothing.
        /// Each saved list is newly built with the default entries first, so for Points a technical
        /// list of PointNumber checked and Height unchecked becomes GsiTemplate, PointIdentifier,
        /// PointNumber, Height.
        /// </summary>
        public void OnOk()
        {
            if (this.gsiFormatKind == GsiFormatKind.Points)
            {
                this.gsiExportOptions.TechnicalPointContent =
                    this.GetGsiExportContent(this.DefaultGsiContent, this.TechnicalPointContent);

                return;
            }

            if (this.gsiFormatKind == GsiFormatKind.Measurements)
            {
                this.gsiExportOptions.TPSInstrumentSetupContent =
                    this.GetGsiExportContent(this.DefaultGsiContent, this.TPSInstrumentSetupContent);

                this.gsiExportOptions.TPSSetupObservationContent =
                    this.GetGsiExportContent(this.DefaultGsiContent, this.TPSSetupObservationContent);

                this.gsiExportOptions.TPSMeasurementContent =
                    this.GetGsiExportContent(this.DefaultGsiContent, this.TPSMeasurementContent);
            }
        }

        protected override void OnActivate()
        {
            base.OnActivate();

            // The lists are loaded before Refresh, because InitializeContent assigns fields
            // through ref without notifying; Refresh then makes the view read every property
            // again.
            this.InitializeContent();
            this.Refresh();
        }

        /// <summary>
        /// Technical point defaults: 16 entries, with only the point number, the two
        /// easting/northing values and the height checked.
        /// </summary>
        private static IEnumerable<CheckStateItem<GsiContentKind>> GetDefaultTechnicalPointGsiContent()
        {
            return new List<CheckStateItem<GsiContentKind>>
            {
                new CheckStateItem<GsiContentKind>(GsiContentKind.PointNumber) {IsChecked = true},
                new CheckStateItem<GsiContentKind>(GsiContentKind.EastingNorthingEasting) {IsChecked = true},
                new CheckStateItem<GsiContentKind>(GsiContentKind.EastingNorthingNorthing) {IsChecked = true},
                new CheckStateItem<GsiContentKind>(GsiContentKind.Height) {IsChecked = true},
                new CheckStateItem<GsiContentKind>(GsiContentKind.AntennaHeight) {IsChecked = false},
                new CheckStateItem<GsiContentKind>(GsiContentKind.ReflectorHeight) {IsChecked = false},
                new CheckStateItem<GsiContentKind>(GsiContentKind.TemperatureValue) {IsChecked = false},
                new CheckStateItem<GsiContentKind>(GsiContentKind.PpmCorrectionValue) {IsChecked = false},
                new CheckStateItem<GsiContentKind>(GsiContentKind.AirPressureValue) {IsChecked = false},
                new CheckStateItem<GsiContentKind>(GsiContentKind.RelativeHumidityValue) {IsChecked = false},
                new CheckStateItem<GsiContentKind>(GsiContentKind.InstrumentTiltCorrection) {IsChecked = false},
                new CheckStateItem<GsiContentKind>(GsiContentKind.PpmCorrectionFlag) {IsChecked = false},
                new CheckStateItem<GsiContentKind>(GsiContentKind.HorizontalCorrectionLeft) {IsChecked = false},
                new CheckStateItem<GsiContentKind>(GsiContentKind.HorizontalCorrectionRight) {IsChecked = false},
                new CheckStateItem<GsiContentKind>(GsiContentKind.HorizontalCorrectionTop) {IsChecked = false},
                new CheckStateItem<GsiContentKind>(GsiContentKind.HorizontalCorrectionBottom) {IsChecked = false}
            };
        }

        /// <summary>
        /// Instrument setup defaults: 8 entries, with the first five checked and the setup
        /// temperature, ppm and air pressure values unchecked.
        /// </summary>
        private static IEnumerable<CheckStateItem<GsiContentKind>> GetDefaultTPSInstrumentSetupGsiContent()
        {
            return new List<CheckStateItem<GsiContentKind>>
            {
                new CheckStateItem<GsiContentKind>(GsiContentKind.AtmosphericCorrectionUsed) {IsChecked = true},
                new CheckStateItem<GsiContentKind>(GsiContentKind.PointNumber) {IsChecked = true},
                new CheckStateItem<GsiContentKind>(GsiContentKind.EastingNorthingEasting) {IsChecked = true},
                new CheckStateItem<GsiContentKind>(GsiContentKind.EastingNorthingNorthing) {IsChecked = true},
                new CheckStateItem<GsiContentKind>(GsiContentKind.InstrumentSetupHeight) {IsChecked = true},
                new CheckStateItem<GsiContentKind>(GsiContentKind.InstrumentSetupTemperatureValue)
                {
                    IsChecked = false
                },
                new CheckStateItem<GsiContentKind>(GsiContentKind.InstrumentSetupPpmCorrectionValue)
                {
                    IsChecked = false
                },
                new CheckStateItem<GsiContentKind>(GsiContentKind.InstrumentSetupAirPressureValue) {IsChecked = false}
            };
        }

        /// <summary>
        /// Measurement defaults: 9 shot entries followed by all 16 technical point defaults, so 25
        /// entries. A new list is built on each call, so no item instances are shared with the
        /// technical list.
        /// </summary>
        private static IEnumerable<CheckStateItem<GsiContentKind>> GetDefaultTPSMeasurementGsiContent()
        {
            var list = new List<CheckStateItem<GsiContentKind>>
            {
                new CheckStateItem<GsiContentKind>(GsiContentKind.DirectionHorizontalCircle) {IsChecked = true},
                new CheckStateItem<GsiContentKind>(GsiContentKind.VerticalCircleReading) {IsChecked = true},
                new CheckStateItem<GsiContentKind>(GsiContentKind.SlopeDistanceSlopeCorrected) {IsChecked = true},
                new CheckStateItem<GsiContentKind>(GsiContentKind.SlopeDistanceMinimumShotRange) {IsChecked = true},
                new CheckStateItem<GsiContentKind>(GsiContentKind.SlopeDistanceMinMax2DMinusSDTolerance)
                {
                    IsChecked = true
                },
                new CheckStateItem<GsiContentKind>(GsiContentKind.ShotMeasurementDate) {IsChecked = true},
                new CheckStateItem<GsiContentKind>(GsiContentKind.InstrumentSerialNumber) {IsChecked = false},
                new CheckStateItem<GsiContentKind>(GsiContentKind.InstrumentName) {IsChecked = true},
                new CheckStateItem<GsiContentKind>(GsiContentKind.HorizontalCircleReading) {IsChecked = false}
            };

            list.AddRange(GetDefaultTechnicalPointGsiContent());
            return list;
        }

        /// <summary>
        /// Setup observation defaults: the same 9 shot entries as the measurement list plus point
        /// number, easting and northing, 12 entries in all, with those last three unchecked.
        /// </summary>
        private static IEnumerable<CheckStateItem<GsiContentKind>> GetDefaultTPSSetupObservationGsiContent()
        {
            return new List<CheckStateItem<GsiContentKind>>
            {
                new CheckStateItem<GsiContentKind>(GsiContentKind.DirectionHorizontalCircle) {IsChecked = true},
                new CheckStateItem<GsiContentKind>(GsiContentKind.VerticalCircleReading) {IsChecked = true},
                new CheckStateItem<GsiContentKind>(GsiContentKind.SlopeDistanceSlopeCorrected) {IsChecked = true},
                new CheckStateItem<GsiContentKind>(GsiContentKind.SlopeDistanceMinimumShotRange) {IsChecked = true},
                new CheckStateItem<GsiContentKind>(GsiContentKind.SlopeDistanceMinMax2DMinusSDTolerance)
                {
                    IsChecked = true
                },
                new CheckStateItem<GsiContentKind>(GsiContentKind.ShotMeasurementDate) {IsChecked = true},
                new CheckStateItem<GsiContentKind>(GsiContentKind.InstrumentSerialNumber) {IsChecked = false},
                new CheckStateItem<GsiContentKind>(GsiContentKind.InstrumentName) {IsChecked = true},
                new CheckStateItem<GsiContentKind>(GsiContentKind.HorizontalCircleReading) {IsChecked = false},
                new CheckStateItem<GsiContentKind>(GsiContentKind.PointNumber) {IsChecked = false},
                new CheckStateItem<GsiContentKind>(GsiContentKind.EastingNorthingEasting) {IsChecked = false},
                new CheckStateItem<GsiContentKind>(GsiContentKind.EastingNorthingNorthing) {IsChecked = false}
            };
        }

        /// <summary>
        /// Fills one editable list from saved settings, or from the default factory when the
        /// settings are null or empty. Passing the field by ref lets the first call create the
        /// collection and later calls clear and reuse it.
        /// </summary>
        private static void InitializeContent(
            ref BindableCollection<CheckStateItem<GsiContentKind>> content,
            IReadOnlyCollection<GsiExportContent> settings,
            Func<IEnumerable<CheckStateItem<GsiContentKind>>> getDefaultContent)
        {
            if (content == null)
                content = new BindableCollection<CheckStateItem<GsiContentKind>>();

            // Every change to the collection goes through the appender, which is disposed when the
            // block ends.
            using (var bca = new BindableCollectionAppender<CheckStateItem<GsiContentKind>>(content))
            {
                bca.Clear();

                // Saved settings take priority. If every saved entry is read-only, the list ends
                // up empty and the defaults are not used, because the method returns here.
                if (settings != null && settings.Count > 0)
                {
                    // The fixed entries are skipped because OnOk adds them again in front on every
                    // save; without this filter they would appear twice. The saved order and
                    // IsActive flags are kept as check items.
                    foreach (var gsiExportContent in settings.Where(c => !IsReadOnly(c)))
                        bca.Add(new CheckStateItem<GsiContentKind>(gsiExportContent.ContentKind)
                        {
                            IsChecked = gsiExportContent.IsActive
                        });

                    return;
                }

                // Reached only when the settings are null or empty. A null property value stays
                // null through the caller's cast and ends up here.
                bca.AddRange(getDefaultContent());
            }
        }

        /// <summary>
        /// Determines wether or not the given GSI content is one of the read-only contents
        /// <see cref="GsiContentKind.GsiTemplate"/>,
        /// <see cref="GsiContentKind.PointIdentifier"/> and
        /// <see cref="GsiContentKind.None"/>.
        /// </summary>
        /// <param name="gsiExportContent">
        /// The <see cref="GsiExportContent"/> to test.
        /// </param>
        /// <returns>
        /// True if the given <paramref name="gsiExportContent"/> is read-only, otherwise false.
        /// </returns>
        private static bool IsReadOnly(GsiExportContent gsiExportContent)
        {
            // GsiTemplate and PointIdentifier are the entries that OnOk always adds from
            // DefaultGsiContent. None is also treated as read-only, so it is never shown in the
            // editable lists.
            if (gsiExportContent.ContentKind == GsiContentKind.GsiTemplate)
                return true;

            if (gsiExportContent.ContentKind == GsiContentKind.PointIdentifier)
                return true;

            return gsiExportContent.ContentKind == GsiContentKind.None;
        }

        /// <summary>
        /// Builds a new list of default entries followed by custom entries in their current order,
        /// turning each check item into a GsiExportContent from its content kind and check state.
        /// The method uses no instance state.
        /// </summary>
        private List<GsiExportContent> GetGsiExportContent(
            IEnumerable<CheckStateItem<GsiContentKind>> defaultGsiExportContent,
            IEnumerable<CheckStateItem<GsiContentKind>> customGsiExportContent)
        {
            var gsiExportContentList = new List<GsiExportContent>();

            // The check item is cast to Item<GsiContentKind> to read its content kind from Value.
            foreach (var gsiContent in defaultGsiExportContent)
                gsiExportContentList.Add(
                    new GsiExportContent(((Item<GsiContentKind>)gsiContent).Value, gsiContent.IsChecked));

            foreach (var gsiContent in customGsiExportContent)
                gsiExportContentList.Add(
                    new GsiExportContent(((Item<GsiContentKind>)gsiContent).Value, gsiContent.IsChecked));

            return gsiExportContentList;
        }

        /// <summary>
        /// Loads all four lists whatever the current format kind is, so switching the format shows
        /// the data for that format without another load.
        /// </summary>
        private void InitializeContent()
        {
            // Each option property is cast to IReadOnlyCollection so its Count can be checked; the
            // lists that OnOk stores are List<GsiExportContent>, which fits that type.
            InitializeContent(
                ref this.technicalPointContent,
                (IReadOnlyCollection<GsiExportContent>)this.gsiExportOptions.TechnicalPointContent,
                GetDefaultTechnicalPointGsiContent);

            InitializeContent(
                ref this.tpsInstrumentSetupContent,
                (IReadOnlyCollection<GsiExportContent>)this.gsiExportOptions.TPSInstrumentSetupContent,
                GetDefaultTPSInstrumentSetupGsiContent);

            InitializeContent(
                ref this.tpsMeasurementContent,
                (IReadOnlyCollection<GsiExportContent>)this.gsiExportOptions.TPSMeasurementContent,
                GetDefaultTPSMeasurementGsiContent);

            InitializeContent(
                ref this.tpsSetupObservationContent,
                (IReadOnlyCollection<GsiExportContent>)this.gsiExportOptions.TPSSetupObservationContent,
                GetDefaultTPSSetupObservationGsiContent);
        }

        #endregion
    }
}
