/*
 * Represents a BeiDou almanac as a concrete type built on GNSSAlmanac, with equality and hashing
 * that add class-level builders on top of the base class results. There are two equality paths:
 * Equals against another BeidouAlmanac combines the base comparison with the static builder, while
 * Equals against the interface hands the work to BeidouAlmanacMetadata. The read-only and constant
 * variants change this same instance, and a writable copy comes from the copy constructor.
 */
using System;
using System.Diagnostics.CodeAnalysis;

using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Gnss
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [Serializable()]
    [MetadataType(typeof(BeidouAlmanacMetadata))]
    public sealed class BeidouAlmanac : GNSSAlmanac, IBeidouAlmanac, IEquatable<BeidouAlmanac>
    {
        #region Constructor(s)
        /// <summary>
        /// Runs once before the type is first used, so both builders are ready before any Equals or
        /// GetHashCode call.
        /// </summary>
        static BeidouAlmanac()
        {
            EqualsBuilder = new EqualsBuilder<BeidouAlmanac>()
                .Compile();

            HashCodeBuilder = new HashCodeBuilder<BeidouAlmanac>()
                .Compile();
        }

        public BeidouAlmanac()
        {
        }
        
        public BeidouAlmanac(BeidouAlmanac other)
            : this()
        {
            CloneFrom(other);
        }
        #endregion

        #region Public Methods
        public bool Equals(BeidouAlmanac other) => base.Equals(other) && EqualsBuilder.AreEqual(this, other);

        public override bool Equals(object obj) => Equals(obj as BeidouAlmanac);

        public bool Equals(IBeidouAlmanac other) => BeidouAlmanacMetadata.AreEqual(this, other);

        public override int GetHashCode() => HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());

        public BeidouAlmanac AsReadOnly()
        {
            MakeReadOnly();

            return this;
        }

        public BeidouAlmanac AsConstant()
        {
            MakeConstant();

            return this;
        }

        public BeidouAlmanac CreateWritableClone() => new BeidouAlmanac(this);
        #endregion

        #region Fields
        private static EqualsBuilder<BeidouAlmanac> EqualsBuilder;

        private static HashCodeBuilder<BeidouAlmanac> HashCodeBuilder;
        #endregion
    }
}
