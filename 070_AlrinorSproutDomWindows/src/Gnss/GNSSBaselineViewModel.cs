/*
 * Presents a GNSS baseline domain object for data binding, mostly by reading and writing the
 * instrument setup that TargetGNSSInstrumentSetup resolves for it. Most setup-backed getters fall
 * back to NaN, null or Resources.Dash when the setup, its interval, the interval's track or the
 * track's instrument info is missing. The carrier offset, height reading and selected antenna
 * setters write back into that setup or its track, then raise change notifications, including one
 * for the dependent AntennaHeight. DOP, velocity, per-constellation satellite info, occupation
 * time, the antenna list and the enabled flag are held only in this view model's own fields.
 * Construction needs a non-null baseline and passes through the protected constructor, which turns
 * IsEnabled on.
 */
namespace Alrinor.Sprout.Dom.Windows.Gnss
{
    using System;
    using System.Collections.Generic;
    using Alrinor.Sprout.Dom.Windows.Properties;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.ComponentModel;


    /// <summary>
    /// Points metadata at GNSSBaselineMetadata, the same type whose AreEqual decides equality in
    /// Equals below.
    /// </summary>
    [Alrinor.Sprout.Model.MetadataTypeAttribute(typeof(Alrinor.Sprout.Dom.Gnss.GNSSBaselineMetadata))]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class GNSSBaselineViewModel : GNSSMeasurementEntityViewModel, Alrinor.Sprout.Dom.Gnss.IGNSSBaseline
    {
        /// <summary>
        /// Antennas offered for selection; the setter stores any sequence as given and does not
        /// compare it with the old one.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Alrinor.Sprout.Dom.Gnss.IGNSSAntennaInfo> availableAntennas;

        /// <summary>
        /// Starts true because the protected constructor, which every public construction chains
        /// through, sets it.
        /// </summary>
        private bool isEnabled;

        /// <summary>
        /// Held only on the view model; nothing here copies it to or from the setup.
        /// </summary>
        private System.TimeSpan occupationTime;

        /// <summary>
        /// The DOP, velocity and satellite-info fields below are compared by reference in their
        /// setters, so a distinct but equal instance still raises a change.
        /// </summary>
        private Alrinor.Sprout.Dom.Gnss.IGNSSDOP dOP;

        private Alrinor.Sprout.Dom.Gnss.IGNSSDOP minDOP;

        private Alrinor.Sprout.Dom.Gnss.IGNSSDOP maxDOP;

        private Alrinor.Sprout.Dom.Gnss.IGNSSVelocity velocity;

        private Alrinor.Sprout.Dom.Gnss.IGNSSSvInfo gpsSvInfo;

        private Alrinor.Sprout.Dom.Gnss.IGNSSSvInfo glonassSvInfo;

        private Alrinor.Sprout.Dom.Gnss.IGNSSSvInfo galileoSvInfo;

        private Alrinor.Sprout.Dom.Gnss.IGNSSSvInfo beidouSvInfo;

        private Alrinor.Sprout.Dom.Gnss.IGNSSSvInfo qzssSvInfo;

        /// <summary>
        /// Read-only pass-through of the setup's offset; HeightReading uses the same value to
        /// convert between the stored height and the displayed reading.
        /// </summary>
        public double AntennaHeightOffset {
            get {
                if (this.TargetGNSSInstrumentSetup == null) {
                    return double.NaN;
                }
                return this.TargetGNSSInstrumentSetup.AntennaHeightOffset;
            }
        }
        
        /// <summary>
        /// Returns a tooltip only for tilt-compensated setups; otherwise null, including when there
        /// is no setup.
        /// </summary>
        public string AntennaHeightOffsetToolTip {
            get {
                if ((this.TargetGNSSInstrumentSetup == null) || !this.TargetGNSSInstrumentSetup.IsTiltCompensated){
                    return null;
                }
                return Resources.GNSSBaseline_AntennaHeightOffsetToolTip;
            }
        }
        
        /// <summary>
        /// Computed by the setup's TrueVerticalAntennaHeight with NaN as its argument;
        /// CarrierOffset and HeightReading raise a change for this property whenever they write,
        /// since it is derived from what they store.
        /// </summary>
        public double AntennaHeight {
            get {
                if (this.TargetGNSSInstrumentSetup == null) {
                    return double.NaN;
                }
                return this.TargetGNSSInstrumentSetup.TrueVerticalAntennaHeight(double.NaN);
            }
        }
        
        public string AntennaHeightToolTip {
            get {
                if ((this.TargetGNSSInstrumentSetup == null) || !this.TargetGNSSInstrumentSetup.IsTiltCompensated) {
                    return null;
                }
                return Resources.GNSSBaseline_AntennaHeightToolTip;
            }
        }
        
        /// <summary>
        /// Walks setup, interval, track and instrument info in turn; any null link, or a null
        /// IGSName, gives the dash placeholder instead of an empty value.
        /// </summary>
        public string ReceiverName {
            get {
                if (((this.TargetGNSSInstrumentSetup == null) || 
                        (this.TargetGNSSInstrumentSetup.Interval == null))
                            || (this.TargetGNSSInstrumentSetup.Interval.Track == null)) {
                    return Resources.Dash;
                }
                if (this.TargetGNSSInstrumentSetup.Interval.Track.InstrumentInfo == null) {
                    return Resources.Dash;
                }
                string igsName = this.TargetGNSSInstrumentSetup.Interval.Track.InstrumentInfo.IGSName;
                if (igsName == null){
                    return Resources.Dash;
                }
                return igsName;
            }
        }
        
        /// <summary>
        /// Same null walk as ReceiverName, ending at the instrument info's serial number.
        /// </summary>
        public string ReceiverSerialNumber {
            get {
                if (this.TargetGNSSInstrumentSetup == null) {
                    return Resources.Dash;
                }
                if ((this.TargetGNSSInstrumentSetup.Interval == null) || (this.TargetGNSSInstrumentSetup.Interval.Track == null) || (this.TargetGNSSInstrumentSetup.Interval.Track.InstrumentInfo == null)) {
                    return Resources.Dash;
                }
                string receiverSerialNumber = this.TargetGNSSInstrumentSetup.Interval.Track.InstrumentInfo.SerialNumber;
                                if (receiverSerialNumber == null) {
                                    return Resources.Dash;
                                }
                                return receiverSerialNumber;
            }
        }
        
        /// <summary>
        /// The setter always raises a change, even when the same sequence is assigned again.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Alrinor.Sprout.Dom.Gnss.IGNSSAntennaInfo> AvailableAntennas {
            get {
                return this.availableAntennas;
            }
            set {
                this.availableAntennas = value;
                this.RaisePropertyChangedEvent(((string)(@"AvailableAntennas")));
            }
        }

