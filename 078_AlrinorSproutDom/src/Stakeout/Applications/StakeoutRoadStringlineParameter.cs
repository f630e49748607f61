/*
 * A serializable stakeout road parameter that adds one stringline name to the state inherited from
 * StakeoutRoadParameter. The class-typed equality and hashing both combine the base result with
 * static builders that the static constructor compiles once and that include only StringlineName.
 * The setter calls the inherited ThrowIfReadOnly guard before storing. AsReadOnly and AsConstant
 * change the instance in place, while CreateWritableClone makes a new instance through the copy
 * constructor and CloneFrom.
 */
using System;
using System.Runtime.Serialization;

using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;

using Dom = Alrinor.Sprout.Dom;

namespace Alrinor.Sprout.Dom.Stakeout.Applications
{
	[Serializable]
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[MetadataTypeAttribute(typeof(StakeoutRoadStringlineParameterMetadata))]
	public sealed partial class StakeoutRoadStringlineParameter : StakeoutRoadParameter, IStakeoutRoadStringlineParameter
	{
        #region Constructors
        static StakeoutRoadStringlineParameter()
        {
            // The builders are compiled once per type and shared by every instance. They cover
            // only StringlineName, because Equals and GetHashCode handle the base fields
            // separately.
            EqualsBuilder = new EqualsBuilder<StakeoutRoadStringlineParameter>()
				.Include(a => a.StringlineName)
				.Compile();
            HashCodeBuilder = new HashCodeBuilder<StakeoutRoadStringlineParameter>()
				.Include(a => a.StringlineName)
				.Compile();
        }

        public StakeoutRoadStringlineParameter()
        { }
		#endregion
		
		#region Properties
        public string StringlineName
        {
            get { return this.stringlineName; }
            set { ThrowIfReadOnly(); this.stringlineName = value; }
        }
        #endregion
		
		#region Methods
		/// <summary>
		/// The base comparison runs first. If it fails, the result is false and the builder
		/// comparison never runs.
		/// </summary>
		public bool Equals(StakeoutRoadStringlineParameter other)
		{ return !base.Equals((StakeoutRoadParameter)other) ? false : EqualsBuilder.AreEqual(this, other); }

        /// <summary>
        /// An object of any other type becomes null through "as" and is then passed to the typed
        /// overload.
        /// </summary>
        public override bool Equals(object obj) { return this.Equals(obj as StakeoutRoadStringlineParameter); }
		
        /// <summary>
        /// Interface-typed comparison goes through the metadata class instead of the compiled class
        /// builder, so any implementation of the interface can match.
        /// </summary>
        public bool Equals(IStakeoutRoadStringlineParameter other) { return StakeoutRoadStringlineParameterMetadata.AreEqual(this, other); }

		/// <summary>
		/// The base hash seeds the builder, so the base state and StringlineName both feed the
		/// hash, matching what Equals compares.
		/// </summary>
		public override int GetHashCode()
        { return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode()); }
        #region Convenience Methods
        /// <summary>
        /// Returns the object as ReadOnly.
        /// </summary>
        /// <returns>StakeoutRoadStringlineParameter</returns>
        public StakeoutRoadStringlineParameter AsReadOnly()
        {            
            // No copy is made. The same instance is returned so the call can be chained.
            MakeReadOnly();
            return this;
        }

        /// <summary>
        /// Returns a constant
        /// </summary>
        /// <returns>StakeoutRoadStringlineParameter</returns>
        public StakeoutRoadStringlineParameter AsConstant()
        {
            MakeConstant();
            return this;
        }
		
        /// <summary>
        /// ": this()" runs the parameterless constructor first, and then CloneFrom copies the state
        /// of other.
        /// </summary>
        public StakeoutRoadStringlineParameter(StakeoutRoadStringlineParameter other)
            : this()
        {
            this.CloneFrom(other);
        }

		/// <summary>
        /// Returns a new writable copy of this object.
        /// </summary>
        /// <returns>StakeoutRoadStringlineParameter</returns>
        public StakeoutRoadStringlineParameter CreateWritableClone()
        {            
            return new StakeoutRoadStringlineParameter(this);
        }
		#endregion
		#endregion
		
		#region Fields
		private static EqualsBuilder<StakeoutRoadStringlineParameter> EqualsBuilder;
		private static HashCodeBuilder<StakeoutRoadStringlineParameter> HashCodeBuilder;
		/// <summary>
		/// The data contract serializes this field under the short name "sn". Changing that name
		/// would stop existing serialized data from mapping back onto this field.
		/// </summary>
		[DataMember(Name="sn")]
        private string stringlineName;
        #endregion
	}
}
