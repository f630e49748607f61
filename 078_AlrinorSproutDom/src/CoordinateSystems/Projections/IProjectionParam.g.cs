namespace Alrinor.Sprout.Dom.CoordinateSystems.Projections {
    using System;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;

    /// <summary>
    /// Base class for generated ProjectionParam DOM adapters.
    /// </summary>
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(ProjectionParamMetadata))]
    public abstract class ProjectionParam : DomainObject, IProjectionParam, IMetadataProvider, IEquatable<IProjectionParam>, IEquatable<ProjectionParam> {
        /// <summary>
        /// Holds the static Equals builder method
        /// </summary>
        private static readonly EqualsBuilder<ProjectionParam> EqualsBuilder;

        /// <summary>
        /// Holds the static hash code builder method
        /// </summary>
        private static readonly HashCodeBuilder<ProjectionParam> HashCodeBuilder;

        /// <summary>
        ///  Initializes static members of the <see cref="ProjectionParam"/> class.
        /// </summary>
        static ProjectionParam() {
            EqualsBuilder = new EqualsBuilder<ProjectionParam>().Compile();
            HashCodeBuilder = new HashCodeBuilder<ProjectionParam>().Compile();
        }

        /// <summary>
        ///  Default constructor for serialization frameworks.
        /// </summary>
        protected ProjectionParam()
            : base() {
            // Do nothing.
        }

        /// <summary>
        /// Clone constructor.
        /// </summary>
        /// <param name="other">The other instance.</param>
        protected ProjectionParam(ProjectionParam other)
            : base(other) {
            this.CloneFrom(other);
        }

        /// <summary>
        /// Determines if this object is equal to another object.
        /// </summary>
        /// <param name="other">The instance to test.</param>
        /// <returns>True if the instance is the same as the other.</returns>
        public bool Equals(ProjectionParam other) {
            if (other == null || other.GetType() != this.GetType()) {
                return false;
            }

            return EqualsBuilder.AreEqual(this, other);
        }

        /// <summary>
        /// Determines if this object is equal to another object.  This overrides object.Equals.
        /// </summary>
        /// <param name="obj">The instance to test.</param>
        /// <returns>True if the instance is the same as the other.</returns>
        public override bool Equals(object obj) {
            return this.Equals(obj as ProjectionParam);
        }

        /// <summary>
        /// Determines if this object is equal to another object.
        /// </summary>
        /// <param name="other">The instance to test.</param>
        /// <returns>True if the instance is the same as the other.</returns>
        public bool Equals(IProjectionParam other) {
            return ProjectionParamMetadata.AreEqual(this, other);
        }

        /// <summary>
        /// Determines the hash code for this instance.
        /// </summary>
        /// <returns>The hash code.</returns>
        public override int GetHashCode() {
            return HashCodeBuilder.ComputeHashCode(this, this.GetType().GetHashCode());
        }
    }
}
