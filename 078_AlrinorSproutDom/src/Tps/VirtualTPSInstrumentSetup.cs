using NLog;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Geometry;
using static System.Math;
using Alrinor.Sprout.Dom;

namespace Alrinor.Sprout.Dom.Tps
{
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [Alrinor.Sprout.Model.MetadataTypeAttribute(typeof(TPSInstrumentSetupMetadata))]
    public class VirtualTPSInstrumentSetup : Alrinor.Sprout.Dom.Setup, Alrinor.Sprout.Dom.Tps.ITPSInstrumentSetup, System.IEquatable<VirtualTPSInstrumentSetup>
    {
        /// <summary>ハーフターン観測における第1視準方向の望遠鏡の方位角 (内部フィールド)</summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "oria")]
        private double orientationAzimuth;

        /// <summary>セットアップ時の望遠鏡の方位角 (内部フィールド)</summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "soria")]
        private double setupOrientationAzimuth;

        /// <summary>この計測で使用する観測点座標（このプロパティは読取専用です）。(内部フィールド)</summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "SP")]
        private Alrinor.Sprout.Dom.IPosition setupPosition;

        /// <summary>計測で使用した観測点 (内部フィールド)</summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "STP")]
        private Alrinor.Sprout.Dom.ITechnicalPoint setupTechnicalPoint;

        /// <summary>計測で使用した既知点（このプロパティは読取専用です）。(内部フィールド)</summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "SRCP")]
        private Alrinor.Sprout.Dom.IPosition sourcePosition;

        /// <summary>計測で使用した既知点 (内部フィールド)</summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "SRCTP")]
        private Alrinor.Sprout.Dom.ITechnicalPoint sourceTechnicalPoint;

        /// <summary>このクラスの提供する提供する一部プロパティの最終構造</summary>
        private static Alrinor.Sprout.Utility.EqualsBuilder<Alrinor.Sprout.Dom.Tps.VirtualTPSInstrumentSetup> EqualsBuilder;

        /// <summary>このクラスの提供する提供する一部プロパティの最終構造</summary>
        private static Alrinor.Sprout.Utility.HashCodeBuilder<Alrinor.Sprout.Dom.Tps.VirtualTPSInstrumentSetup> HashCodeBuilder;

        [System.Runtime.Serialization.DataMemberAttribute(Name = "orias")]
        private Alrinor.Sprout.Dom.Tps.OrientationAzimuthSource orientationAzimuthSource;

        [System.Runtime.Serialization.DataMemberAttribute(Name = "dar")]
        private double deltaAngleRight;

        [System.Runtime.Serialization.DataMemberAttribute(Name = "sdoria")]
        private double sdOrientationAzimuth;

        [System.Runtime.Serialization.DataMemberAttribute(Name = "ih")]
        private double instrumentHeight;

        [System.Runtime.Serialization.DataMemberAttribute(Name = "cpa")]
        private double centeringPositionAccuracy;

        [System.Runtime.Serialization.DataMemberAttribute(Name = "cha")]
        private double centeringHeightAccuracy;

        [System.Runtime.Serialization.DataMemberAttribute(Name = "II")]
        private Alrinor.Sprout.Dom.Tps.ITPSInstrumentInfo instrumentInfo;

        [System.Runtime.Serialization.DataMemberAttribute(Name = "ahds")]
        private double appliedHorizontalDistanceScale;

        [System.Runtime.Serialization.DataMemberAttribute(Name = "srcoria")]
        private double sourceOrientationAzimuth;

        [System.Runtime.Serialization.DataMemberAttribute(Name = "srcorias")]
        private Alrinor.Sprout.Dom.Tps.OrientationAzimuthSource sourceOrientationAzimuthSource;

        [System.Runtime.Serialization.DataMemberAttribute(Name = "SA")]
        private Alrinor.Sprout.Dom.Tps.Applications.ITPSSetupApplication setupApplication;

