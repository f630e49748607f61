namespace Alrinor.Sprout.Dom.Windows.Gnss
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;

    using JetBrains.Annotations;

    using Alrinor.Sprout.ComponentModel.ViewModels;
    using Alrinor.Sprout.Dom.Extensions;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Dom.Windows.Properties;
    using Alrinor.Sprout.Utility;

    using Math = Alrinor.Sprout.Math;

    /// <summary>GNSS PPP 'Measurement Info' view model</summary>
    /// <seealso cref="GNSSPppMeasurementInfo"/>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [Model.MetadataType(typeof(GNSSPppMeasurementInfoMetadata))]
    public class GNSSPppMeasurementInfoViewModel :
        Model.Windows.SproutDomainViewModel,
        IGNSSPppMeasurementInfo,
        Model.IMetadataProvider,
        IEquatable<IGNSSPppMeasurementInfo>
    {
        #region Fields

        /// <summary>The <see cref="GNSSInstrumentSetup"/> property backing field.</summary>
        private string gNSSInstrumentSetup;

        /// <summary>The <see cref="StartOfOccupation"/> property backing field.</summary>
        private Math.Units.GPSTime startOfOccupation;

        /// <summary>The <see cref="OccupationTime"/> property backing field.</summary>
        private TimeSpan occupationTime;

        /// <summary>The view model for the <see cref="OccupationKind"/> property.</summary>
        private Lazy<EnumViewModel> occupationKindViewModel;

        /// <summary>The <see cref="OccupationKind"/> property backing field.</summary>
        private OccupationKind occupationKind;

        /// <summary>The view model for the <see cref="OccupationMode"/> property.</summary>
        private Lazy<EnumViewModel> occupationModeViewModel;

        /// <summary>The <see cref="OccupationMode"/> property backing field.</summary>
        private OccupationMode occupationMode;

        /// <summary>The <see cref="AntennaCarrierOffset"/> property backing field.</summary>
        private double antennaCarrierOffset;

        /// <summary>The <see cref="AntennaHeight"/> property backing field.</summary>
        private double antennaHeight;

        /// <summary>The <see cref="AntennaHeightOffset"/> property backing field.</summary>
        private double antennaHeightOffset;

        /// <summary>The view model for the <see cref="AntennaHeightKind"/> property.</summary>
        private Lazy<EnumViewModel> antennaHeightKindViewModel;

        /// <summary>The <see cref="AntennaHeightKind"/> property backing field.</summary>
        private AntennaHeightKind antennaHeightKind;

        /// <summary>The <see cref="SystemUsed"/> property backing field.</summary>
        private SatelliteSystem systemUsed;

        /// <summary>The <see cref="SystemUsedToFix"/> property backing field.</summary>
        private SatelliteSystem systemUsedToFix;

        /// <summary>The <see cref="DOP"/> property backing field.</summary>
        private IGNSSDOP dOP;

        /// <summary>The <see cref="GpsSvInfo"/> property backing field.</summary>
        private IGNSSSvInfo gpsSvInfo;

        /// <summary>The <see cref="GlonassSvInfo"/> property backing field.</summary>
        private IGNSSSvInfo glonassSvInfo;

        /// <summary>The <see cref="GalileoSvInfo"/> property backing field.</summary>
        private IGNSSSvInfo galileoSvInfo;

        /// <summary>The <see cref="BeidouSvInfo"/> property backing field.</summary>
        private IGNSSSvInfo beidouSvInfo;

        /// <summary>The <see cref="QzssSvInfo"/> property backing field.</summary>
        private IGNSSSvInfo qzssSvInfo;

        /// <summary>The <see cref="AntennaInfo"/> property backing field.</summary>
        private IGNSSAntennaInfo antennaInfo;

        /// <summary>The <see cref="InstrumentInfo"/> property backing field.</summary>
        private IGNSSInstrumentInfo instrumentInfo;

        /// <summary>The <see cref="IsTiltCompensated"/> property backing field.</summary>
        private bool isTiltCompensated;

        /// <summary>The <see cref="AttitudeInfo"/> property backing field.</summary>
        private IGNSSAttitudeInfo attitudeInfo;

        /// <summary>The <see cref="Velocity"/> property backing field.</summary>
        private IGNSSVelocity velocity;

        #endregion

        #region Public Properties

        #region IGNSSPppMeasurementInfo

        /// <summary>Type of GNSS receiver</summary>
        public string GNSSType => string.IsNullOrEmpty(this.SystemUsed.GetFlagsTranslation()) ? Resources.Dash : this.SystemUsed.GetFlagsTranslation();

        /// <summary>Gets a value indicating whether satellite vehicle information is present.</summary>
        public bool HasSvInfo => GNSSPppMeasurementInfoExtensions.HasSvInfo(this);

        /// <summary>Gets the name of the receiver.</summary>
        public string ReceiverName => (this.InstrumentInfo?.IGSName) ?? Resources.Dash;

        /// <summary>Gets the receiver serial number.</summary>
        public string ReceiverSerialNumber => (this.InstrumentInfo?.SerialNumber) ?? Resources.Dash;

        /// <summary>The true (= physical) vertical antenna height.</summary>
        public double TrueVerticalAntennaHeight => GNSSPppMeasurementInfoExtensions.TrueVerticalAntennaHeight(this, double.NaN);

        #endregion

        #region IGNSSPppMeasurementInfo

        /// <summary>Gets or sets instrument setup according to IGS standard. </summary>
        public string GNSSInstrumentSetup { get => this.gNSSInstrumentSetup; set { if (Equals(value, this.gNSSInstrumentSetup)) return; this.gNSSInstrumentSetup = value; this.RaisePropertyChangedEvent(nameof(this.GNSSInstrumentSetup)); } }

        /// <summary>Gets or sets start of occupation. </summary>
        public Math.Units.GPSTime StartOfOccupation { get => this.startOfOccupation; set { if (Equals(value, this.startOfOccupation)) return; this.startOfOccupation = value; this.RaisePropertyChangedEvent(nameof(this.StartOfOccupation)); } }

        /// <summary>Gets or sets occupation time. </summary>
        /// <remarks>The OccupationTime is actually the duration.</remarks>
        public TimeSpan OccupationTime { get => this.occupationTime; set { if (Equals(value, this.occupationTime)) return; this.occupationTime = value; this.RaisePropertyChangedEvent(nameof(this.OccupationTime)); } }

        /// <summary>UI representation - Occupation kind view model</summary>
        public EnumViewModel OccupationKindViewModel => this.occupationKindViewModel.Value;

        /// <summary>Gets or sets occupation kind. </summary>
        /// <remarks>When changing 'OccupationKind', don't forget to update also 'OccupationKindViewModel'.</remarks>
        public OccupationKind OccupationKind { get => this.occupationKind; set { this.occupationKind = value; this.RaisePropertyChangedEvent(nameof(this.OccupationKind)); if (this.occupationKindViewModel.IsValueCreated) this.occupationKindViewModel.Value.Value = this.occupationKind; } }

        /// <summary>UI representation - Occupation mode view model</summary>
        public EnumViewModel OccupationModeViewModel => this.occupationModeViewModel.Value;

        /// <summary>Gets or sets occupation mode. </summary>
        /// <remarks>When changing 'OccupationMode', don't forget to update also 'OccupationModeViewModel'.</remarks>
        public OccupationMode OccupationMode { get => this.occupationMode; set { this.occupationMode = value; this.RaisePropertyChangedEvent(nameof(this.OccupationMode)); if (this.occupationModeViewModel.IsValueCreated) this.occupationModeViewModel.Value.Value = this.occupationMode; } }

        /// <summary>Gets or sets carrier antenna offset [m].</summary>
        public double AntennaCarrierOffset { get => this.antennaCarrierOffset; set { if (Equals(value, this.antennaCarrierOffset)) return; this.antennaCarrierOffset = value; this.RaisePropertyChangedEvent(nameof(this.AntennaCarrierOffset)); } }

        /// <summary>Gets or sets exchangeable antenna height (= antenna height raw). It can be edited by user [m].</summary>
        public double AntennaHeight { get => this.antennaHeight; set { if (object.Equals(value, this.antennaHeight)) return; this.antennaHeight = value; this.RaisePropertyChangedEvent(nameof(this.AntennaHeight)); } }

        /// <summary>Gets or sets antenna height offset [m].</summary>
        public double AntennaHeightOffset { get => this.antennaHeightOffset; set { if (object.Equals(value, this.antennaHeightOffset)) return; this.antennaHeightOffset = value; this.RaisePropertyChangedEvent(nameof(this.AntennaHeightOffset)); } }

        /// <summary>UI representation - Kind of antenna height, i.e. slant, vertical or horizontal.</summary>
        public EnumViewModel AntennaHeightKindViewModel => this.antennaHeightKindViewModel.Value;

        /// <summary>Kind of antenna height, i.e. slant, vertical or horizontal.</summary>
        public AntennaHeightKind AntennaHeightKind { get => this.antennaHeightKind; set { this.antennaHeightKind = value; this.RaisePropertyChangedEvent(nameof(this.AntennaHeightKind)); if (this.antennaHeightKindViewModel.IsValueCreated) this.antennaHeightKindViewModel.Value.Value = this.antennaHeightKind; } }

        /// <summary>Gets or sets the GNSS system used for the processing</summary>
        public SatelliteSystem SystemUsed { get => this.systemUsed; set { if (Equals(value, this.systemUsed)) return; this.systemUsed = value; this.RaisePropertyChangedEvent(nameof(this.SystemUsed)); } }

        /// <summary>gets or sets the system used to fix the ambiguity</summary>
        public SatelliteSystem SystemUsedToFix { get => this.systemUsedToFix; set { if (Equals(value, this.systemUsedToFix)) return; this.systemUsedToFix = value; this.RaisePropertyChangedEvent(nameof(this.SystemUsedToFix)); } }

        /// <summary>DOP of GNSS measurement</summary>
        public IGNSSDOP DOP { get => this.dOP; set { if (!ReferenceEquals(value, this.dOP)) { this.dOP = value; this.RaisePropertyChangedEvent(nameof(this.DOP)); } } }

        /// <summary>Gets or sets the GPS SatelliteVehicle Info</summary>
        [CanBeNull]
        public IGNSSSvInfo GpsSvInfo { get => this.gpsSvInfo; set { if (!ReferenceEquals(value, this.gpsSvInfo)) { this.gpsSvInfo = value; this.RaisePropertyChangedEvent(nameof(this.GpsSvInfo)); } } }

        /// <summary>Gets or sets the GLONASS SatelliteVehicle Info</summary>
        [CanBeNull]
        public IGNSSSvInfo GlonassSvInfo { get => this.glonassSvInfo; set { if (!ReferenceEquals(value, this.glonassSvInfo)) { this.glonassSvInfo = value; this.RaisePropertyChangedEvent(nameof(this.GlonassSvInfo)); } } }

        /// <summary>Gets or sets the GALILEO SatelliteVehicle Info</summary>
        [CanBeNull]
        public IGNSSSvInfo GalileoSvInfo { get => this.galileoSvInfo; set { if (!ReferenceEquals(value, this.galileoSvInfo)) { this.galileoSvInfo = value; this.RaisePropertyChangedEvent(nameof(this.GalileoSvInfo)); } } }

        /// <summary>Gets or sets the BEIDOU SatelliteVehicle Info</summary>
        [CanBeNull]
        public IGNSSSvInfo BeidouSvInfo { get => this.beidouSvInfo; set { if (!ReferenceEquals(value, this.beidouSvInfo)) { this.beidouSvInfo = value; this.RaisePropertyChangedEvent(nameof(this.BeidouSvInfo)); } } }

        /// <summary>Gets or sets the QZSS SatelliteVehicle Info</summary>
        [CanBeNull]
        public IGNSSSvInfo QzssSvInfo { get => this.qzssSvInfo; set { if (!ReferenceEquals(value, this.qzssSvInfo)) { this.qzssSvInfo = value; this.RaisePropertyChangedEvent(nameof(this.QzssSvInfo)); } } }

        /// <summary>Gets or sets the Instrument Antenna Info</summary>
        [CanBeNull]
        public IGNSSAntennaInfo AntennaInfo { get => this.antennaInfo; set { if (!ReferenceEquals(value, this.antennaInfo)) { this.antennaInfo = value; this.RaisePropertyChangedEvent(nameof(this.AntennaInfo)); } } }

        /// <summary>Gets or sets the Instrument information</summary>
        [CanBeNull]
        public IGNSSInstrumentInfo InstrumentInfo { get => this.instrumentInfo; set { if (!ReferenceEquals(value, this.instrumentInfo)) { this.instrumentInfo = value; this.RaisePropertyChangedEvent(nameof(this.InstrumentInfo)); } } }

        /// <summary>Gets or sets a flag from this measurement.</summary>
        public bool IsTiltCompensated { get => this.isTiltCompensated; set { if (Equals(value, this.isTiltCompensated)) return; this.isTiltCompensated = value; this.RaisePropertyChangedEvent(nameof(this.IsTiltCompensated)); } }

        /// <summary>Gets or sets attitude info measured by IMU</summary>
        [CanBeNull]
        public IGNSSAttitudeInfo AttitudeInfo { get => this.attitudeInfo; set { if (!ReferenceEquals(value, this.attitudeInfo)) { this.attitudeInfo = value; this.RaisePropertyChangedEvent(nameof(this.AttitudeInfo)); } } }

        /// <summary>Velocity of occupation point based on dynamic measurements</summary>
        public IGNSSVelocity Velocity { get => this.velocity; set { if (!ReferenceEquals(value, this.velocity)) { this.velocity = value; this.RaisePropertyChangedEvent(nameof(this.Velocity)); } } }

        #endregion

        #endregion
        #region Constructors

        /// <summary>The default constructor</summary>
        protected GNSSPppMeasurementInfoViewModel()
        {
            this.antennaCarrierOffset = double.NaN;
            this.antennaHeight = double.NaN;
            this.antennaHeightOffset = double.NaN;
            this.occupationKindViewModel = new Lazy<EnumViewModel>(this.CreateOccupationKindViewModel);
            this.occupationModeViewModel = new Lazy<EnumViewModel>(this.CreateOccupationModeViewModel);
            this.antennaHeightKindViewModel = new Lazy<EnumViewModel>(this.CreateAntennaHeightKindViewModel);
        }

        /// <summary>Constructor, that creates <see cref="GNSSPppMeasurementInfoViewModel"/> from <see cref="GNSSPppMeasurementInfo"/>.</summary>
        /// <param name="boxedObject">The boxed object.</param>
        /// <exception cref="System.ArgumentNullException">boxedObject</exception>
        public GNSSPppMeasurementInfoViewModel(GNSSPppMeasurementInfo boxedObject) : this()
        {
            if (boxedObject == null)
                throw new ArgumentNullException(@"boxedObject");
            this.BoxedObject = boxedObject;
        }

        #endregion

        #region Methods

        /// <summary>Updates the <see cref="OccupationKind" /> property according to change of <see cref="OccupationKindViewModel" /> property.</summary>
        private void UpdateOccupationKind([NotNull] object sender, [NotNull] PropertyChangedEventArgs e)
        {
            this.occupationKind = (OccupationKind)this.occupationKindViewModel.Value.Value;
            this.RaisePropertyChangedEvent(nameof(this.OccupationKind));
        }

        /// <summary>Creates an instance of an <see cref="EnumViewModel"/> for the <see cref="OccupationKind"/> property.</summary>
        /// <returns>The newly created <see cref="EnumViewModel"/>.</returns>
        private EnumViewModel CreateOccupationKindViewModel()
        {
            var viewModel = new EnumViewModel(typeof(OccupationKind), this.occupationKind);
            viewModel.PropertyChanged += this.UpdateOccupationKind;
            return viewModel;
        }

        /// <summary>Updates the <see cref="OccupationMode" /> property according to change of <see cref="OccupationModeViewModel" /> property.</summary>
        private void UpdateOccupationMode([NotNull] object sender, [NotNull] PropertyChangedEventArgs e)
        {
            this.occupationMode = (OccupationMode)this.occupationModeViewModel.Value.Value;
            this.RaisePropertyChangedEvent(nameof(this.OccupationMode));
        }

        /// <summary>Creates an instance of an <see cref="EnumViewModel"/> for the <see cref="OccupationMode"/> property.</summary>
        /// <returns>The newly created <see cref="EnumViewModel"/>.</returns>
        private EnumViewModel CreateOccupationModeViewModel()
        {
            var viewModel = new EnumViewModel(typeof(OccupationMode), this.occupationMode);
            viewModel.PropertyChanged += this.UpdateOccupationMode;
            return viewModel;
        }

        /// <summary>Updates the <see cref="AntennaHeightKind" /> property according to change of <see cref="AntennaHeightKindViewModel" /> property.</summary>
        private void UpdateAntennaHeightKind([NotNull] object sender, [NotNull] PropertyChangedEventArgs e)
        {
            this.antennaHeightKind = (AntennaHeightKind)this.antennaHeightKindViewModel.Value.Value;
            this.RaisePropertyChangedEvent(nameof(this.AntennaHeightKind));
        }

        /// <summary>Creates an instance of an <see cref="EnumViewModel"/> for the <see cref="AntennaHeightKind"/> property.</summary>
        /// <returns>The newly created <see cref="EnumViewModel"/>.</returns>
        private EnumViewModel CreateAntennaHeightKindViewModel()
        {
            var viewModel = new EnumViewModel(typeof(AntennaHeightKind), this.antennaHeightKind);
            viewModel.PropertyChanged += this.UpdateAntennaHeightKind;
            return viewModel;
        }

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns>
        /// true if the current object is equal to the <paramref name="other">other</paramref> parameter; otherwise, false.
        /// </returns>
        public bool Equals([CanBeNull] IGNSSPppMeasurementInfo other)
        {
            return GNSSPppMeasurementInfoMetadata.AreEqual(this, other);
        }

        #endregion
    }
}
