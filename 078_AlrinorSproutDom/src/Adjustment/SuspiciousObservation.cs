using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using System;
using System.Runtime.Serialization;
using NLog;
using System.ComponentModel;
using Alrinor.Sprout.Extensions;
namespace Alrinor.Sprout.Dom.Adjustment
{
	/// <summary>
    /// This type is immutable and read-only once it's AsReadOnly() method has been called.
    /// <see cref="SuspiciousObservation" /> is decorated with the 
    /// <see cref="SerializableAttribute" /> to support serialization.  
    /// <see cref="DataMemberAttribute" /> is used to support serialization
    /// and build very small messages for communication between client and
    /// server.
    /// The design of the type mandates an empty constructor to exist.
    /// 
    /// Different approaches like passing in data in the constructor can be used 
    /// as well as long as the private member is set first before the ReadOnly member
    /// is tested for possilbe occuring exceptions.
    /// 
    /// <code>
    /// public int DataMember
    /// {
    ///     get { return m_Datamember; }
    ///     set
    ///     {
    ///         ThrowIfReadOnly();
    ///         m_Datamember = value;
    ///     }
    /// }
    /// </code>
    /// </summary>
	[Serializable]
    [Sprout.Model.MetadataTypeAttribute(typeof(SuspiciousObservationMetadata))]
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	public sealed class SuspiciousObservation : DomainObject, ISuspiciousObservation, Alrinor.Sprout.Model.IMetadataProvider, System.IEquatable<Alrinor.Sprout.Dom.Adjustment.ISuspiciousObservation>, System.IEquatable<Alrinor.Sprout.Dom.Adjustment.SuspiciousObservation>
	{
		#region Static Members

		static SuspiciousObservation()
		{
			// Value equality covers all eleven state members. Keep this list and the hash list
			// below identical. If a member is in the hash list but not here, two equal objects
			// could hash differently and break dictionary and set lookups.
			EqualsBuilder = new EqualsBuilder<SuspiciousObservation>()
                .Include(x => x.PreAnalysisKind)
                .Include(x => x.SourcePointId)
                .Include(x => x.TargetPointId)
                .Include(x => x.ObservationKind)
                .Include(x => x.Reading)
                .Include(x => x.Reduced)
                .Include(x => x.Error)
                .Include(x => x.Factor)
                .Include(x => x.WTestRejected)
                .Include(x => x.IsErrorHighlyProbable)
                .Include(x => x.Measurement)
                .Compile();
			
			// Mirrors the equality list above. Because every setter changes a hashed member, don't
			// mutate an instance while it is a key in a hashed collection. Freeze it with
			// AsReadOnly first.
			HashCodeBuilder = new HashCodeBuilder<SuspiciousObservation>()
                .Include(x => x.PreAnalysisKind)
                .Include(x => x.SourcePointId)
                .Include(x => x.TargetPointId)
                .Include(x => x.ObservationKind)
                .Include(x => x.Reading)
                .Include(x => x.Reduced)
                .Include(x => x.Error)
                .Include(x => x.Factor)
                .Include(x => x.WTestRejected)
                .Include(x => x.IsErrorHighlyProbable)
                .Include(x => x.Measurement)
                .Compile();
		}

		static readonly EqualsBuilder<SuspiciousObservation> EqualsBuilder;
		static readonly HashCodeBuilder<SuspiciousObservation> HashCodeBuilder;
		#endregion

		
		/// <summary>
        /// Initializes a new instance of the <see cref="SuspiciousObservation"/> class.
        /// </summary>
        public SuspiciousObservation() : base()
        {
            //constructor for deserializsation. Preferred initialization
            //syntax is via object initializers e.g.
			//SuspiciousObservation obj  = new SuspiciousObservation { PropertyA = "A", Propertyb = "B"};
			this.reading = double.NaN;
			// The numeric members start as NaN rather than 0, so an unset reading, reduced value,
			// error or factor can be told apart from a real zero.
			this.reduced = double.NaN;
			this.error = double.NaN;
			this.factor = double.NaN;
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="SuspiciousObservation"/> 
        /// class. Instance will be read/write and can be used
        /// to make modifications.
        /// </summary>
        public SuspiciousObservation(SuspiciousObservation other) : base()
        {
			// The same NaN defaults as the parameterless constructor are set before CloneFrom
			// runs. Any member that CloneFrom leaves alone then keeps the same starting value as a
			// freshly built instance.
			this.reading = double.NaN;
			this.reduced = double.NaN;
			this.error = double.NaN;
			this.factor = double.NaN;
			// A new instance starts writable even when other is read-only, so copying into it does
			// not trip ThrowIfReadOnly.
			this.CloneFrom(other);
        }
        
        #region Instance Properties
        /// <summary>
        /// Gets or sets the <see cref="PreAnalysisKind"/>
        /// </summary>
        public PreAnalysisKind PreAnalysisKind
        {
            get
            {
                return this.preAnalysisKind;
            }
            set 
            {
				// The check comes before the assignment, so a frozen instance throws and keeps its
				// old value. The same order is used in every setter below.
				this.ThrowIfReadOnly();
                this.preAnalysisKind = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the <see cref="SourcePointId"/>
        /// </summary>
        public string SourcePointId
        {
            get
            {
                return this.sourcePointId;
            }
            set 
            {
				this.ThrowIfReadOnly();
                this.sourcePointId = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the <see cref="TargetPointId"/>
        /// </summary>
        public string TargetPointId
        {
            get
            {
                return this.targetPointId;
            }
            set 
            {
				this.ThrowIfReadOnly();
                this.targetPointId = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the <see cref="ObservationKind"/>
        /// </summary>
        public ObservationKind ObservationKind
        {
            get
            {
                return this.observationKind;
            }
            set 
            {
				this.ThrowIfReadOnly();
                this.observationKind = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the <see cref="Reading"/>
        /// </summary>
        public Double Reading
        {
            get
            {
                return this.reading;
            }
            set 
            {
				this.ThrowIfReadOnly();
                this.reading = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the <see cref="Reduced"/>
        /// </summary>
        public Double Reduced
        {
            get
            {
                return this.reduced;
            }
            set 
            {
				this.ThrowIfReadOnly();
                this.reduced = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the <see cref="Error"/>
        /// </summary>
        public Double Error
        {
            get
            {
                return this.error;
            }
            set 
            {
				this.ThrowIfReadOnly();
                this.error = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the <see cref="Factor"/>
        /// </summary>
        public Double Factor
        {
            get
            {
                return this.factor;
            }
            set 
            {
				this.ThrowIfReadOnly();
                this.factor = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the <see cref="WTestRejected"/>
        /// </summary>
        public string WTestRejected
        {
            get
            {
                return this.wTestRejected;
            }
            set 
            {
				this.ThrowIfReadOnly();
                this.wTestRejected = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the <see cref="IsErrorHighlyProbable"/>
        /// </summary>
        public Boolean IsErrorHighlyProbable
        {
            get
            {
                return this.isErrorHighlyProbable;
            }
            set 
            {
				this.ThrowIfReadOnly();
                this.isErrorHighlyProbable = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the <see cref="Measurement"/>
        /// </summary>
        public Alrinor.Sprout.Dom.IMeasurement Measurement
        {
            get
            {
                return this.measurement;
            }
            set 
            {
				this.ThrowIfReadOnly();
                this.measurement = value;
            }
        }
        
		/// <summary>
        /// Determines whether the specified object is equal to the current
        /// object.
        /// </summary>
        /// <param name="other">The object to compare with the current object.</param>
        /// <returns>
        /// <c>true</c> if the specified object is equal to the current object; 
        /// otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(SuspiciousObservation other)
        {
			if(other == null)
			{
				return false;
			}
			
			// The class is sealed, so any non-null SuspiciousObservation here has the same runtime
			// type. The check keeps Equals consistent with the type seed used in GetHashCode.
			if(other.GetType() != GetType())
			{
				return false;
			}
			
			// Equality here needs a matching concrete type as well as matching members. The
			// overload that takes ISuspiciousObservation has no such type check in this class.
			return SuspiciousObservation.EqualsBuilder.AreEqual(this, other);
		}
       
        /// <summary>
        /// Determines whether the specified object is equal to the current
        /// object.
        /// </summary>
        /// <param name="obj">The object to compare with the current object.</param>
        /// <returns>
        /// <c>true</c> if the specified object is equal to the current object; 
        /// otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            // The as cast yields null for any other type, including other ISuspiciousObservation
            // implementations. So this overload returns false for them even when
            // Equals(ISuspiciousObservation) would compare their members.
            return Equals(obj as SuspiciousObservation);
        }
        
        public bool Equals(ISuspiciousObservation other)
        {
			// Comparison against the interface goes through the metadata class, not the compiled
			// EqualsBuilder. Changes to the compared members must be made in both places to keep
			// the overloads in agreement.
			return SuspiciousObservationMetadata.AreEqual(this, other);
        }
        
        /// <summary>
        /// Calculates a hash code for the current object.
        /// </summary>
        /// <returns>The current hash code value for the current object.</returns>
        public override int GetHashCode()
        {
            // The type's own hash code seeds the computation, and the same member list as equality
            // is folded in. Equal instances therefore always get equal hash codes.
            return SuspiciousObservation.HashCodeBuilder.ComputeHashCode(this, GetType().GetHashCode());
        }
		#endregion

		#region Member Data Section
		
		///<summary>
		/// Private field backing the <see cref="PreAnalysisKind"/> property.
		///</summary>
		[DataMember(Name="pak")]
		private Alrinor.Sprout.Dom.Adjustment.PreAnalysisKind preAnalysisKind;
        
		///<summary>
		/// Private field backing the <see cref="SourcePointId"/> property.
		///</summary>
		[DataMember(Name="spid")]
		private string sourcePointId;
        
		///<summary>
		/// Private field backing the <see cref="TargetPointId"/> property.
		///</summary>
		[DataMember(Name="tpid")]
		private string targetPointId;
        
		///<summary>
		/// Private field backing the <see cref="ObservationKind"/> property.
		///</summary>
		[DataMember(Name="okr")]
		private Alrinor.Sprout.Dom.Adjustment.ObservationKind observationKind;
        
		///<summary>
		/// Private field backing the <see cref="Reading"/> property.
		///</summary>
		[DataMember(Name="r")]
		private double reading;
        
		///<summary>
		/// Private field backing the <see cref="Reduced"/> property.
		///</summary>
		[DataMember(Name="re")]
		private double reduced;
        
		///<summary>
		/// Private field backing the <see cref="Error"/> property.
		///</summary>
		[DataMember(Name="er")]
		private double error;
        
		///<summary>
		/// Private field backing the <see cref="Factor"/> property.
		///</summary>
		[DataMember(Name="f")]
		private double factor;
        
		///<summary>
		/// Private field backing the <see cref="WTestRejected"/> property.
		///</summary>
		[DataMember(Name="wtr")]
		private string wTestRejected;
        
		///<summary>
		/// Private field backing the <see cref="IsErrorHighlyProbable"/> property.
		///</summary>
		[DataMember(Name="iehp")]
		private bool isErrorHighlyProbable;
        
		///<summary>
		/// Private field backing the <see cref="Measurement"/> property.
		///</summary>
		[DataMember(Name="M")]
		private Alrinor.Sprout.Dom.IMeasurement measurement;
        
		#endregion
		#region AsReadOnly / AsConstant / Clone


        /// <summary>
        /// Returns a read only instance of <see cref="SuspiciousObservation"/>
        /// </summary>
        /// <returns>A read only instance of <see cref="SuspiciousObservation"/></returns>
        public SuspiciousObservation AsReadOnly()
        {
            // This freezes and returns this same instance rather than a copy. Every holder of the
            // reference sees it become read-only, and later setter calls throw.
            MakeReadOnly();
            return this;
        }

        /// <summary>
        /// Returns a readonly connstant instance of <see cref="SuspiciousObservation"/>
        /// </summary>
        /// <returns>A read only instance of <see cref="SuspiciousObservation"/></returns>
		public SuspiciousObservation AsConstant()
		{
		    // Like AsReadOnly, this changes and returns this instance rather than a new one.
		    MakeConstant();
		    return this;
		}

        /// <summary>
        /// Creates a clone of the provided instance.
        /// </summary>
        /// <returns>A writable clone</returns>
        public SuspiciousObservation CreateWritableClone()
        {
            // This is the only way shown to get an editable version of a frozen instance. The copy
            // goes through the copy constructor, so it is writable regardless of this instance's
            // state.
            return new SuspiciousObservation(this);
        }
		#endregion //AsReadOnly / AsConstant / Clone
	}
}
