namespace Alrinor.Sprout.Dom {
    using System;
    using System.Linq.Expressions;
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Utility;

    /// <summary>
    /// Provides a result.
    /// </summary>
    [Serializable]
    [MetadataType(typeof(ResultMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public abstract class Result : Entity, IResult {
        
        [DataMember(Name="n")]
        private String name;

        [DataMember(Name="k")]
        private String resultKind;

        [DataMember(Name="dt")]
        private DateTime created;

        [DataMember(Name="bk")]
        private String blobKey;

        private static readonly EqualsBuilder<Result> EqualsBuilder = 
            new EqualsBuilder<Result>()
                .Include(a => a.Name)
                .Include(a => a.ResultKind)
                .Include(a => a.Created)
                .Compile();
        
        private static readonly HashCodeBuilder<Result> HashCodeBuilder = 
            new HashCodeBuilder<Result>()
                .Include(a => a.Name)
                .Include(a => a.ResultKind)
                .Include(a => a.Created)
                .Compile();
        
        /// <summary>
        /// Initializes a new instance of <see cref="Result"/>. For internal
        /// use only.
        /// </summary>
        protected Result() : 
                base() {
            this.created = DateTime.Now;
        }
        
        /// <summary>
        /// Initializes a new instance of <see cref="Result"/>. For internal
        /// use only.
        /// </summary>
        protected Result(Result other) : 
                this() {
            this.CloneFrom(other);
        }
        
        /// <inheritdoc />
        public String Name {
            get {
                return this.name;
            }
            set {
                this.ThrowIfReadOnly();
                // Validate against all enforced constraints.
                NotNullConstraint.ThrowIfNotSatisfied(value);
                NotEmptyConstraint.ThrowIfNotSatisfied(value);

                this.name = value;
            }
        }
        
        /// <inheritdoc />
        public String ResultKind {
            get {
                return this.resultKind;
            }
            set {
                this.ThrowIfReadOnly();
                // Validate against all enforced constraints.
                NotNullConstraint.ThrowIfNotSatisfied(value);

                this.resultKind = value;
            }
        }
        
        /// <inheritdoc />
        public DateTime Created {
            get {
                return this.created;
            }
            set {
                this.ThrowIfReadOnly();

                this.created = value;
            }
        }
        
        /// <inheritdoc />
        public String BlobKey {
            get {
                return this.blobKey;
            }
            set {
                base.ThrowIfReadOnly();

                this.blobKey = value;
            }
        }
        
        /// <inheritdoc />
        public Boolean Equals(Result other) {
            if (!base.Equals(other)) {
                return false;
            }
            return EqualsBuilder.AreEqual(this, other);
        }
        
        /// <inheritdoc />
        public override Boolean Equals(object obj) {
            return this.Equals(obj as Result);
        }

        /// <inheritdoc />
        public Boolean Equals(IResult other) {
            return ResultMetadata.AreEqual(this, other);
        }
        
        /// <inheritdoc />
        public override Int32 GetHashCode() {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }
    }
}