        /// <summary>
        /// Reads NaN without a setup; writes are silently dropped in that case.
        /// </summary>
        public double CarrierOffset {
            get {
                if (this.TargetGNSSInstrumentSetup == null) {
                    return double.NaN;
                }
                return this.TargetGNSSInstrumentSetup.AntennaCarrierOffset;
            }
            set {
                if (this.TargetGNSSInstrumentSetup == null) {
                    return;
                }
                // object.Equals on boxed doubles is an exact comparison with no tolerance, and it
                // treats NaN as equal to NaN, so setting NaN over NaN raises nothing.
                if (!object.Equals(this.TargetGNSSInstrumentSetup.AntennaCarrierOffset, value)) {
                    this.TargetGNSSInstrumentSetup.AntennaCarrierOffset = value;
                    this.RaisePropertyChangedEvent(((string)(@"CarrierOffset")));
                    this.RaisePropertyChangedEvent("AntennaHeight");
                }
            }
        }
        
        /// <summary>
        /// Delegated to GNSSBaselineExtensions; no setter here raises a change for this property.
        /// </summary>
        public bool HasSvInfo {
            get {
                return GNSSBaselineExtensions.HasSvInfo(this);
            }
        }

        /// <summary>
        /// For a setup that is not tilt compensated and has a known offset, the reading is the
        /// stored height minus the offset: stored 1.80 with offset 0.25 reads 1.55.
        /// </summary>
        public double HeightReading {
            get {
                if (this.TargetGNSSInstrumentSetup == null) {
                    return double.NaN;
                }
                               // For a tilt-compensated setup the stored height is shown
                               // unchanged, whatever the offset.
                               if (this.TargetGNSSInstrumentSetup.IsTiltCompensated) {
                                   return this.TargetGNSSInstrumentSetup.AntennaHeight;
                               }
                               if (double.IsNaN(this.TargetGNSSInstrumentSetup.AntennaHeightOffset)) {
                                   return this.TargetGNSSInstrumentSetup.AntennaHeight;
                               }
                               return this.TargetGNSSInstrumentSetup.AntennaHeight - this.TargetGNSSInstrumentSetup.AntennaHeightOffset;
            }
            set {
                double reading;
                if (this.TargetGNSSInstrumentSetup == null) {
                                    return;
                                }

                // Reverses the getter: a NaN offset or a tilt-compensated setup stores the value
                // as is, otherwise the offset is added back, so entering 1.55 with offset 0.25
                // stores 1.80.
                if (double.IsNaN(this.TargetGNSSInstrumentSetup.AntennaHeightOffset)) {
                    reading = value;
                }
                else {
                    if (this.TargetGNSSInstrumentSetup.IsTiltCompensated) {
                        reading = value;
                    }
                    else {
                        reading = value + this.TargetGNSSInstrumentSetup.AntennaHeightOffset;
                    }
                }

                // Compared with a tolerance so that a round trip through the subtraction and
                // addition above does not write again or raise spurious notifications.
                if (!MathPrecision.AlmostEqual(this.TargetGNSSInstrumentSetup.AntennaHeight, reading)) {
                    this.TargetGNSSInstrumentSetup.AntennaHeight = reading;
                    this.RaisePropertyChangedEvent("HeightReading");
                    this.RaisePropertyChangedEvent("AntennaHeight");
                }

            }
        }
        