        [System.Runtime.Serialization.DataMemberAttribute(Name = "SOA")]
        private Alrinor.Sprout.Dom.Tps.Applications.ITPSSetsOfAnglesApplication setsOfAnglesApplication;

        [System.Runtime.Serialization.DataMemberAttribute(Name = "MFA")]
        private System.Collections.Generic.List<Alrinor.Sprout.Dom.Tps.Applications.ITPSMeasureForesightApplication> measureForesightApplications;

        [System.Runtime.Serialization.DataMemberAttribute(Name = "t")]
        private Alrinor.Sprout.Math.Matrix4D? transform;

        #region Interface Alrinor.Sprout.Dom.Tps.ITPSInstrumentSetup

        /// <summary>ハーフターン観測における第1視準方向の望遠鏡の方位角</summary>
        public double OrientationAzimuth {
            get {
                return orientationAzimuth;
            }
            set {
                this.ThrowIfReadOnly();
                
                Alrinor.Sprout.Model.Constraints.DoubleWrapConstraint.Ensure(ref value, -System.Math.PI * 2, System.Math.PI * 2);
                
                orientationAzimuth = value;
                if ((this.TechnicalPoint.IsSetup())) {
                    
                    setupOrientationAzimuth = value;
                }
            }
        }

        /// <summary>望遠鏡の方位角</summary>
        public double SetupOrientationAzimuth {
            get {
                return setupOrientationAzimuth;
            }
        }

        /// <summary>この計測で使用する観測点座標（このプロパティは読取専用です）。</summary>
        public Alrinor.Sprout.Dom.IPosition SetupPosition {
            get {
                Alrinor.Sprout.Dom.ITechnicalPoint tp = SetupTechnicalPoint;
                if ((tp != null) && (tp.Position != null) && (tp.Position != setupPosition)) {
                    setupPosition = tp.Position;
                }
                return setupPosition; 
            }
        }

        /// <summary>計測で使用した観測点</summary>
        public Alrinor.Sprout.Dom.ITechnicalPoint SetupTechnicalPoint {
            get {
                RefreshConsistency();
                return setupTechnicalPoint;
            }
        }

        /// <summary>計測で使用した既知点（このプロパティは読取専用です）。</summary>
        public Alrinor.Sprout.Dom.IPosition SourcePosition {
            get {
                return sourcePosition;
            }
        }

        /// <summary>計測で使用した既知点</summary>
        public Alrinor.Sprout.Dom.ITechnicalPoint SourceTechnicalPoint {
            get {
                RefreshConsistency();
                return sourceTechnicalPoint;
            }
        }

        /// <summary>計測で使用した観測点</summary>
        public override Alrinor.Sprout.Dom.ITechnicalPoint TechnicalPoint {
            get {
                return base.TechnicalPoint;
            }
            set {
                this.ThrowIfReadOnly();
                Alrinor.Sprout.Dom.ITechnicalPoint obj = TechnicalPoint;

                if ((value != null) && (value.Position != null)) {
                    if (value.IsSetup()) {
                        // only orientations can be used!
                        setupTechnicalPoint = value;
                        setupPosition = CloneFactoryExtensions.Clone<Alrinor.Sprout.Dom.IPosition>(setupTechnicalPoint.Position);
                        setupOrientationAzimuth = orientationAzimuth;
                    }
                    if ((obj == null)) {
                        sourceTechnicalPoint = null;
                        sourcePosition = null;
                    } else if ((this.IsTransient() || !obj.IsTransient()) && (value.PointRole != obj.PointRole) && !value.IsIdentical(sourceTechnicalPoint)) {
                        sourceTechnicalPoint = obj;
                        sourcePosition = CloneFactoryExtensions.Clone<Alrinor.Sprout.Dom.IPosition>(sourceTechnicalPoint.Position);
                    }
                }
                base.TechnicalPoint = value;
            }
        }

