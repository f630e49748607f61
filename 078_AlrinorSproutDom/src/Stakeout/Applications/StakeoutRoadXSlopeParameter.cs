/*
 * A serializable stakeout road parameter that adds left and right stringline names to the state
 * inherited from StakeoutRoadParameter. Both setters call the inherited ThrowIfReadOnly guard
 * before storing. AsReadOnly and AsConstant change the instance in place and return it, while
 * CreateWritableClone builds a separate instance through the copy constructor and CloneFrom.
 * Class-typed equality checks the base first and then the static EqualsBuilder. Interface-typed
 * equality goes through StakeoutRoadXSlopeParameterMetadata, which compares both names and then
 * the base parameter fields.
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
	[MetadataTypeAttribute(typeof(StakeoutRoadXSlopeParameterMetadata))]
	public sealed class StakeoutRoadXSlopeParameter : StakeoutRoadParameter, IStakeoutRoadXSlopeParameter
	{
	
		#region Constructors
        public StakeoutRoadXSlopeParameter()
        { }
		
		/// <summary>
        /// Copy Constructor for Writable Objects
        /// </summary>
        public StakeoutRoadXSlopeParameter(StakeoutRoadXSlopeParameter other) { CloneFrom(other); }
		#endregion
		
        #region Properties
        public string LeftStringlineName
        {
            get { return this.leftStringlineName; }
            // The two names are independent. Nothing here requires them to differ or be non-null,
            // and the metadata registers both with empty constraint sets.
            set { ThrowIfReadOnly(); this.leftStringlineName = value; }
        }
		
        public string RightStringlineName
        {
            get { return this.rightStringlineName; }
            set { ThrowIfReadOnly(); this.rightStringlineName = value; }
        }
        #endregion
		
		#region Methods
		/// <summary>
		/// If the base comparison fails, the result is false and the builder comparison never runs.
		/// </summary>
		public bool Equals(StakeoutRoadXSlopeParameter other)
		{ return !base.Equals((StakeoutRoadParameter)other) ? false : EqualsBuilder.AreEqual(this, other); }

        /// <summary>
        /// An object that is not this class becomes null through "as" before it reaches the typed
        /// overload.
        /// </summary>
        public override bool Equals(object obj) { return this.Equals(obj as StakeoutRoadXSlopeParameter); }
		
        /// <summary>
        /// The comparison runs through the metadata class. The left and right names are checked
        /// first, then the fields of StakeoutRoadParameterMetadata, so any implementation of the
        /// interface can be equal.
        /// </summary>
        public bool Equals(IStakeoutRoadXSlopeParameter other) { return StakeoutRoadXSlopeParameterMetadata.AreEqual(this, other); }

		/// <summary>
		/// The base hash seeds the builder, so inherited state is part of the result.
		/// </summary>
		public override int GetHashCode()
        { return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode()); }

		#region Convenience Methods
        /// <summary>
        /// Returns the object as ReadOnly.
        /// </summary>
        /// <returns>StakeoutRoadXSlopeParameter</returns>
        public StakeoutRoadXSlopeParameter AsReadOnly()
        {            
            // The instance is changed in place and returned for chaining, so no copy is made.
            MakeReadOnly();
            return this;
        }

        /// <summary>
        /// Returns a constant
        /// </summary>
        /// <returns>StakeoutRoadXSlopeParameter</returns>
        public StakeoutRoadXSlopeParameter AsConstant()
        {
            MakeConstant();
            return this;
        }
		
		/// <summary>
        /// Returns a new writable copy of this object.
        /// </summary>
        /// <returns>StakeoutRoadXSlopeParameter</returns>
        public StakeoutRoadXSlopeParameter CreateWritableClone()
        {            
            // The copy constructor calls CloneFrom on a new object, so the returned clone is a
            // different instance from this one.
            return new StakeoutRoadXSlopeParameter(this);
        }
		#endregion
		#endregion
		
		#region Fields
		private static EqualsBuilder<StakeoutRoadXSlopeParameter> EqualsBuilder;
		private static HashCodeBuilder<StakeoutRoadXSlopeParameter> HashCodeBuilder;
		/// <summary>
		/// The data contract serializes the two names under the short keys "lsn" and "rsn".
		/// Renaming those keys would break the mapping of existing serialized data.
		/// </summary>
		[DataMember(Name="lsn")]
        private string leftStringlineName;
        [DataMember(Name="rsn")]
        private string rightStringlineName;
        #endregion
	}
}
