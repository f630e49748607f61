namespace Alrinor.Sprout.Dom.Tps.Applications
{
    using System;
    using System.Collections.Generic;
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;

    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Measures;
    using Alrinor.Sprout.Model.Constraints;

    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Media;
 
    using Alrinor.Sprout.Dom.Tps;
    using Alrinor.Sprout.Dom.Tps.Applications;
 
    
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen","1.0-SNAPSHOT")]
    [MetadataType(typeof(TPSMeasureForesightMetadata))]
    public sealed class TPSMeasureForesight : DomainObject, ITPSMeasureForesight, IMetadataProvider, IEquatable<ITPSMeasureForesight>, IEquatable<TPSMeasureForesight>
    {

        private static readonly EqualsBuilder<TPSMeasureForesight> EqualsBuilder = new EqualsBuilder<TPSMeasureForesight>().Compile();
        private static readonly HashCodeBuilder<TPSMeasureForesight> HashCodeBuilder = new HashCodeBuilder<TPSMeasureForesight>().Compile();
        
        [DataMember(Name = "O")]
        private List<ITPSMeasureForesightObservation> observations;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="T:TPSMeasureForesight"/> class.
        /// </summary>
        public TPSMeasureForesight()
        {
            observations = new List<ITPSMeasureForesightObservation>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:TPSMeasureForesight"/> class.
        /// </summary>
        /// <param name="other">The instance to clone.</param>
        public TPSMeasureForesight(TPSMeasureForesight other)
        {
            observations = new List<ITPSMeasureForesightObservation>();
            CloneFrom(other);
        }

        #region Public Member
        
        /// <summary>
        /// Gets or sets the observations.
        /// </summary>
        public List<ITPSMeasureForesightObservation> Observations {
                get { return observations; }
                private set 
                {
                    ThrowIfReadOnly();
                    observations = value;}
        }
               
        #endregion
        
        #region Public Methods
        
        /// <summary>
        /// Determines whether the specified <see cref="T:TPSMeasureForesight"/>, is equal to this instance.
        /// </summary>
        /// <param name="other">The <see cref="T:TPSMeasureForesight"/> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="T:TPSMeasureForesight"/> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(TPSMeasureForesight other)
        {
            if ((object)other == null || other.GetType() != GetType())
            {
                return false;
            }

            return EqualsBuilder.AreEqual(this, other);
        }

        /// <summary>
        /// Determines whether the specified <see cref="T:System.Object" />, is equal to this instance. See <see cref="M:System.Object.Equals" />.
        /// </summary>
        /// <param name="obj">The <see cref="T:System.Object" /> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="T:System.Object" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            return Equals(obj as TPSMeasureForesight);
        }

        /// <summary>
        /// Determines whether the specified <see cref="T:ITPSMeasureForesight"/>, is equal to this instance.
        /// </summary>
        /// <param name="other">The <see cref="T:ITPSMeasureForesight"/> to compare with this instance.</param>
        /// <returns> <c>true</c> if the specified <see cref="T:ITPSMeasureForesight"/> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(ITPSMeasureForesight other)
        {
            return TPSMeasureForesightMetadata.AreEqual(this, other);
        }

        /// <summary>
        /// Serves as a hash function for a particular type. See<see cref="M:System.Object.GetHashCode" />.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object" />.
        /// </returns>
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, GetType().GetHashCode());
        }

        /// <summary>
        /// Makes this instance readonly and returns it.
        /// </summary>
        /// <returns>
        /// "this" instance marked readonly.
        /// </returns>
        public new TPSMeasureForesight AsReadOnly()
        {
            MakeReadOnly();
            return this;
        }
        /// <summary>
        /// Makes this instance constant.
        /// </summary>
        /// <returns>
        /// "this" instance marked constant.
        /// </returns>
        public new TPSMeasureForesight AsConstant()
        {
            MakeConstant();
            return this;
        }
        
        /// <summary>
        /// Creates a writable object clone of this instance.
        /// </summary>
        public TPSMeasureForesight CreateWritableClone()
        {
            return new TPSMeasureForesight(this);
        }
        
        #endregion
    }   
}