        public bool IsEnabled {
            get {
                return this.isEnabled;
            }
            set {
                this.isEnabled = value;
                this.RaisePropertyChangedEvent(((string)(@"IsEnabled")));
            }
        }

        /// <summary>
        /// The antenna lives on the track, not the setup, so it reads null whenever the interval or
        /// the track is missing.
        /// </summary>
        public Alrinor.Sprout.Dom.Gnss.IGNSSAntennaInfo SelectedAntenna {
            get {
                if ((this.TargetGNSSInstrumentSetup == null) || (this.TargetGNSSInstrumentSetup.Interval == null) || (this.TargetGNSSInstrumentSetup.Interval.Track == null)){
                    return null;
                }
                return this.TargetGNSSInstrumentSetup.Interval.Track.AntennaInfo;
            }
            set {
                               Alrinor.Sprout.Dom.Gnss.IGNSSTrack track = null;
                               if (this.TargetGNSSInstrumentSetup != null) {
                                   Alrinor.Sprout.Dom.Gnss.IGNSSInterval interval = this.TargetGNSSInstrumentSetup.Interval;
                                   if (interval != null) {
                                       track = interval.Track;
                                   }
                               }
                               // Equality comes from GNSSAntennaInfoComparer rather than reference
                               // identity, so picking an equivalent antenna instance writes
                               // nothing and raises nothing; with no track the value is dropped.
                               if ((track == null) || ((Alrinor.Sprout.Dom.Gnss.GNSSAntennaInfoComparer.Instance).Equals(track.AntennaInfo, value))) {
                                   return;
                               }
                               track.AntennaInfo = value;
                this.RaisePropertyChangedEvent(((string)(@"SelectedAntenna")));
            }
        }

        /// <summary>
        /// Resolved anew on every access through MeasurementExtensions rather than cached, so each
        /// setup-backed property reflects the current setup.
        /// </summary>
        public Alrinor.Sprout.Dom.Gnss.IGNSSInstrumentSetup TargetGNSSInstrumentSetup {
            get {
                return MeasurementExtensions.TargetGNSSInstrumentSetup(this);
            }
        }

        /// <summary>
        /// Chains to the protected constructor first, so isEnabled is already true before the null
        /// check; a null baseline throws before BoxedObject is ever assigned.
        /// </summary>
        public GNSSBaselineViewModel(Alrinor.Sprout.Dom.Gnss.GNSSBaseline boxedObject) : 
                this() {
                                if (boxedObject == null)
                                    throw new System.ArgumentNullException("boxedObject");

                                this.BoxedObject = boxedObject;
        }
        
        /// <summary>
        /// Sets the only default this class gives its fields; the other view-model-only fields keep
        /// their type defaults.
        /// </summary>
        protected GNSSBaselineViewModel() {
            this.isEnabled = true;
        }
        