        /// <summary>
        /// Resets the setup technical point.
        /// </summary>
        public void ResetSetupTechnicalPoint() {
            setupTechnicalPoint = null;
        }
        
        /// <summary>
        /// Resets the source technical point.
        /// </summary>
        public void ResetSourceTechnicalPoint() {
            sourceTechnicalPoint = null;
        }

        /// <summary>
        /// Serialize: Refresh the SetupTechnicalPoint + SourceTechnicalPoint fields from the current TechnicalPoint.
        /// </summary>
        /// <param name="context"></param>
        [System.Runtime.Serialization.OnSerializingAttribute()]
        private void RefreshConsistency(StreamingContext context = default(StreamingContext)) {
            ITechnicalPoint tp = TechnicalPoint;
            if (!(tp is IEntity)) {
                // only entities can be used!
                return;
            }
            if (tp.IsTransient()) {
                return;
            }
            if ((setupTechnicalPoint != tp) && tp.IsSetup()) {
                // only orientations can be used!
                setupTechnicalPoint = tp;
            }
            if ((sourceTechnicalPoint != tp) && tp.IsIdentical(sourceTechnicalPoint)) {
                sourceTechnicalPoint = tp;
            }
        }

        #endregion

        /// <summary>Initializes a new instance of the <see cref="Alrinor.Sprout.Dom.Tps.VirtualTPSInstrumentSetup"/> class.</summary>
        public VirtualTPSInstrumentSetup() {
            orientationAzimuth = double.NaN;
            setupOrientationAzimuth = double.NaN;
            orientationAzimuthSource = Alrinor.Sprout.Dom.Tps.OrientationAzimuthSource.Setup;
            deltaAngleRight = double.NaN;
            sdOrientationAzimuth = double.NaN;
            instrumentHeight = double.NaN;
            centeringPositionAccuracy = double.NaN;
            centeringHeightAccuracy = double.NaN;
            appliedHorizontalDistanceScale = 1.0D;
            sourceOrientationAzimuth = double.NaN;
        }

        /// <summary>Initializes a new instance of the <see cref="Alrinor.Sprout.Dom.Tps.VirtualTPSInstrumentSetup"/> class.</summary>
        /// <param name="other">The <see cref="Alrinor.Sprout.Dom.Tps.VirtualTPSInstrumentSetup"/> used to initialize property values.</param>
        public VirtualTPSInstrumentSetup(VirtualTPSInstrumentSetup other) {
            orientationAzimuth = double.NaN;
            setupOrientationAzimuth = double.NaN;
            orientationAzimuthSource = Alrinor.Sprout.Dom.Tps.OrientationAzimuthSource.Setup;
            deltaAngleRight = double.NaN;
            sdOrientationAzimuth = double.NaN;
            instrumentHeight = double.NaN;
            centeringPositionAccuracy = double.NaN;
            centeringHeightAccuracy = double.NaN;
            appliedHorizontalDistanceScale = 1.0D;
            sourceOrientationAzimuth = double.NaN;
            this.CloneFrom(other);
        }

        /// <summary>方位角の取得元</summary>
        public Alrinor.Sprout.Dom.Tps.OrientationAzimuthSource OrientationAzimuthSource {
            get {
                return orientationAzimuthSource;
            }
            set {
                this.ThrowIfReadOnly();
                orientationAzimuthSource = value;
            }
        }

        /// <summary>ハーフターン観測における見通し線左右の望遠鏡の方位角の差</summary>
        public double DeltaAngleRight {
            get {
                return deltaAngleRight;
            }
            set {
                this.ThrowIfReadOnly();
                
                Alrinor.Sprout.Model.Constraints.DoubleWrapConstraint.Ensure(ref value, -System.Math.PI * 2, System.Math.PI * 2);
                
                deltaAngleRight = value;
            }
        }

