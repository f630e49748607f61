using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Stakeout.Applications
{
    [SuppressMessage("Microsoft.StyleCop.CSharp.OrderingRules", "SA1203:ConstantsMustAppearBeforeFields", Justification = "Generated code.")]
    [SuppressMessage("Microsoft.StyleCop.CSharp.ReadabilityRules", "SA1121:UseBuiltInTypeAlias", Justification = "Generated code.")]
    [SuppressMessage("Microsoft.StyleCop.CSharp.ReadabilityRules", "SA1126:PrefixCallsCorrectly", Justification = "Generated code.")]
    [SuppressMessage("Microsoft.StyleCop.CSharp.ReadabilityRules", "SA1137:ElementsMustHaveTheSameIndentationLevel", Justification = "Generated code.")]
    [SuppressMessage("Microsoft.StyleCop.CSharp.MaintainabilityRules", "SA1402:FileMayOnlyContainASingleClass", Justification = "Generated code.")]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [Serializable]
    
    [MetadataType(typeof(StakeoutRoadSlopeParameterMetadata))]
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public sealed class StakeoutRoadSlopeParameter :
        StakeoutRoadParameter, IStakeoutRoadSlopeParameter, IEquatable<StakeoutRoadSlopeParameter>
    {
        private static readonly EqualsBuilder<StakeoutRoadSlopeParameter> EqualsBuilder
            = new EqualsBuilder<StakeoutRoadSlopeParameter>()
            .Include(o => o.HingeName)
            .Include(o => o.SecondLineName)
            .Compile();

        private static readonly HashCodeBuilder<StakeoutRoadSlopeParameter> HashCodeBuilder
            = new HashCodeBuilder<StakeoutRoadSlopeParameter>()
            .Include(o => o.HingeName)
            .Include(o => o.SecondLineName)
            .Compile();

        [DataMember(Name = "hn")]
        private string hingeName;

        [DataMember(Name = "sln")]
        private string secondLineName;

        /// <summary>
        ///   Initializes a new instance of the <see cref="StakeoutRoadSlopeParameter"/> class.
        /// </summary>
        public StakeoutRoadSlopeParameter()
            : base()
        {
        }

        /// <summary>
        ///   Initializes a new instance of the <see cref="StakeoutRoadSlopeParameter"/> class.
        /// </summary>
        /// <param name="other">The original instance.</param>
        public StakeoutRoadSlopeParameter(StakeoutRoadSlopeParameter other)
            : base()
        {
            this.CloneFrom(other);
        }

        /// <summary>
        ///   Gets or sets the "<see cref="HingeName"/>" property
        ///   of the "<see cref="IStakeoutRoadSlopeParameter"/>".
        /// </summary>
        public string HingeName
        {
            [DebuggerStepThrough]
            get { return this.hingeName; }

            [DebuggerStepThrough]
            set
            {
                this.ThrowIfReadOnly();
                this.hingeName = value;
            }
        }

        /// <summary>
        ///   Gets or sets the "<see cref="SecondLineName"/>" property
        ///   of the "<see cref="IStakeoutRoadSlopeParameter"/>".
        /// </summary>
        public string SecondLineName
        {
            [DebuggerStepThrough]
            get { return this.secondLineName; }

            [DebuggerStepThrough]
            set
            {
                this.ThrowIfReadOnly();
                this.secondLineName = value;
            }
        }

        /// <summary>
        ///   Checks if two objects are equal.
        /// </summary>
        /// <param name="other">The object to compare with the current object.</param>
        /// <returns>
        ///   <code>true</code> if the specified object is equal to this instance;
        ///   otherwise, <code>false</code>.
        /// </returns>
        [SuppressMessage("Microsoft.StyleCop.CSharp.ReadabilityRules", "SA1129:DoNotUseDefaultValueTypeConstructor", Justification = "Generated code.")]
        public bool Equals(StakeoutRoadSlopeParameter other)
        {
			return base.Equals((StakeoutRoadParameter)other) && EqualsBuilder.AreEqual(this, other);
		}

        /// <summary>
        ///   Checks if two objects are equal.
        /// </summary>
        /// <param name="obj">The object to compare with the current object.</param>
        /// <returns>
        ///   <code>true</code> if the specified object is equal to this instance;
        ///   otherwise, <code>false</code>.
        /// </returns>
        public override bool Equals(object obj)
        {
            return this.Equals(obj as StakeoutRoadSlopeParameter);
        }

        /// <summary>
        ///   Checks if two objects of comparable type are equal.
        /// </summary>
        /// <param name="other">The object to compare with the current object.</param>
        /// <returns>
        ///   <code>true</code> if the specified object is equal to this instance;
        ///   otherwise, <code>false</code>.
        /// </returns>
        [SuppressMessage("Microsoft.StyleCop.CSharp.ReadabilityRules", "SA1137:ElementsMustHaveTheSameIndentationLevel", Justification = "Alrinor coding standard.")]
        public bool Equals(IStakeoutRoadSlopeParameter other)
        {
            return StakeoutRoadSlopeParameterMetadata.AreEqual(this, other);
        }
        /// <summary>
        ///   Calculates the hash code for the current object.
        /// </summary>
        /// <returns>A 32-bit signed integer hash code.</returns>
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }

        /// <summary>
        ///   Changes this instance so that it cannot be modified anymore
        ///   and returns it.
        /// </summary>
        /// <returns>The instance itself.</returns>
        public StakeoutRoadSlopeParameter AsReadOnly()
        {
            this.MakeReadOnly();
            return this;
        }

        /// <summary>
        ///   Changes this instance so that it only returns a constant value
        ///   for the properties.
        /// </summary>
        /// <returns>The instance itself.</returns>
        public StakeoutRoadSlopeParameter AsConstant()
        {
            this.MakeConstant();
            return this;
        }

        /// <summary>
        ///   Creates a writable clone of this instance.
        /// </summary>
        /// <returns>The clone.</returns>
        public StakeoutRoadSlopeParameter CreateWritableClone()
        {
            return new StakeoutRoadSlopeParameter(this);
        }
    }
}