        /// <summary>
        /// object.Equals boxes both TimeSpans and compares their values, so assigning the same
        /// duration raises no change.
        /// </summary>
        public System.TimeSpan OccupationTime {
            get {
                return this.occupationTime;
            }
            set {
                if (!object.Equals(value, this.occupationTime)) {
                    this.occupationTime = value;
                    this.RaisePropertyChangedEvent(((string)(@"OccupationTime")));
                }
            }
        }
        
        /// <summary>
        /// On interface types != is a reference comparison, so only a different instance raises a
        /// change.
        /// </summary>
        public Alrinor.Sprout.Dom.Gnss.IGNSSDOP DOP {
            get {
                return this.dOP;
            }
            set {
                if (value != this.dOP) {
                    this.dOP = value;
                    this.RaisePropertyChangedEvent(((string)(@"DOP")));
                }
            }
        }
        
        public Alrinor.Sprout.Dom.Gnss.IGNSSDOP MinDOP {
            get {
                return this.minDOP;
            }
            set {
                if (value != this.minDOP) {
                    this.minDOP = value;
                    this.RaisePropertyChangedEvent(((string)(@"MinDOP")));
                }
            }
        }
        
        public Alrinor.Sprout.Dom.Gnss.IGNSSDOP MaxDOP {
            get {
                return this.maxDOP;
            }
            set {
                if (value != this.maxDOP) {
                    this.maxDOP = value;
                    this.RaisePropertyChangedEvent(((string)(@"MaxDOP")));
                }
            }
        }
        
        public Alrinor.Sprout.Dom.Gnss.IGNSSVelocity Velocity {
            get {
                return this.velocity;
            }
            set {
                if (value != this.velocity) {
                    this.velocity = value;
                    this.RaisePropertyChangedEvent(((string)(@"Velocity")));
                }
            }
        }
        
        /// <summary>
        /// Each constellation keeps its own field with the same reference-compare-then-notify
        /// setter; the Glonass, Galileo, Beidou and Qzss properties below follow it exactly.
        /// </summary>
        public Alrinor.Sprout.Dom.Gnss.IGNSSSvInfo GpsSvInfo {
            get {
                return this.gpsSvInfo;
            }
            set {
                if (value != this.gpsSvInfo) {
                    this.gpsSvInfo = value;
                    this.RaisePropertyChangedEvent(((string)(@"GpsSvInfo")));
                }
            }
        }
        
        public Alrinor.Sprout.Dom.Gnss.IGNSSSvInfo GlonassSvInfo {
            get {
                return this.glonassSvInfo;
            }
            set {
                if (value != this.glonassSvInfo) {
                    this.glonassSvInfo = value;
                    this.RaisePropertyChangedEvent(((string)(@"GlonassSvInfo")));
                }
            }
        }
        
        public Alrinor.Sprout.Dom.Gnss.IGNSSSvInfo GalileoSvInfo {
            get {
                return this.galileoSvInfo;
            }
            set {
                if (value != this.galileoSvInfo) {
                    this.galileoSvInfo = value;
                    this.RaisePropertyChangedEvent(((string)(@"GalileoSvInfo")));
                }
            }
        }
        
        public Alrinor.Sprout.Dom.Gnss.IGNSSSvInfo BeidouSvInfo {
            get {
                return this.beidouSvInfo;
            }
            set {
                if (value != this.beidouSvInfo) {
                    this.beidouSvInfo = value;
                    this.RaisePropertyChangedEvent(((string)(@"BeidouSvInfo")));
                }
            }
        }
        
        public Alrinor.Sprout.Dom.Gnss.IGNSSSvInfo QzssSvInfo {
            get {
                return this.qzssSvInfo;
            }
            set {
                if (value != this.qzssSvInfo) {
                    this.qzssSvInfo = value;
                    this.RaisePropertyChangedEvent(((string)(@"QzssSvInfo")));
                }
            }
        }

        /// <summary>
        /// Comparison rules are defined entirely by GNSSBaselineMetadata.AreEqual; this class adds
        /// none of its own.
        /// </summary>
        public bool Equals(Alrinor.Sprout.Dom.Gnss.IGNSSBaseline other) {
            return Alrinor.Sprout.Dom.Gnss.GNSSBaselineMetadata.AreEqual(this, other);
        }
    }
}
