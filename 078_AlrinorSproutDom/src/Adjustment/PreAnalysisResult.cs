namespace Alrinor.Sprout.Dom.Adjustment
{
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>
    /// 概略調整結果情報クラスです。
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [Serializable]
    [MetadataType(typeof(PreAnalysisResultMetadata))]
    public sealed class PreAnalysisResult : DomainObject, IPreAnalysisResult, IMetadataProvider, IEquatable<IPreAnalysisResult>, IEquatable<PreAnalysisResult>
    {
        static readonly EqualsBuilder<PreAnalysisResult> EqualsBuilder = new EqualsBuilder<PreAnalysisResult>().Compile();

        static readonly HashCodeBuilder<PreAnalysisResult> HashCodeBuilder = new HashCodeBuilder<PreAnalysisResult>().Compile();

        /// <summary>
        /// 疑わしい観測値の情報のリストを保持します。
        /// </summary>
        [DataMember(Name = "SO")]
        List<ISuspiciousObservation> suspiciousObservations;

        /// <summary>
        /// 調整エラー情報のリストを保持します。
        /// </summary>
        [DataMember(Name = "AE")]
        List<IAdjustmentError> adjustmentErrors;

        /// <summary>
        /// 同一の可能性がある観測値情報のリストを保持します。
        /// </summary>
        [DataMember(Name = "PIM")]
        List<IPossibleIdenticalMeasurement> possibleIdenticalMeasurements;

        /// <summary>
        /// 同一の可能性がある点の情報のリストを保持します。
        /// </summary>
        [DataMember(Name = "PIP")]
        List<IPossibleIdenticalPoint> possibleIdenticalPoints;

        /// <summary>
        /// 疑わしい観測値の情報のリストを返す、設定する。
        /// </summary>
        public List<ISuspiciousObservation> SuspiciousObservations
        {
            get => this.suspiciousObservations;
            set { base.ThrowIfReadOnly(); this.suspiciousObservations = value; }
        }

        /// <summary>
        /// 調整エラー情報のリストを返す、設定する。
        /// </summary>
        public List<IAdjustmentError> AdjustmentErrors
        {
            get => this.adjustmentErrors;
            set { base.ThrowIfReadOnly(); this.adjustmentErrors = value; }
        }

        /// <summary>
        /// 同一の可能性がある観測値情報のリストを返す、設定する。
        /// </summary>
        public List<IPossibleIdenticalMeasurement> PossibleIdenticalMeasurements
        {
            get => this.possibleIdenticalMeasurements;
            set { base.ThrowIfReadOnly(); this.possibleIdenticalMeasurements = value; }
        }

        /// <summary>
        /// 同一の可能性がある点の情報のリストを返す、設定する。
        /// </summary>
        public List<IPossibleIdenticalPoint> PossibleIdenticalPoints
        {
            get => this.possibleIdenticalPoints;
            set { base.ThrowIfReadOnly(); this.possibleIdenticalPoints = value; }
        }

        /// <summary>
        /// 概略調整結果情報のコンストラクタです。
        /// </summary>
        public PreAnalysisResult()
        {
        }

        /// <summary>
        /// 概略調整結果情報のコピーコンストラクタです。
        /// </summary>
        /// <param name="other">概略調整結果情報。</param>
        public PreAnalysisResult(PreAnalysisResult other)
        {
            base.CloneFrom(other);
        }

        /// <inheritdoc/>
        public bool Equals(PreAnalysisResult other)
        {
            return this.GetType() == other?.GetType() && EqualsBuilder.AreEqual(this, other);
        }

        /// <inheritdoc/>
        public override bool Equals(object obj)
        {
            return this.Equals(obj as PreAnalysisResult);
        }

        /// <inheritdoc/>
        public bool Equals(IPreAnalysisResult other)
        {
            return PreAnalysisResultMetadata.AreEqual(this, other);
        }

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, this.GetType().GetHashCode());
        }

        /// <summary>
        /// このインスタンスを読み取り専用インスタンスに更新して、<see cref="SuspiciousObservations"/>、<see cref="AdjustmentErrors"/>、<see cref="PossibleIdenticalMeasurements"/>、および<see cref="PossibleIdenticalPoints"/> プロパティへのセットが禁止されます。
        /// </summary>
        public PreAnalysisResult AsReadOnly()
        {
            this.MakeReadOnly();

            return this;
        }

        /// <summary>
        /// このインスタンスを読み取り専用インスタンスに更新して、<see cref="SuspiciousObservations"/>、<see cref="AdjustmentErrors"/>、<see cref="PossibleIdenticalMeasurements"/>、および<see cref="PossibleIdenticalPoints"/> プロパティへのセットが禁止されます。
        /// </summary>
        public PreAnalysisResult AsConstant()
        {
            this.MakeConstant();

            return this;
        }

        /// <summary>
        /// この <see cref="PreAnalysisResult"/> のコピーを作成します。
        /// </summary>
        public PreAnalysisResult CreateWritableClone()
        {
            return new PreAnalysisResult(this);
        }
    }
}
