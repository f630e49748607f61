/*
 * Presents one TPS instrument setup as a grid row of display values. The constructor and each
 * replacement of the domain object run SetTPSInstrumentSetup. It first resets every row value to
 * an empty or NaN default and then copies what the setup provides, so a row never keeps values
 * from the previous object. Position ordinates, method text and source text are deferred through
 * lazy holders built from the current setup. OpenWizard passes the current setup to the
 * "OpenSetupWizard" application command.
 */
using System;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Comparer;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Geometry;

namespace Alrinor.Sprout.Windows.Components.ViewModels
{
    public sealed class TPSInstrumentSetupGridViewModel : DomainItemViewModel, IWizardItem
    {
        /// <summary>
        /// Created once in the constructor and never reset. The comparison reads Station when it
        /// runs, so it still follows the current setup after a replacement.
        /// </summary>
        private readonly FastLazy<IComparable> stationSorting;
        private DateTime dateTime;
        /// <summary>
        /// Null when the setup has no technical point, which makes every ordinate and height
        /// property below return NaN.
        /// </summary>
        private FastLazy<ExtendedPosition> extendedPosition;
        private TPSInstrumentSetup instrumentSetup;
        private FastLazy<string> method;
        private FastLazy<string> source;

        public TPSInstrumentSetupGridViewModel(DomainItemViewModelContext context, TPSInstrumentSetup instrumentSetup)
            : base(context, instrumentSetup)
        {
            stationSorting = new FastLazy<IComparable>(CreateStationSorting);
            SetTPSInstrumentSetup(instrumentSetup);
        }

        #region Properties

        public double AppliedHorizontalDistanceScale { get; private set; }

        public bool CanOpenWizard { get; set; }

        public string DataSourceName { get; private set; }

        public override DateTime DateTime { get => dateTime; }

        /// <summary>
        /// The ExtendedPosition is built on the first read of any of these properties and then
        /// shared by the others.
        /// </summary>
        public double EllipsoidalHeight => extendedPosition?.Value.EllipsoidalHeight ?? double.NaN;

        public double FirstOrdinate => extendedPosition?.Value.FirstValue ?? double.NaN;

        public double GeoidSeparation => extendedPosition?.Value.GeoidSeparation ?? double.NaN;

        public double HorizontalAngleAccuracy { get; private set; }

        public double InstrumentHeight { get; private set; }

        public string InstrumentSerialNumber { get; private set; }

        public string InstrumentType { get; private set; }

        public string Method => method.Value;

        public double SecondOrdinate => extendedPosition?.Value.SecondValue ?? double.NaN;

        public double SetupCentringError { get; private set; }

        public double SetupHeightError { get; private set; }

        public string Source => source.Value;

        public string Station { get; private set; }

        public IComparable StationSorting => stationSorting.Value;

        public double ThirdOrdinate => extendedPosition?.Value.ThirdValue ?? double.NaN;

        public double VerticalAngleAccuracy { get; private set; }

        #endregion Properties

        #region Methods

        public void OpenWizard()
        {
            var command = ApplicationCommand.Create("OpenSetupWizard", false);
            // If no command is created, nothing happens. Otherwise the command gets the document
            // context and a one-element array wrapping the current setup.
            command?.Execute(new TPSInstrumentSetupParameters(Context.DocumentContext, new[] { ObjectProvider<TPSInstrumentSetup>.TryCreate(instrumentSetup) }));
        }

        public void UpdateSetup(TPSInstrumentSetup modifiedSetup)
        {
            ReplaceDomainObject(modifiedSetup, modifiedSetup.Representation());
        }

        protected override void OnReplaceDomainObject(IDomainObject oldObject, IDomainObject newObject)
        {
            // The cast assumes the replacement is a TPSInstrumentSetup. Row values are rebuilt
            // before the base call, so the base handling runs with the new setup's values already
            // in place.
            SetTPSInstrumentSetup((TPSInstrumentSetup)newObject);

            base.OnReplaceDomainObject(oldObject, newObject);
        }

        private int CompareByStation(TPSInstrumentSetupGridViewModel other)
        {
            // Orders rows by station id with the natural string comparer's default instance.
            return NaturalStringComparer.DefaultInstance.Compare(Station, other.Station);
        }

