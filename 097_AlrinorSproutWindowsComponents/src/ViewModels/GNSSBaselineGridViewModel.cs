// ReSharper disable UnusedMember.Local
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended.GNSS;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Comparer;
using Alrinor.Sprout.Windows.Components.ContextMenu;
using Alrinor.Sprout.Windows.Components.Misc;
using Alrinor.Sprout.Windows.Components.Properties;
using Alrinor.Sprout.Windows.Controls.Converters;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Windows.Controls.Telerik;
using QualityDisplayManager = Alrinor.Sprout.Dom.Windows.QualityDisplayManager;

namespace Alrinor.Sprout.Windows.Components.ViewModels
{
    /// <summary>
    /// This represents a GNSS Baseline Grid View Model.
    /// </summary>
    [ForceMultiContextMenu]
    public class GNSSBaselineGridViewModel : MeasurementGridViewModel
    {
        /// <summary>
        /// The setup sorting
        /// </summary>
        private readonly FastLazy<IComparable> setupSorting;

        /// <summary>
        /// The target sorting
        /// </summary>
        private readonly FastLazy<IComparable> targetSorting;

        /// <summary>
        /// The extended target gnss instrument setup.
        /// </summary>
        private FastLazy<ExtendedGNSSInstrumentSetup> extendedTargetGNSSInstrumentSetup;

        /// <summary>
        /// The gdop.
        /// </summary>
        private FastLazy<string> gdop;

        /// <summary>
        /// The gnss type.
        /// </summary>
        private FastLazy<string> gnssType;

        /// <summary>
        /// The hdop.
        /// </summary>
        private FastLazy<string> hdop;

        /// <summary>
        /// Is the target point inside or outside the network?
        /// </summary>
        private FastLazy<string> insideNetwork;

        /// <summary>
        /// The message format used for corrections
        /// </summary>
        private FastLazy<string> messageFormat;

        /// <summary>
        /// Network correction used
        /// </summary>
        private FastLazy<string> networkCorrection;

        /// <summary>
        /// The kind of occupation
        /// </summary>
        private FastLazy<string> occupationKind;

        /// <summary>
        /// The pdop.
        /// </summary>
        private FastLazy<string> pdop;

        /// <summary>
        /// The target point role.
        /// </summary>
        private FastLazy<string> targetPointRole;

        /// <summary>
        /// The tdop.
        /// </summary>
        private FastLazy<string> tdop;

        /// <summary>
        /// The tilt status.
        /// </summary>
        private string tiltStatus;

        /// <summary>
        /// The tilt status value. This will be transalted to a string display value <see cref="tiltStatus"/>.
        /// </summary>
        private TiltStatus tiltStatusValue;

        /// <summary>
        /// UseGnssBaseline
        /// </summary>
        private bool useGnssBaseline;

        /// <summary>
        /// The vdop.
        /// </summary>
        private FastLazy<string> vdop;

        /// <summary>
        /// Initializes a new instance of the <see cref="GNSSBaselineGridViewModel"/> class.
        /// </summary>
        public GNSSBaselineGridViewModel(DomainItemViewModelContext context, IGNSSBaseline gnssBaseline)
            : base(context, (IDomainObject)gnssBaseline)
        {
            // Sorting keys are created on first access and not rebuilt by Reset; they compare the
            // current SetupName and TargetPointId through the delegates.
            this.setupSorting = new FastLazy<IComparable>(this.GNSSBaselineSetupSorting);
            this.targetSorting = new FastLazy<IComparable>(this.GNSSBaselineTargetSorting);
            this.SetBaseline(gnssBaseline);
        }

        /// <summary>
        /// Gets the antenna carrier offset.
        /// </summary>
        public double AntennaCarrierOffset { get; private set; }

        /// <summary>
        /// Gets the antenna height.
        /// </summary>
        public double AntennaHeight { get; private set; }

        /// <summary>
        /// Gets the antenna height offset.
        /// </summary>
        public double AntennaHeightOffset { get; private set; }

        /// <summary>
        /// Gets the antenna height reading.
        /// </summary>
        public double AntennaHeightReading { get; private set; }

        /// <summary>
        /// Gets the antenna type.
        /// </summary>
        public string AntennaType { get; private set; }

