#pragma warning disable 1591

using System.CodeDom.Compiler;
using System.Runtime.Serialization;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Media;
using System.Collections;
using System.Collections.Generic;

namespace Alrinor.Sprout.Dom
{
    /// <summary>
    /// The precision and quality of a coordinate vector, or of the difference of two coordinate vectors.
    /// </summary>
    /// <remarks>
    /// Note that the covariance matrix used to convey preci-
    /// sion and quality here stores uncertainty measurements Q_ij, where
    /// i,j = 1,2,3 as described in IHE and accompanying reference papers
    /// on methods of adjustment.
    /// </remarks>
    [global::System.Serializable]
    [global::System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.1-SNAPSHOT")]
    [global::Alrinor.Sprout.Model.MetadataTypeAttribute(typeof(CoordinateQualityMetadata))]
    public sealed class CoordinateQuality : DomainObject, ICoordinateQuality, global::System.Collections.Generic.IEnumerable<double>, global::System.Collections.IEnumerable, global::Alrinor.Sprout.Model.IMetadataProvider, global::System.IEquatable<ICoordinateQuality>, global::System.IEquatable<CoordinateQuality>
    {
        /// <summary>
        /// A utility for generating a <see cref="System.String" />Version
        ///  representing this instance.
        /// </summary>
        static ToStringBuilder<CoordinateQuality> ToStringBuilder;

        /// <summary>
        /// A utility for generating a <see cref="System.Boolean" />Version
        ///  representing the equality of this instance compared
        ///  to another.
        /// </summary>
        static EqualsBuilder<CoordinateQuality> EqualsBuilder;

        /// <summary>
        /// A generator for the <see cref="System.Int32" />Version
        ///  hash value of this instance.
        /// </summary>
        static HashCodeBuilder<CoordinateQuality> HashCodeBuilder;



        /// <summary>
        /// Only meanError carries a DataMember attribute, under the name "m0"; the six Q fields
        /// have none, so whether they are serialized at all depends on how the base type is marked
        /// for data contracts.
        /// </summary>
        [global::System.Runtime.Serialization.DataMember(Name = "m0")]     //Added for the Transport of Empty (quality) objects
	    private double meanError;


        private double q11;


        private double q12;


        private double q13;


        private double q22;


        private double q23;


        private double q33;


		/// <summary>
		/// The RMSe
		/// </summary>
		public double MeanError
		{get { return meanError; } set { meanError = value; }}
		/// <summary>
		/// covariance
		/// </summary>
		public double Q11
		{get { return q11; } set { q11 = value; }}
		/// <summary>
		/// covariance
		/// </summary>
		public double Q12
		{get { return q12; } set { q12 = value; }}
		/// <summary>
		/// covariance
		/// </summary>
		public double Q13
		{get { return q13; } set { q13 = value; }}
		/// <summary>
		/// covariance
		/// </summary>
		public double Q22
		{get { return q22; } set { q22 = value; }}
		/// <summary>
		/// covariance
		/// </summary>
		public double Q23
		{get { return q23; } set { q23 = value; }}
		/// <summary>
		/// covariance
		/// </summary>
		public double Q33
		{get { return q33; } set { q33 = value; }}
		/// <summary>
		/// The standard deviations along X, Y and Z as stored; NaN when not computed.
		/// </summary>
		public double StandardDeviationX { get; set; } = double.NaN;
		public double StandardDeviationY { get; set; } = double.NaN;
		public double StandardDeviationZ { get; set; } = double.NaN;

        /// <summary>
        /// Sets up the builders for string form, equality and hash value.
        /// </summary>
        static CoordinateQuality()
        {
            // Equality compares all seven doubles, in the same order as the indexer and the
            // enumerator use.
            EqualsBuilder = new EqualsBuilder<CoordinateQuality>()
                .Include(x => x.MeanError)
                .Include(x => x.Q11)
                .Include(x => x.Q12)
                .Include(x => x.Q13)
                .Include(x => x.Q22)
                .Include(x => x.Q23)
                .Include(x => x.Q33)
                .Compile();

            // This list must name the same members as the EqualsBuilder above; adding a value to
            // one and not the other would let equal objects hash differently.
            HashCodeBuilder = new HashCodeBuilder<CoordinateQuality>()
                .Include(x => x.MeanError)
                .Include(x => x.Q11)
                .Include(x => x.Q12)
                .Include(x => x.Q13)
                .Include(x => x.Q22)
                .Include(x => x.Q23)
                .Include(x => x.Q33)
                .Compile();

            // The text form takes every public property, so a new public property shows up in
            // ToString without any change here.
            ToStringBuilder = new ToStringBuilder<CoordinateQuality>().IncludeAllPublic().Compile();
        }

		/// <summary>
        /// Returns a <see cref="System.String" />Version
        ///  representing this instance.
        /// </summary>
        public override global::System.String ToString()
        {
            return ToStringBuilder.Build((CoordinateQuality)this);
        }

		/// <summary>
        /// Returns whether or not this instance is equal to the specified instance.
        /// </summary>
        public bool Equals(CoordinateQuality other)
        {
            return EqualsBuilder.Build((CoordinateQuality)this, other);
        }


        /// <summary>
        /// Returns whether or not this instance is equal to the specified instance.
        /// </summary>
        public override bool Equals(object obj)
        {
            // Any ICoordinateQuality can compare equal to this instance, not only a
            // CoordinateQuality, so the hash must rest on the same seven values for equal objects
            // to land in the same bucket.
            return (obj is ICoordinateQuality) ?
                EqualsBuilder.Build((CoordinateQuality)this, (ICoordinateQuality)obj) : false;
        }

        /// <summary>
        /// Returns whether or not this instance is equal to the specified instance.
        /// </summary>
        public bool Equals(ICoordinateQuality other)
        {
            return EqualsBuilder.Build((CoordinateQuality)this, other);
        }

        /// <summary>
        /// Returns a hash value for this instance.
        /// </summary>
        public override int GetHashCode()
        {
            return HashCodeBuilder.Build((CoordinateQuality)this);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CoordinateQuality" /> class.
        /// </summary>
        public CoordinateQuality() : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CoordinateQuality" /> class,
        /// pre-initialized from another ICoordinateQuality.
        /// </summary>
        public CoordinateQuality(ICoordinateQuality quality) : base()
        {
            // With a null source, all seven values keep their default of zero instead of throwing.
            if (quality != null)
            {
                // Every value is copied one by one, so this instance does not share state with the
                // source.
                this.MeanError = quality.MeanError;
                this.Q11 = quality.Q11;
                this.Q12 = quality.Q12;
                this.Q13 = quality.Q13;
                this.Q22 = quality.Q22;
                this.Q23 = quality.Q23;
                this.Q33 = quality.Q33;
            }
        }

        /// <summary>
        /// Gets or sets the properties of interest as ordered elements of
        /// the instance.
        /// </summary>
		public double this[int index]
		{
		    get
		    {
		        // The index order is MeanError, Q11, Q12, Q13, Q22, Q23, Q33, so the valid range
		        // is 0 to 6. The enumerator yields the same order, and the setter below must keep
		        // it too.
		        switch(index)
		        {
		            case 0: 
						return MeanError;
					
		            case 1: 
						return Q11;
					
		            case 2: 
						return Q12;
					
		            case 3: 
						return Q13;
					
		            case 4: 
						return Q22;
					
		            case 5: 
						return Q23;
					
		            case 6: 
						return Q33;
					
		            // An index below 0 or above 6 throws instead of returning a default value.
		            default: 
						throw new System.ArgumentOutOfRangeException();
					
		        }
		    }
		    set
		    {
		        // Index 4, for example, writes Q22, the same member the getter reads at index 4.
		        switch(index)
		        {
		            case 0: 
						MeanError = value; break;
					
		            case 1: 
						Q11 = value; break;
					
		            case 2: 
						Q12 = value; break;
					
		            case 3: 
						Q13 = value; break;
					
		            case 4: 
						Q22 = value; break;
					
		            case 5: 
						Q23 = value; break;
					
		            case 6: 
						Q33 = value; break;
					
		            // An index outside 0 to 6 throws, and no field is changed.
		            default: 
						throw new System.ArgumentOutOfRangeException();
					
		        }
		    }
		}

        /// <summary>
        /// Returns an enumerator for referencing the properties of interest as ordered elements of
        /// the instance.
        /// </summary>
		public global::System.Collections.Generic.IEnumerator<double> GetEnumerator()
		{
			// This yields seven values, and the lower triangle Q21, Q31 and Q32 is never stored.
			// Index k here matches this[k].
			yield return this.MeanError;
			yield return this.Q11;
			yield return this.Q12;
			yield return this.Q13;
			yield return this.Q22;
			yield return this.Q23;
			yield return this.Q33;
		}

		/// <summary>
		/// The non-generic enumerator hands back the generic one, so both paths yield the same
		/// seven values in the same order.
		/// </summary>
		global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
}
}
#pragma warning restore 1591