        /// <summary>
        /// Puts every row value into its blank state: empty strings, NaN numbers,
        /// DateTime.MinValue, empty lazies and no position.
        /// </summary>
        private void Reset()
        {
            dateTime = DateTime.MinValue;
            AppliedHorizontalDistanceScale = double.NaN;
            DataSourceName = string.Empty;
            HorizontalAngleAccuracy = double.NaN;
            InstrumentHeight = double.NaN;
            InstrumentSerialNumber = string.Empty;
            InstrumentType = string.Empty;
            extendedPosition = null;
            method = FastLazy.Empty;
            SetupCentringError = double.NaN;
            SetupHeightError = double.NaN;
            source = FastLazy.Empty;
            Station = string.Empty;
            VerticalAngleAccuracy = double.NaN;
        }

        private void SetTPSInstrumentSetup(TPSInstrumentSetup newTPSInstrumentSetup)
        {
            Reset();

            instrumentSetup = newTPSInstrumentSetup;

            // A null setup leaves the row in that blank state.
            if (instrumentSetup is null)
            {
                return;
            }

            if (instrumentSetup.TechnicalPoint is not null)
            {
                if (instrumentSetup.TechnicalPoint.AbstractPoint is not null)
                {
                    // Without an abstract point the station stays empty, but the source and
                    // position are still set from the technical point.
                    Station = instrumentSetup.TechnicalPoint.AbstractPoint.PointId;
                }

                source = EnumTranslationProvider.GetLazyTranslation(instrumentSetup.TechnicalPoint.PointRole);

                // The lambda reads instrumentSetup and the document perspective when first
                // evaluated, not when this line runs.
                extendedPosition = new(() => new ExtendedPosition(instrumentSetup.TechnicalPoint, Context.DocumentContext.Perspective));
            }

            // For SingleCorrectionElementsBased or ValueBased azimuth sources, the azimuth source
            // itself is shown. Otherwise the setup application's method is shown, or Undefined
            // when there is no setup application.
            method = instrumentSetup.OrientationAzimuthSource is OrientationAzimuthSource.SingleCorrectionElementsBased or OrientationAzimuthSource.ValueBased ? EnumTranslationProvider.GetLazyTranslation(instrumentSetup.OrientationAzimuthSource) : EnumTranslationProvider.GetLazyTranslation(instrumentSetup.SetupApplication?.SetupMethod ?? TPSSetupMethod.Undefined);

            InstrumentHeight = instrumentSetup.InstrumentHeight;

            if (instrumentSetup.InstrumentInfo is not null)
            {
                InstrumentType = instrumentSetup.InstrumentInfo.Type;

                InstrumentSerialNumber = instrumentSetup.InstrumentInfo.SerialNumber;
            }

            dateTime = instrumentSetup.DateTime;

            // The else branch only restates the NaN values that Reset already set.
            if (instrumentSetup.InstrumentInfo is not null)
            {
                HorizontalAngleAccuracy = instrumentSetup.InstrumentInfo.HorizontalAngleAccuracy;

                VerticalAngleAccuracy = instrumentSetup.InstrumentInfo.VerticalAngleAccuracy;
            }
            else
            {
                HorizontalAngleAccuracy = double.NaN;

                VerticalAngleAccuracy = double.NaN;
            }

            SetupCentringError = instrumentSetup.CenteringPositionAccuracy;

            SetupHeightError = instrumentSetup.CenteringHeightAccuracy;

            // Becomes null when there is no data source, rather than the empty string Reset sets.
            DataSourceName = instrumentSetup.DataSource?.Name;

            // A scale almost equal to 1.0 is shown as NaN, so only a real scale appears. For
            // example, a scale of exactly 1.0 is shown as NaN.
            AppliedHorizontalDistanceScale = MathPrecision.AlmostEqual(instrumentSetup.AppliedHorizontalDistanceScale, 1.0) ? double.NaN : instrumentSetup.AppliedHorizontalDistanceScale;
        }
        #endregion Methods

        private IComparable CreateStationSorting()
        {
            // Wraps CompareByStation in the base class's sorting object. This runs only on the
            // first read of StationSorting.
            return CreateSorting<TPSInstrumentSetupGridViewModel>(CompareByStation);
        }
    }
}