        /// <summary>
        /// Gets the count reference stations.
        /// </summary>
        public int CountReferenceStations { get; private set; }

        /// <summary>
        /// Gets the name of the data source.
        /// </summary>
        /// <value>
        /// The name of the data source.
        /// </value>
        public string DataSourceName { get; private set; }

        /// <summary>
        /// Gets the duration.
        /// </summary>
        public TimeSpan Duration { get; private set; }

        /// <summary>
        /// Gets the dx.
        /// </summary>
        public double Dx { get; private set; }

        /// <summary>
        /// Gets the dy.
        /// </summary>
        public double Dy { get; private set; }

        /// <summary>
        /// Gets the dz.
        /// </summary>
        public double Dz { get; private set; }

        /// <summary>
        /// Gets the end time.
        /// </summary>
        public DateTime EndTime { get; private set; }

        /// <summary>
        /// Gets the extended target gnss instrument setup.
        /// </summary>
        public ExtendedGNSSInstrumentSetup ExtendedTargetGNSSInstrumentSetup
        {
            get
            {
                // The holder is null until an instrument setup has been loaded.
                if (this.extendedTargetGNSSInstrumentSetup != null)
                {
                    return this.extendedTargetGNSSInstrumentSetup.Value;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the gdop.
        /// </summary>
        public string Gdop
        {
            get { return this.gdop.Value; }
        }

        /// <summary>
        /// Gets the GNSS baseline.
        /// </summary>
        public IGNSSBaseline GNSSBaseline
        {
            get { return this.DomainObject as IGNSSBaseline; }
        }

        /// <summary>
        /// Gets the type of the gnss.
        /// </summary>
        /// <value>
        /// The type of the gnss.
        /// </value>
        public string GNSSType
        {
            get { return this.gnssType.Value; }
        }

        /// <summary>
        /// Gets the gpuid.
        /// </summary>
        public string Gpuid { get; private set; }

        /// <summary>
        /// Gets the hdop.
        /// </summary>
        public string Hdop
        {
            get { return this.hdop.Value; }
        }

        /// <summary>
        /// Gets the indicator whether the Target is inside the network.
        /// </summary>
        public string InsideNetwork
        {
            get { return this.insideNetwork.Value; }
        }

        /// <summary>
        /// Gets the IP address.
        /// </summary>
        public string IpAddress { get; private set; }

        /// <summary>
        /// Gets the message text.
        /// </summary>
        public string MessageFormat
        {
            get { return this.messageFormat.Value; }
        }

        /// <summary>
        /// Gets the MountPoint.
        /// </summary>
        public string Mountpoint { get; private set; }

        /// <summary>
        /// Gets the network correction used.
        /// </summary>
        public string NetworkCorrection
        {
            get { return this.networkCorrection.Value; }
        }

        /// <summary>
        /// Gets the network operator.
        /// </summary>
        public string NetworkOperator { get; private set; }

        /// <summary>
        /// Gets the type of the occupation.
        /// </summary>
        public string OccupationKind
        {
            get { return this.occupationKind.Value; }
        }

        /// <summary>
        /// Gets the pdop.
        /// </summary>
        public string Pdop
        {
            get { return this.pdop.Value; }
        }

        /// <summary>
        /// Gets the port.
        /// </summary>
        public string Port { get; private set; }

        /// <summary>
        /// Gets the quality display manager.
        /// </summary>
        public QualityDisplayManager QualityDisplayManager { get; private set; }

        /// <summary>
        /// Gets the receiver name.
        /// </summary>
        public string ReceiverName { get; private set; }

        /// <summary>
        /// Gets the receiver serial number.
        /// </summary>
        public string ReceiverSerialNumber { get; private set; }

        /// <summary>
        /// The rover height type.
        /// </summary>
        public string RoverHeightType { get; private set; }

        /// <summary>
        /// Gets the setup image key.
        /// </summary>
        public string SetupImageKey { get; private set; }

        /// <summary>
        /// Gets the name of the setup.
        /// </summary>
        public string SetupName { get; private set; }

        /// <summary>
        /// Gets the setup sorting.
        /// </summary>
        public IComparable SetupSorting
        {
            get { return this.setupSorting.Value; }
        }

        /// <summary>
        /// Gets the slope distance.
        /// </summary>
        public double SlopeDistance { get; private set; }

        /// <summary>
        /// Gets the start time.
        /// </summary>
        public DateTime StartTime { get; private set; }

        /// <summary>
        /// Gets the target point id.
        /// </summary>
        public string TargetPointId { get; private set; }

        /// <summary>
        /// Gets the target point role.
        /// </summary>
        public string TargetPointRole
        {
            get { return this.targetPointRole.Value; }
        }

        /// <summary>
        /// Gets the target sorting.
        /// </summary>
        public IComparable TargetSorting
        {
            get { return this.targetSorting.Value; }
        }

        /// <summary>
        /// Gets the tdop.
        /// </summary>
        public string Tdop
        {
            get { return this.tdop.Value; }
        }

        /// <summary>
        /// Gets the tilt status.
        /// </summary>
        public string TiltStatus
        {
            get
            {
                // The translated text is cached; an empty translation is shown as a dash.
                if (string.IsNullOrEmpty(this.tiltStatus))
                {
                    string display = EnumTranslationProvider.GetTranslation(this.tiltStatusValue);
                    this.tiltStatus = string.IsNullOrEmpty(display) ? Properties.Resources.Dash : display;
                }

                return this.tiltStatus;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [use GNSS baseline].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [use GNSS baseline]; otherwise, <c>false</c>.
        /// </value>
        public bool UseGnssBaseline
        {
            get
            {
                return this.useGnssBaseline;
            }

            set
            {
                // Setting the current value again is ignored, so binding echoes never create
                // history entries.
                if (value == this.useGnssBaseline)
                {
                    return;
                }

                // Rows backed by something other than a MeasurementEntity, such as a proposed
                // position, cannot be toggled; the value silently stays unchanged.
                var measurementEntity = this.DomainObject as MeasurementEntity;
                if (measurementEntity == null)
                {
                    return;
                }

                // The two masks are filled mutually exclusively: checking can only remove
                // DisabledAdjustment, unchecking can only add it.
                MeasurementFlags flagsToAdd = 0;
                MeasurementFlags flagsToRemove = 0;
                if (value)
                {
                    if (measurementEntity.IsDisabledAdjustment())
                    {
                        flagsToRemove = MeasurementFlags.DisabledAdjustment;
                    }
                }
                else if (!measurementEntity.IsDisabledAdjustment())
                {
                    flagsToAdd = MeasurementFlags.DisabledAdjustment;
                }

                // Both masks stay zero when the entity already carries the requested state, so no
                // empty operation is recorded in the history.
                if (flagsToAdd == flagsToRemove)
                {
                    return;
                }

                var measurements = new List<MeasurementEntity> { measurementEntity };
                // The undoable operation is pushed to the document history before the backing
                // field changes; if the operation fails it is only logged, yet the checkbox still
                // shows the new value.
                this.Context.DocumentContext.Catalog.History.Do(
                    Operation.Factory.NewSingleOrCompositeOperation(
                       new ChangeMeasurementFlagsOperation(flagsToAdd, flagsToRemove, measurements)),
                    Operation.LogFailedOperation,
                    OperationNotificationOptions.None);

                this.useGnssBaseline = value;
                this.NotifyOfPropertyChange(() => this.UseGnssBaseline);
            }
        }

        /// <summary>
        /// Gets the vdop.
        /// </summary>
        public string Vdop
        {
            get { return this.vdop.Value; }
        }

        /// <summary>
        /// Updates the baseline.
        /// </summary>
        /// <param name="modifiedBaseLine">The modified base line.</param>
        public void UpdateBaseline(GNSSBaseline modifiedBaseLine)
        {
            // The baseline's own representation is passed along with it, so label and image follow
            // the modified object.
            this.ReplaceDomainObject(modifiedBaseLine, modifiedBaseLine.Representation());
        }

        /// <summary>
        /// Called when [replace domain object].
        /// </summary>
        /// <param name="oldObject">The old object.</param>
        /// <param name="newObject">The new object.</param>
        protected override void OnReplaceDomainObject(IDomainObject oldObject, IDomainObject newObject)
        {
            // Reset runs first so that no values from the previous domain object remain on the
            // row.
            this.Reset();
            var gnssBaseline = newObject as IGNSSBaseline;
            if (gnssBaseline != null)
            {
                this.SetBaseline(gnssBaseline);
            }
            else
            {
                // A proposed baseline is displayed through its position; anything else, or a
                // proposal without a position, is rejected.
                var proposedBaseline = newObject as IGNSSProposedBaseline;
                IGNSSPosition position = proposedBaseline != null ? proposedBaseline.Position : null;
                if (position == null)
                {
                    throw new ArgumentException("The domain object is neither a GNSS baseline nor a proposed GNSS position.", nameof(newObject));
                }

                this.SetBaseline(position);
            }

            // The base class is called last, after all values of this row are filled.
            base.OnReplaceDomainObject(oldObject, newObject);
        }

        /// <summary>
        /// Resets all view model properties to their default values.
        /// </summary>
        protected override void Reset()
        {
            // Defaults are NaN, MinValue or dashes, so cells with missing data show as empty
            // instead of zero.
            this.useGnssBaseline = false;
            this.AntennaType = string.Empty;
            this.AntennaHeightReading = double.NaN;
            this.AntennaHeight = double.NaN;
            this.AntennaHeightOffset = double.NaN;
            this.AntennaCarrierOffset = double.NaN;
            this.DataSourceName = string.Empty;
            this.SetupName = string.Empty;
            this.SetupImageKey = "GNSSBaseline";
            // A null holder makes ExtendedTargetGNSSInstrumentSetup return null until SetBaseline
            // assigns a new one.
            this.extendedTargetGNSSInstrumentSetup = null;
            this.messageFormat = FastLazy.Empty;
            this.networkCorrection = FastLazy.Empty;
            this.occupationKind = FastLazy.Empty;
            this.gnssType = FastLazy.Dash;
            this.targetPointRole = FastLazy.Empty;
            this.TargetPointId = string.Empty;
            this.gdop = FastLazy.Dash;
            this.pdop = FastLazy.Dash;
            this.hdop = FastLazy.Dash;
            this.vdop = FastLazy.Dash;
            this.tdop = FastLazy.Dash;
            this.RoverHeightType = null;
            this.StartTime = DateTime.MinValue;
            this.ReceiverName = Properties.Resources.Dash;
            this.ReceiverSerialNumber = Properties.Resources.Dash;
            this.NetworkOperator = null;
            this.Gpuid = null;
            this.Port = string.Empty;
            this.Mountpoint = null;
            this.IpAddress = null;
            this.insideNetwork = FastLazy.Empty;
            this.Duration = TimeSpan.MinValue;
            this.EndTime = DateTime.MinValue;
            this.CountReferenceStations = 0;
            base.Reset();
        }

        /// <summary>
        /// Gets the DOP info.
        /// </summary>
        /// <param name="gnssDOP">The gnss dop.</param>
        /// <param name="minGNSSDOP">The min gnss dop.</param>
        /// <param name="maxGNSSDOP">The max gnss dop.</param>
        /// <param name="dopKind">Kind of the dop.</param>
        /// <returns>The DOP to be used.</returns>
        private static FastLazy<string> GetDOPInfo(GNSSDOP gnssDOP, GNSSDOP minGNSSDOP, GNSSDOP maxGNSSDOP, DOPKind dopKind)
        {
            // The text is built lazily, so columns that are never displayed cost nothing; the
            // captured DOP objects are read only on first access.
            return new FastLazy<string>(
                () =>
                {
                    if (gnssDOP != null)
                    {
                        if (double.IsNaN(gnssDOP[dopKind]))
                        {
                            return Properties.Resources.Dash;
                        }

                        return FastConvert.ToString(gnssDOP[dopKind], 1);
                    }

                    // A single DOP takes precedence; the min/max pair is used only when it is
                    // absent, and both ends must exist.
                    if (minGNSSDOP == null || maxGNSSDOP == null)
                    {
                        return Properties.Resources.Dash;
                    }

                    double minDop = minGNSSDOP[dopKind];
                    double maxDop = maxGNSSDOP[dopKind];
                    // A range is shown only when min and max differ after rounding to one decimal,
                    // for example 1.24 and 1.36 give "1.2~1.4", while 1.21 and 1.24 give "1.2".
                    // The comparison is NaN aware, so a NaN on just one side still yields a range
                    // string.
                    if (!MathPrecision.AlmostEqualInDecimalPlacesNaNAware(minDop, maxDop, 1))
                    {
                        return FastConvert.ToString(minDop, 1) + "~" + FastConvert.ToString(maxDop, 1);
                    }

                    // Here min and max are equal or both NaN; the NaN case shows a dash instead of
                    // "NaN".
                    if (double.IsNaN(minDop))
                    {
                        return Properties.Resources.Dash;
                    }

                    return FastConvert.ToString(maxDop, 1);
                });
        }

        /// <summary>
        /// Compares the by setup.
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns>
        /// The CompareTo result.
        /// </returns>
        private int CompareBySetup(GNSSBaselineGridViewModel other)
        {
            // Natural ordering sorts numeric parts by value, so "P2" comes before "P10".
            return NaturalStringComparer.DefaultInstance.Compare(this.SetupName, other.SetupName);
        }

        /// <summary>
        /// Compares the by target.
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns>
        /// The CompareTo result.
        /// </returns>
        private int CompareByTarget(GNSSBaselineGridViewModel other)
        {
            return NaturalStringComparer.DefaultInstance.Compare(this.TargetPointId, other.TargetPointId);
        }

        /// <summary>
        /// Gets the tilt status.
        /// </summary>
        /// <param name="setup">The setup.</param>
        /// <param name="gnssInstrumentSetup">The GNSS instrument setup.</param>
        /// <returns>The 'finalized' GNSS Tilt status</returns>
        private TiltStatus GetTiltStatus(ISetup setup, IGNSSInstrumentSetup gnssInstrumentSetup)
        {
            // Without a setup, an instrument setup or a domain object there is nothing to judge,
            // so Unknown is returned.
            if (setup == null || gnssInstrumentSetup == null || this.DomainObject == null)
            {
                return Misc.TiltStatus.Unknown;
            }

            // Receiver-side tilt compensation wins over any tilt value found in the extended
            // setup.
            if (gnssInstrumentSetup.IsTiltCompensated)
            {
                return Misc.TiltStatus.Applied;
            }

            // Touching ExtendedTargetGNSSInstrumentSetup creates the lazy extended setup, which
            // needs Context, so the tilt status is resolved only after SetBaseline has assigned
            // it.
            if (this.ExtendedTargetGNSSInstrumentSetup == null)
            {
                return Misc.TiltStatus.Unknown;
            }

            // While the tilt is still being calculated, a one-shot handler listens for the next
            // change on the extended setup and recomputes the status; it detaches itself on its
            // first call, whichever property changed.
            if (!this.ExtendedTargetGNSSInstrumentSetup.IsTiltCalculated)
            {
                // Re-evaluate the 'finalized' TiltStatus once the extended setup reports a change
                PropertyChangedEventHandler handler = null;
                handler = (s, e) =>
                {
                    var propertyChangedBase = s as PropertyChangedBase;
                    if (propertyChangedBase != null)
                    {
                        propertyChangedBase.PropertyChanged -= handler;
                    }

                    // The row may have been reset or given another domain object before the event
                    // fires; in that case the stale result is dropped.
                    if (this.DomainObject != null && this.ExtendedTargetGNSSInstrumentSetup != null)
                    {
                        this.tiltStatusValue = this.GetTiltStatus(setup, gnssInstrumentSetup);
                        // Clearing the cached text forces the TiltStatus getter to translate the
                        // new enum value.
                        this.tiltStatus = null;
                        this.NotifyOfPropertyChange(() => this.TiltStatus);
                    }
                };

                this.ExtendedTargetGNSSInstrumentSetup.PropertyChanged += handler;
            }

            // A NaN tilt means no value is known yet, so the status stays Unknown even when a
            // calculation has been started above.
            if (double.IsNaN(this.ExtendedTargetGNSSInstrumentSetup.Tilt))
            {
                return Misc.TiltStatus.Unknown;
            }

            return Misc.TiltStatus.NotApplied;
        }

        /// <summary>
        /// Sets the baseline.
        /// </summary>
        /// <param name="gnssBaseline">The gnss baseline.</param>
        private void SetBaseline(IGNSSBaseline gnssBaseline)
        {
            // These four lazies are cleared again so that values from the previous object never
            // survive when the new object lacks the data.
            this.occupationKind = FastLazy.Empty;
            this.messageFormat = FastLazy.Empty;
            this.networkCorrection = FastLazy.Empty;
            this.insideNetwork = FastLazy.Empty;

            var gnssInstrumentSetup = (IGNSSInstrumentSetup)gnssBaseline.TargetGNSSInstrumentSetup();
            if (gnssInstrumentSetup != null)
            {
                this.AntennaHeight = gnssInstrumentSetup.TrueVerticalAntennaHeight(double.NaN);
                this.AntennaCarrierOffset = gnssInstrumentSetup.AntennaCarrierOffset;
                this.AntennaHeightOffset = gnssInstrumentSetup.AntennaHeightOffset;

                double antennaHeight;
                // With tilt compensation, or when no offset is known, the stored height is shown
                // as the reading; otherwise the offset is removed again, for example 2.000 height
                // minus 0.150 offset gives a 1.850 reading.
                if (gnssInstrumentSetup.IsTiltCompensated || double.IsNaN(this.AntennaHeightOffset))
                {
                    antennaHeight = gnssInstrumentSetup.AntennaHeight;
                }
                else
                {
                    antennaHeight = gnssInstrumentSetup.AntennaHeight - gnssInstrumentSetup.AntennaHeightOffset;
                }

                this.AntennaHeightReading = antennaHeight;

                this.extendedTargetGNSSInstrumentSetup = new FastLazy<ExtendedGNSSInstrumentSetup>(
                    () => new ExtendedGNSSInstrumentSetup(
                        gnssInstrumentSetup,
                        this.Context.DocumentContext.Perspective));

                this.RoverHeightType = gnssInstrumentSetup.AntennaHeightKind == AntennaHeightKind.Vertical
                    ? Properties.Resources.RoverHeightType_Vertical
                    : gnssInstrumentSetup.AntennaHeightKind == AntennaHeightKind.SlopeDistance
                        ? Properties.Resources.RoverHeightType_Slope
                        : null;

                // An occupation start on the baseline overrides the instrument setup's own time
                // and duration, and both always come from the same source.
                if (gnssBaseline.StartOfOccupation != null)
                {
                    this.StartTime = Conversion.GPSTimeToDateTime(gnssBaseline.StartOfOccupation, DateTimeKind.Local);
                    this.Duration = gnssBaseline.OccupationTime;
                }
                else
                {
                    this.StartTime = gnssInstrumentSetup.DateTime;
                    this.Duration = gnssInstrumentSetup.OccupationTime;
                }

                DateTime start = this.StartTime;
                // EndTime is derived, for example a start of 10:00 with a 00:05:00 duration gives
                // 10:05.
                this.EndTime = start.Add(this.Duration);
                this.occupationKind = EnumTranslationProvider.GetLazyTranslation(gnssInstrumentSetup.OccupationKind);
                this.AntennaType = gnssInstrumentSetup.Interval?.Track?.AntennaInfo?.IGSName;

                IGNSSInstrumentInfo instrument = gnssInstrumentSetup.Interval?.Track?.InstrumentInfo;
                if (instrument != null)
                {
                    this.ReceiverName = instrument.IGSName;
                    this.ReceiverSerialNumber = instrument.SerialNumber;
                }

                IGNSSRtkRoverInfo rtkRoverInfo = gnssInstrumentSetup.RtkRoverInfo;
                if (rtkRoverInfo != null)
                {
                    this.messageFormat = EnumTranslationProvider.GetLazyTranslation(rtkRoverInfo.MessageFormat);
                    this.CountReferenceStations = rtkRoverInfo.ReferenceStationCount;

                    IGNSSNetworkConnection ntrip = rtkRoverInfo.NetworkConnection;
                    if (ntrip != null)
                    {
                        this.networkCorrection = EnumTranslationProvider.GetLazyTranslation(ntrip.NetworkCorrection);
                        this.NetworkOperator = ntrip.Operator;
                        this.Gpuid = ntrip.GPUID;
                        this.IpAddress = ntrip.IPAddress;
                        this.Mountpoint = ntrip.MountPoint;
                        this.Port = FastConvert.ToString(ntrip.Port);
                    }
                }

                // SetData is reached only when an instrument setup exists, so baselines without
                // one keep the base defaults.
                this.SetData((IDomainObject)gnssBaseline);
            }

            // The flag test is evaluated lazily against the captured baseline, so it reflects the
            // baseline's flags when the column is first shown.
            this.insideNetwork = new FastLazy<string>(
                () => YesNoLabelConverter.BooleanToString((gnssBaseline.BaselineFlags & GNSSBaselineFlags.InsideNetwork) > 0));
            this.gnssType = new FastLazy<string>(
                () =>
                {
                    string systems = EnumTranslationProvider.GetFlagsTranslation(gnssBaseline.SystemUsed);
                    return string.IsNullOrEmpty(systems) ? Properties.Resources.Dash : systems;
                });

            this.Dx = gnssBaseline.DX;
            this.Dy = gnssBaseline.DY;
            this.Dz = gnssBaseline.DZ;
            this.SlopeDistance = gnssBaseline.CalculateLength();

            this.gdop = GetDOPInfo(gnssBaseline.DOP as GNSSDOP, gnssBaseline.MinDOP as GNSSDOP, gnssBaseline.MaxDOP as GNSSDOP, DOPKind.GDOP);
            this.hdop = GetDOPInfo(gnssBaseline.DOP as GNSSDOP, gnssBaseline.MinDOP as GNSSDOP, gnssBaseline.MaxDOP as GNSSDOP, DOPKind.HDOP);
            this.pdop = GetDOPInfo(gnssBaseline.DOP as GNSSDOP, gnssBaseline.MinDOP as GNSSDOP, gnssBaseline.MaxDOP as GNSSDOP, DOPKind.PDOP);
            this.vdop = GetDOPInfo(gnssBaseline.DOP as GNSSDOP, gnssBaseline.MinDOP as GNSSDOP, gnssBaseline.MaxDOP as GNSSDOP, DOPKind.VDOP);
            this.tdop = GetDOPInfo(gnssBaseline.DOP as GNSSDOP, gnssBaseline.MinDOP as GNSSDOP, gnssBaseline.MaxDOP as GNSSDOP, DOPKind.TDOP);

            this.DataSourceName = gnssBaseline.DataSource()?.Name;
            // The field is written directly, bypassing the setter, so loading state never creates
            // an undo operation.
            this.useGnssBaseline = !gnssBaseline.IsDisabledAdjustment();
            this.QualityDisplayManager = new QualityDisplayManager(gnssBaseline.Quality);

            ITechnicalPoint targetTechnicalPoint = gnssBaseline.TargetTechnicalPoint();
            if (targetTechnicalPoint != null)
            {
                this.TargetPointId = targetTechnicalPoint.PointId();
                this.targetPointRole = EnumTranslationProvider.GetLazyTranslation(targetTechnicalPoint.PointRole);
            }

            // Without a source the tilt status stays Unknown, because GetTiltStatus returns
            // Unknown for a null setup.
            if (gnssBaseline.Source == null)
            {
                this.SetupName = string.Empty;
                this.SetupImageKey = "GNSSBaseline";
                this.tiltStatusValue = Misc.TiltStatus.Unknown;
            }
            else
            {
                EntityRepresentation setupRepresentation = gnssBaseline.Source.Representation();
                this.SetupName = setupRepresentation.Label;
                this.SetupImageKey = setupRepresentation.ImageKey;
            }

            // Recomputed for every new object; clearing the cached text lets the getter translate
            // the new value.
            this.tiltStatusValue = this.GetTiltStatus(gnssBaseline.Source, gnssInstrumentSetup);
            this.tiltStatus = null;
            this.NotifyOfPropertyChange(() => this.TiltStatus);
        }

        /// <summary>
        /// Creates sorting instance for Target point.
        /// </summary>
        /// <returns>A new instance of IComparable.</returns>
        private IComparable GNSSBaselineTargetSorting()
        {
            return this.CreateSorting<GNSSBaselineGridViewModel>(this.CompareByTarget);
        }

        /// <summary>
        /// Creates sorting instance for setup.
        /// </summary>
        /// <returns>A new instance of IComparable.</returns>
        private IComparable GNSSBaselineSetupSorting()
        {
            return this.CreateSorting<GNSSBaselineGridViewModel>(this.CompareBySetup);
        }
    }
}