        /// <summary>この計測で使用した視準⽅向の標準偏差</summary>
        public double SdOrientationAzimuth {
            get {
                return sdOrientationAzimuth;
            }
            set {
                this.ThrowIfReadOnly();
                sdOrientationAzimuth = value;
            }
        }

        /// <summary>器械高</summary>
        public double InstrumentHeight {
            get {
                return instrumentHeight;
            }
            set {
                this.ThrowIfReadOnly();
                instrumentHeight = value;
            }
        }

        /// <summary>この計測で使用した観測点の求心位置精度</summary>
        public double CenteringPositionAccuracy {
            get {
                return centeringPositionAccuracy;
            }
            set {
                ThrowIfReadOnly();
                
                Alrinor.Sprout.Model.Constraints.PositiveConstraint<double>.ThrowIfNotSatisfied(value);

                centeringPositionAccuracy = value;
            }
        }

        /// <summary>この計測で使用した観測点の求心高さ精度</summary>
        public double CenteringHeightAccuracy {
            get {
                return centeringHeightAccuracy;
            }
            set {
                this.ThrowIfReadOnly();
                centeringHeightAccuracy = value;
            }
        }

        /// <summary>この計測を行うのに使用した器械の情報</summary>
        public Alrinor.Sprout.Dom.Tps.ITPSInstrumentInfo InstrumentInfo {
            get {
                return instrumentInfo;
            }
            set {
                this.ThrowIfReadOnly();
                instrumentInfo = value;
            }
        }

        /// <summary>実際に適用された水平距離の倍率補正</summary>
        public double AppliedHorizontalDistanceScale {
            get {
                return appliedHorizontalDistanceScale;
            }
            set {
                this.ThrowIfReadOnly();
                Alrinor.Sprout.Model.Constraints.PositiveConstraint<double>.ThrowIfNotSatisfied(value);
                appliedHorizontalDistanceScale = value;
            }
        }

        /// <summary>Source Orientation。</summary>
        public double SourceOrientationAzimuth {
            get {
                return sourceOrientationAzimuth;
            }
            set {
                this.ThrowIfReadOnly();
                sourceOrientationAzimuth = value;
            }
        }

        /// <summary>Source Orientation Mode。</summary>
        public Alrinor.Sprout.Dom.Tps.OrientationAzimuthSource SourceOrientationAzimuthSource {
            get {
                return sourceOrientationAzimuthSource;
            }
            set {
                ThrowIfReadOnly();
                
                sourceOrientationAzimuthSource = value;
            }
        }

        /// <summary>このセットアップで利用したセットアップ・アプリケーション</summary>
        public Alrinor.Sprout.Dom.Tps.Applications.ITPSSetupApplication SetupApplication {
            get {
                return setupApplication;
            }
            set {
                this.ThrowIfReadOnly();
                setupApplication = value;
            }
        }

        /// <summary>このセットアップで利用したセット・オブ・アングル・アプリケーション</summary>
        public Alrinor.Sprout.Dom.Tps.Applications.ITPSSetsOfAnglesApplication SetsOfAnglesApplication {
            get {
                return setsOfAnglesApplication;
            }
            set {
                ThrowIfReadOnly();
                
                setsOfAnglesApplication = value;
            }
        }

        /// <summary>このセットアップで利用したミュージャー・フォアサイト・アプリケーション</summary>
        public System.Collections.Generic.List<Alrinor.Sprout.Dom.Tps.Applications.ITPSMeasureForesightApplication> MeasureForesightApplications {
            get {
                return measureForesightApplications;
            }
            set {
                ThrowIfReadOnly();
                measureForesightApplications = value;
            }
        }

        /// <summary>変換行列</summary>
        public Alrinor.Sprout.Math.Matrix4D? Transform {
            get {
                return transform;
            }
            set {
                ThrowIfReadOnly();
                transform = value;
            }
        }

