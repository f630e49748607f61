#pragma warning disable 1591

namespace Alrinor.Sprout.Dom.Tps.Applications
{
    using Alrinor.Sprout.Dom.Adjustment;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Utility;
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    
    /// <summary>
    /// IMetadataProvider for TPSTraverseApplication.
    /// </summary>
    [Serializable]
    [MetadataType(typeof(TPSTraverseApplicationMetadata))]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class TPSTraverseApplication : Alrinor.Sprout.Dom.ApplicationEntity, ITPSTraverseApplication, System.IEquatable<IApplication>, System.IEquatable<ITPSTraverseApplication>, System.IEquatable<TPSTraverseApplication> {
        
        private static EqualsBuilder<TPSTraverseApplication> EqualsBuilder;
        
        private static HashCodeBuilder<TPSTraverseApplication> HashCodeBuilder;
        
        [DataMember(Name="tid")]
        private string traverseId;
        
        [DataMember(Name="d")]
        private string description;
        
        [DataMember(Name="o")]
        private string @operator;
        
        [DataMember(Name="td")]
        private double totalDistance;
        
        [DataMember(Name="uuesa")]
        private bool useStartAzimuth;
        
        [DataMember(Name="uesa")]
        private double startAzimuth;
        
        [DataMember(Name="uueea")]
        private bool useEndAzimuth;
        
        [DataMember(Name="ueea")]
        private double endAzimuth;
        
        [DataMember(Name="ahds")]
        private double appliedHorizontalDistanceScale;
        
        [DataMember(Name="P")]
        private ITPSTraverseParameter parameter;
        
        [DataMember(Name="R")]
        private ITPSTraverseResult result;
        
        [DataMember(Name="TS")]
        private List<ITPSTraverseSetup> traverseSetups;
        
        [DataMember(Name="AR")]
        private IAdjustedTPSTraverseResult adjustedResult;
        
        public TPSTraverseApplication() {
            totalDistance = double.NaN;
            startAzimuth = double.NaN;
            endAzimuth = double.NaN;
            appliedHorizontalDistanceScale = 1.0;
            traverseSetups = new List<ITPSTraverseSetup>();
        }
        
        public TPSTraverseApplication(TPSTraverseApplication other) {
            totalDistance = double.NaN;
            startAzimuth = double.NaN;
            endAzimuth = double.NaN;
            appliedHorizontalDistanceScale = 1.0;
            traverseSetups = new List<ITPSTraverseSetup>();
            CloneFrom(other);
        }
        
        public string TraverseId {
            get {
                return this.traverseId;
            }
            set {
                this.ThrowIfReadOnly();
                this.traverseId = value;
            }
        }
        
        public string Description {
            get {
                return this.description;
            }
            set {
                this.ThrowIfReadOnly();
                this.description = value;
            }
        }
        
        public string Operator {
            get {
                return this.@operator;
            }
            set {
                this.ThrowIfReadOnly();
                this.@operator = value;
            }
        }
        
        public double TotalDistance {
            get {
                return this.totalDistance;
            }
            set {
                this.ThrowIfReadOnly();
                PositiveConstraint<double>.ThrowIfNotSatisfied(value);
                this.totalDistance = value;
            }
        }
        
        public bool UseStartAzimuth {
            get {
                return this.useStartAzimuth;
            }
            set {
                this.ThrowIfReadOnly();
                this.useStartAzimuth = value;
            }
        }
        
        public double StartAzimuth {
            get {
                return this.startAzimuth;
            }
            set {
                this.ThrowIfReadOnly();
                DoubleWrapConstraint.Ensure(ref value, 0, 6.283185307179586);
                this.startAzimuth = value;
            }
        }
        
        public bool UseEndAzimuth {
            get {
                return this.useEndAzimuth;
            }
            set {
                this.ThrowIfReadOnly();
                this.useEndAzimuth = value;
            }
        }
        
        public double EndAzimuth {
            get {
                return this.endAzimuth;
            }
            set {
                this.ThrowIfReadOnly();
                DoubleWrapConstraint.Ensure(ref value, 0, 6.283185307179586);
                this.endAzimuth = value;
            }
        }
        
        public double AppliedHorizontalDistanceScale {
            get {
                return this.appliedHorizontalDistanceScale;
            }
            set {
                this.ThrowIfReadOnly();
                PositiveConstraint<double>.ThrowIfNotSatisfied(value);
                this.appliedHorizontalDistanceScale = value;
            }
        }
        
        public ITPSTraverseParameter Parameter {
            get {
                return this.parameter;
            }
            set {
                this.ThrowIfReadOnly();
                this.parameter = value;
            }
        }
        
        public ITPSTraverseResult Result {
            get {
                return this.result;
            }
            set {
                this.ThrowIfReadOnly();
                this.result = value;
            }
        }
        
        public List<ITPSTraverseSetup> TraverseSetups {
            get {
                return this.traverseSetups;
            }
            private set {
                this.ThrowIfReadOnly();
                this.traverseSetups = value;
            }
        }
        
        public IAdjustedTPSTraverseResult AdjustedResult {
            get {
                return this.adjustedResult;
            }
            set {
                this.ThrowIfReadOnly();
                this.adjustedResult = value;
            }
        }
        
        // The names under which ITPSTraverseApplication and its metadata read the same values.
        public ITPSTraverseParameter TraverseParameter {
            get { return this.Parameter; }
            set { this.Parameter = value; }
        }

        public ITPSTraverseResult TraverseResult {
            get { return this.Result; }
            set { this.Result = value; }
        }

        public List<ITPSTraverseSetup> Setups {
            get { return this.TraverseSetups; }
        }

        public IAdjustedTPSTraverseResult AdjustedTraverseResult {
            get { return this.AdjustedResult; }
            set { this.AdjustedResult = value; }
        }

        public bool IncludeCalculatedOffsetsForOrientation { get; set; }

        public bool IncludeCalculatedOffsetsForSetups { get; set; }

        public bool IncludeGeometryInformation { get; set; }

        public double MinimumHorizontalAngleDifference { get; set; }

        public double MinimumVerticalAngleDifference { get; set; }

        public double MinimumDirectDistance { get; set; }

        public bool Equals(TPSTraverseApplication other) {
            if (base.Equals(other)) {
                return EqualsBuilder.AreEqual(this, other);
            }
            return false;
        }
        
        public override bool Equals(object obj) {
            return Equals(obj as TPSTraverseApplication);
        }

        public bool Equals(ITPSTraverseApplication other)
        {
            return TPSTraverseApplicationMetadata.AreEqual(this, other);
        }

        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }

        static TPSTraverseApplication() {
            HashCodeBuilder = new HashCodeBuilder<TPSTraverseApplication>().Include(t => t.TraverseId).Include(t => t.Description).Include(t => t.Operator).Include(t => t.TotalDistance).Include(t => t.UseStartAzimuth).Include(t => t.StartAzimuth).Include(t => t.UseEndAzimuth).Include(t => t.EndAzimuth).Include(t => t.AppliedHorizontalDistanceScale).Include(t => t.Parameter).Include(t => t.Result).Compile();
            EqualsBuilder = new EqualsBuilder<TPSTraverseApplication>().Include(t => t.TraverseId).Include(t => t.Description).Include(t => t.Operator).Include(t => t.TotalDistance).Include(t => t.UseStartAzimuth).Include(t => t.StartAzimuth).Include(t => t.UseEndAzimuth).Include(t => t.EndAzimuth).Include(t => t.AppliedHorizontalDistanceScale).Include(t => t.Parameter).Include(t => t.Result).Compile();
        }
        
        /// <summary>
        /// IMetadataProvider makes this instance of TPSTraverseApplication read only.
        /// </summary>
        /// <returns>Returns this instance.</returns>
        public TPSTraverseApplication AsReadOnly() {
            this.MakeReadOnly();
            return this;
        }
        
        /// <summary>
        /// IMetadataProvider locks this instance of TPSTraverseApplication.
        /// </summary>
        /// <returns>Returns this instance.</returns>
        public TPSTraverseApplication AsConstant() {
            this.MakeConstant();
            return this;
        }
        
        /// <summary>
        /// IMetadataProvider creates a mutable clone from this instance of TPSTraverseApplication.
        /// </summary>
        /// <returns>Returns a mutable clone instance.</returns>
        public TPSTraverseApplication CreateWritableClone() {
            return new TPSTraverseApplication(this);
        }
    }
}
#pragma warning restore 1591
