using System;
using System.Runtime.Serialization;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Utility;
using System.Collections.Generic;
using System.CodeDom.Compiler;

namespace Alrinor.Sprout.Dom.Level
{
    [Serializable]
    [MetadataType(typeof(LevelReducedMeasurementMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class LevelReducedMeasurement : LevelMeasurement, ILevelReducedMeasurement, IEquatable<LevelReducedMeasurement>
    {
        #region Fields

        /// <summary>
        /// Caching Equals implementation
        /// </summary>
        private static EqualsBuilder<LevelReducedMeasurement> EqualsBuilder;

        /// <summary>
        /// Caching GetHashCode implementation
        /// </summary>
        private static HashCodeBuilder<LevelReducedMeasurement> HashCodeBuilder;

        [DataMember(Name = "MM")]
        private List<IMeasurement> measurements;

        #endregion

        #region Constructors        
        

        /// <summary>
        /// Initializes a new instance of the <see cref="Alrinor.Sprout.Dom.Level.LevelReducedMeasurement"/> class.
        /// </summary>
        public LevelReducedMeasurement()
        {
            // Initialize object type properties                       
            this.measurements = new List<IMeasurement>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Alrinor.Sprout.Dom.Level.LevelReducedMeasurement"/> class
        /// </summary>
        /// <param name="other"> The other instance to initialize from </param>
        public LevelReducedMeasurement(LevelReducedMeasurement other)
        {
            // Initialize object type properties                       
            this.measurements = new List<IMeasurement>();

            this.CloneFrom(other);
        }
        #endregion

        #region Domain Properties

        /// <summary>
        /// Gets the Measurements of this object
        /// </summary>
        public System.Collections.Generic.List<IMeasurement> Measurements
        {
            get
            {
                return this.measurements;
            }

            private set
            {
                base.ThrowIfReadOnly();
                this.measurements = value;
            }
        }
        #endregion

        #region Equality key

        /// <summary>
        /// Equality comparer to check if this instance and the given one are equal. Only properties that are in the metadata are checked.
        /// </summary>
        /// <returns>value indicating equality</returns>
        public bool Equals(LevelReducedMeasurement other)
        {
            return base.Equals((LevelMeasurement)other) && LevelReducedMeasurement.EqualsBuilder.AreEqual(this, other);
        }

        /// <summary>
        /// Compares a general object and the current object for equality.
        /// </summary>
        /// <param name="obj">an object to compare</param>
        /// <returns>value indicating equality</returns>
        public override bool Equals(object obj)
        {
            return this.Equals(obj as LevelReducedMeasurement);
        }

        /// <summary>
        /// Check if other composite measurement to to this instance of <see cref="ILevelReducedMeasurement"/> belong to the same measurement block
        /// </summary>
        /// <param name="other">The other composite measurement to compare to</param>
        /// <returns>value indicating if they are belongs to same measurement block or not</returns>
        public bool Equals(ICompositeMeasurement other)
        {
            return CompositeMeasurementMetadata.AreEqual(this, other);
        }

        /// <summary>
        /// Check if other level reduced to to this instance of <see cref="ILevelReducedMeasurement"/> belong to the same measurement block
        /// </summary>
        /// <param name="other">The other level reduced to compare to</param>
        /// <returns>value indicating if they are belongs to same measurement block or not</returns>
        public bool Equals(ILevelReducedMeasurement other)
        {
            return LevelReducedMeasurementMetadata.AreEqual(this, other);
        }

        /// <summary>
        /// Provides the hash code for caching
        /// </summary>
        /// <returns>The hash code</returns>
        public override int GetHashCode()
        {
            return LevelReducedMeasurement.HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }

        static LevelReducedMeasurement()
        {
            LevelReducedMeasurement.EqualsBuilder = new EqualsBuilder<LevelReducedMeasurement>()
                .Compile();

            LevelReducedMeasurement.HashCodeBuilder = new HashCodeBuilder<LevelReducedMeasurement>()
                .Compile();
        }

        #endregion

        #region Freezable

        /// <summary>
        /// Transform this instance into its read only form.
        /// </summary>
        /// <returns>The ReadOnly instance (which is this instance modified).</returns>
        public new LevelReducedMeasurement AsReadOnly()
        {
            this.MakeReadOnly();

            return this;
        }

        /// <summary>
        /// Transform this instance into its constant form.
        /// </summary>
        /// <returns>The constant instance (which is this instance modified).</returns>
        public new LevelReducedMeasurement AsConstant()
        {
            this.MakeConstant();

            return this;
        }

        /// <inheritdoc/>
        public new LevelReducedMeasurement CreateWritableClone()
        {
            return new LevelReducedMeasurement(this);
        }
        #endregion


    }
}