        #region System.IEquatable<Alrinor.Sprout.Dom.Tps.VirtualTPSInstrumentSetup> Members

        /// <summary>Determines whether the specified <see cref="System.Object"/> is equal to this instance.</summary>
        /// <param name="obj">The <see cref="System.Object"/> to compare with this instance.</param>
        /// <returns>
        ///  <c>true</c> if the specified <see cref="VirtualTPSInstrumentSetup"/> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj) {
            return Equals(obj as VirtualTPSInstrumentSetup);
        }

        /// <summary>Determines whether the specified <see cref="Alrinor.Sprout.Dom.Tps.VirtualTPSInstrumentSetup"/> is equal to this instance.</summary>
        /// <param name="other">Another <see cref="Alrinor.Sprout.Dom.Tps.VirtualTPSInstrumentSetup"/> which is checked for being equal to this instance.</param>
        /// <returns>
        ///  <c>true</c> if the specified <see cref="Alrinor.Sprout.Dom.Tps.VirtualTPSInstrumentSetup"/> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(VirtualTPSInstrumentSetup other) {
            if (!(base.Equals((Alrinor.Sprout.Dom.Setup)other))) {
                return false;
            } else {
                return EqualsBuilder.AreEqual(this, other);
            }
        }

        #endregion

        #region Interface Alrinor.Sprout.Dom.Tps.ITPSInstrumentSetup

        /// <summary>入力したTPSインストラメント・セットアップが現在のインスタンスと等しいかどうかを判定します</summary>
        /// <param name="other">入力したTPSインストラメント・セットアップ</param>
        public bool Equals(Alrinor.Sprout.Dom.Tps.ITPSInstrumentSetup other) {
            return TPSInstrumentSetupMetadata.AreEqual(this, other);
        }

        #endregion

        /// <summary>Returns the hash code for this instance.</summary>
        /// <returns>A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table. </returns>
        public override int GetHashCode() {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }

        /// <summary>Method <c>AsReadOnly</c>.</summary>
        public VirtualTPSInstrumentSetup AsReadOnly() {
            this.MakeReadOnly();

            return this;
        }

        /// <summary>AsConstant method</summary>
        public VirtualTPSInstrumentSetup AsConstant() {
            MakeConstant();
            return this;
        }

        static VirtualTPSInstrumentSetup() {
            EqualsBuilder = new EqualsBuilder<VirtualTPSInstrumentSetup>()
                .Include(o => o.OrientationAzimuthSource)
                .Include(o => o.OrientationAzimuth)
                .Include(o => o.DeltaAngleRight)
                .Include(o => o.SdOrientationAzimuth)
                .Include(o => o.InstrumentHeight)
                .Include(o => o.CenteringPositionAccuracy)
                .Include(o => o.CenteringHeightAccuracy)
                .Include(o => o.InstrumentInfo)
                .Include(o => o.AppliedHorizontalDistanceScale)
                .Include(o => o.SetupApplication)
                .Include(o => o.SetsOfAnglesApplication)
                .Include(o => o.MeasureForesightApplications)
                .Include(o => o.Transform)
                .Compile();
            HashCodeBuilder = new HashCodeBuilder<VirtualTPSInstrumentSetup>()
                .Include(o => o.OrientationAzimuthSource)
                .Include(o => o.OrientationAzimuth)
                .Include(o => o.DeltaAngleRight)
                .Include(o => o.SdOrientationAzimuth)
                .Include(o => o.InstrumentHeight)
                .Include(o => o.CenteringPositionAccuracy)
                .Include(o => o.CenteringHeightAccuracy)
                .Include(o => o.InstrumentInfo)
                .Include(o => o.AppliedHorizontalDistanceScale)
                .Include(o => o.SetupApplication)
                .Include(o => o.SetsOfAnglesApplication)
                .Include(o => o.MeasureForesightApplications)
                .Include(o => o.Transform)
                .Compile();
        }
    }
}
