/*
 * Holds one import setting, a directory name, as a domain object that can be frozen, copied and
 * compared. Equality and hashing both use only OdbDirectoryName, through comparers compiled once
 * for the type. A second comparer on LgoImportOptionsMetadata lets this object be matched against
 * any ILgoImportOptions. Each set goes through the read-only guard, so after AsReadOnly or
 * AsConstant, changes belong on the copy from CreateWritableClone.
 */
namespace Alrinor.Sprout.Dom.Data
{
    using System;
    using System.Linq.Expressions;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Utility;
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [global::System.SerializableAttribute()]
    [global::Alrinor.Sprout.Model.MetadataTypeAttribute(typeof(global::Alrinor.Sprout.Dom.Data.LgoImportOptionsMetadata))]
    public sealed class LgoImportOptions: DomainObject, Alrinor.Sprout.Model.IMetadataProvider, IEquatable<ILgoImportOptions>, IEquatable<LgoImportOptions>, ILgoImportOptions, Alrinor.Sprout.Dom.Data.IDataOptions
    {
        private static EqualsBuilder<LgoImportOptions> EqualsBuilder;
        private static HashCodeBuilder<LgoImportOptions> HashCodeBuilder;
        /// <summary>
        /// Compiled once, on first use of the type; a property added to equality has to go into
        /// both builders so that equal objects keep equal hash codes.
        /// </summary>
        static LgoImportOptions()
        {
            EqualsBuilder = new EqualsBuilder<LgoImportOptions>()
                .Include(_ => _.OdbDirectoryName)
                .Compile();
            HashCodeBuilder = new HashCodeBuilder<LgoImportOptions>()
                .Include(_ => _.OdbDirectoryName)
                .Compile();
        }
        public LgoImportOptions()
        {
        }
        public LgoImportOptions(LgoImportOptions other)
        {
            this.CloneFrom(other);
        }

        /// <summary>
        /// The serialized key is "ol", not the field name, so the field can be renamed freely, but
        /// changing this key changes how stored data is read.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Name = "ol")]
        private global::System.String odbDirectoryName;
        public global::System.String OdbDirectoryName
        {
            get
            {
                return this.odbDirectoryName;
            }
                set
            {
                // The guard runs before the assignment, so if it throws, the old value stays.
                this.ThrowIfReadOnly();
                this.odbDirectoryName = value;
            }
        }

        public bool Equals(LgoImportOptions other)
        {
            if ((object) other == null)
            {
                return false;
            }
            if (other.GetType() != this.GetType())
            {
                return false;
            }
            return EqualsBuilder.AreEqual(this, other);
        }

        public override bool Equals(object obj)
        {
            // A non-null object of another type becomes null through the as cast, so the result is
            // false.
            return this.Equals(obj as LgoImportOptions);
        }

        public bool Equals(ILgoImportOptions other)
        {
            // Unlike the typed overload, this compares through the interface, so another
            // ILgoImportOptions implementation with the same directory name can match.
            return LgoImportOptionsMetadata.AreEqual(this, other);
        }

        public override int GetHashCode()
        {
            // Seeding with the runtime type's hash stays consistent with Equals, which also
            // requires equal types.
            return HashCodeBuilder.ComputeHashCode(this, this.GetType().GetHashCode());
        }

        public LgoImportOptions AsReadOnly()
        {
            // Freezes this same instance and returns it, so every holder of the reference sees the
            // change.
            this.MakeReadOnly();
            return this;
        }

        public LgoImportOptions AsConstant()
        {
            this.MakeConstant();
            return this;
        }

        public LgoImportOptions CreateWritableClone()
        {
            // Builds a separate instance through the copy constructor, so changes to the copy
            // leave this object untouched.
            return new LgoImportOptions(this);
        }
    }
}
