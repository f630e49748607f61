/*
 * Holds two integer counts and an EphemerisKind as a serializable domain object whose setters each
 * call ThrowIfReadOnly before storing. Equality and hashing both run through builders compiled
 * once in the static constructor from the same three property getters, so equal instances hash
 * alike. The interface overload of Equals passes the comparison to GNSSSvInfoMetadata, which reads
 * the values through IGNSSSvInfo. AsReadOnly and AsConstant freeze this instance in place, and
 * CreateWritableClone copies it through the copy constructor.
 */
namespace Alrinor.Sprout.Dom.Gnss
{
    using System;
    using System.CodeDom.Compiler;
    using System.Linq.Expressions;
    using System.Runtime.Serialization;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;

    [Serializable, GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT"), MetadataType(typeof(GNSSSvInfoMetadata))]
    public sealed class GNSSSvInfo : DomainObject, IGNSSSvInfo, IMetadataProvider, IEquatable<IGNSSSvInfo>, IEquatable<GNSSSvInfo>
    {
        public GNSSSvInfo()
        {
        }

        public GNSSSvInfo(GNSSSvInfo other)
        {
            this.CloneFrom((DomainObject) other);
        }

        /// <summary>
        /// Serialized data carries these short DataMember names, so renaming a property leaves the
        /// stored form alone, while changing these strings changes it.
        /// </summary>
        [DataMember(Name="ac")]
        int svAvailableCount;
        public int SvAvailableCount
        {
            get { return this.svAvailableCount; }
            set
            {
                // The guard runs before the assignment, so if it throws the field keeps its
                // previous value; the other two setters follow the same order.
                this.ThrowIfReadOnly();
                this.svAvailableCount = value;
            }
        }

        [DataMember(Name="uc")]
        int svUsedCount;
        public int SvUsedCount
        {
            get { return this.svUsedCount; }
            set
            {
                this.ThrowIfReadOnly();
                this.svUsedCount = value;
            }
        }

        [DataMember(Name="eu")]
        EphemerisKind ephemerisUsed;
        public EphemerisKind EphemerisUsed
        {
            get { return this.ephemerisUsed; }
            set
            {
                this.ThrowIfReadOnly();
                this.ephemerisUsed = value;
            }
        }

        public bool Equals(GNSSSvInfo other)
        {
            if (other == null) return false;
            if (other.GetType() != GetType()) return false;
            return EqualsBuilder.AreEqual(this, other);
        }

        public override bool Equals(object obj)
        {
            // The as cast turns anything that is not a GNSSSvInfo into null, so it compares
            // unequal, including other IGNSSSvInfo implementations.
            return Equals(obj as GNSSSvInfo);
        }

        public bool Equals(IGNSSSvInfo other)
        {
            // Compares through the interface getters, so this overload can report equality with an
            // IGNSSSvInfo of another class that Equals(object) rejects.
            return GNSSSvInfoMetadata.AreEqual(this, other);
        }

        public override int GetHashCode()
        {
            // Seeding with the runtime type's hash and folding in the same three properties that
            // Equals compares gives equal GNSSSvInfo instances the same hash.
            return HashCodeBuilder.ComputeHashCode(this, GetType().GetHashCode());
        }

        public GNSSSvInfo AsReadOnly()
        {
            // Freezes this very instance and returns it for chaining; no copy is made, so every
            // holder of the reference sees the change.
            this.MakeReadOnly();
            return this;
        }

        public GNSSSvInfo AsConstant()
        {
            this.MakeConstant();
            return this;
        }

        public GNSSSvInfo CreateWritableClone()
        {
            return new GNSSSvInfo(this);
        }

        static GNSSSvInfo()
        {
            // Each getter is found by its compiler name, such as get_SvAvailableCount; if a
            // property is renamed and these strings are not, GetMethod returns null,
            // Expression.Property throws, and the type fails to initialize.
            var val = Expression.Parameter(typeof(GNSSSvInfo), "val");
            EqualsBuilder = new EqualsBuilder<GNSSSvInfo>()
                .Include(Expression.Lambda<Func<GNSSSvInfo, int>>(
                    Expression.Property(val, typeof(GNSSSvInfo).GetMethod("get_SvAvailableCount")), 
                    val))
                .Include(Expression.Lambda<Func<GNSSSvInfo, int>>(
                    Expression.Property(val, typeof(GNSSSvInfo).GetMethod("get_SvUsedCount")), 
                    val))
                .Include(Expression.Lambda<Func<GNSSSvInfo, EphemerisKind>>(
                    Expression.Property(val, typeof(GNSSSvInfo).GetMethod("get_EphemerisUsed")), 
                    val))
                .Compile();
            val = Expression.Parameter(typeof(GNSSSvInfo), "val");
            HashCodeBuilder = new HashCodeBuilder<GNSSSvInfo>()
                .Include(Expression.Lambda<Func<GNSSSvInfo, int>>(
                    Expression.Property(val, typeof(GNSSSvInfo).GetMethod("get_SvAvailableCount")), 
                    val))
                .Include(Expression.Lambda<Func<GNSSSvInfo, int>>(
                    Expression.Property(val, typeof(GNSSSvInfo).GetMethod("get_SvUsedCount")), 
                    val))
                .Include(Expression.Lambda<Func<GNSSSvInfo, EphemerisKind>>(
                    Expression.Property(val, typeof(GNSSSvInfo).GetMethod("get_EphemerisUsed")), 
                    val))
                .Compile();
        }

        static EqualsBuilder<GNSSSvInfo> EqualsBuilder;

        static HashCodeBuilder<GNSSSvInfo> HashCodeBuilder;
    }
}
