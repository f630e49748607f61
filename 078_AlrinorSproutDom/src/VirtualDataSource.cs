/*
 * A serializable data-source record whose setters throw once the object is read-only, and which
 * also require a non-null format and a non-null, non-empty name. Equality and hashing cover seven
 * properties through builders compiled once in the static constructor, and they leave out
 * Properties. The IDataSource overload of Equals compares through DataSourceMetadata instead.
 * Copies go through a copy constructor that runs the default constructor and then CloneFrom.
 */
using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;
using System.Linq.Expressions;
using System.Runtime.Serialization;
namespace Alrinor.Sprout.Dom
{
    [Serializable, MetadataType(typeof(DataSourceMetadata)), GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public partial class VirtualDataSource : DomainObject, IDataSource, IMetadataProvider, IEquatable<IDataSource>, IEquatable<VirtualDataSource>
    {
        /// <summary>
        /// Built once in the static constructor and shared by every instance. Equals and
        /// GetHashCode rely on these.
        /// </summary>
        private static EqualsBuilder<VirtualDataSource> EqualsBuilder;
        private static HashCodeBuilder<VirtualDataSource> HashCodeBuilder;

        /// <summary>
        /// The DataMember names are the serialized keys, so renaming a field keeps its key, but
        /// changing a Name breaks reading data saved earlier.
        /// </summary>
        [DataMember(Name = "df")]
        private string dataFormat;

        [DataMember(Name = "n")]
        private string name;

        [DataMember(Name = "d")]
        private string description;

        [DataMember(Name = "c")]
        private string creator;

        [DataMember(Name = "dt")]
        private DateTime created;

        [DataMember(Name = "v")]
        private VersionInfo version;

        [DataMember(Name = "of")]
        private string originalFilename;

        /// <summary>
        /// Not included in either builder, so two sources that differ only in their properties
        /// compare equal and hash alike.
        /// </summary>
        [DataMember(Name = "p")]
        private IDictionary<string, object> properties;

        public VirtualDataSource()
        {
            // Local time, not UTC. Because Created takes part in equality, two separately built
            // sources usually differ unless it is set explicitly.
            created = DateTime.Now;
        }
        public string DataFormat
        {
            get { return dataFormat; }
            // The read-only check runs before validation, so a frozen object throws even for a bad
            // value. An empty string passes here, unlike in Name.
            set { ThrowIfReadOnly(); NotNullConstraint.ThrowIfNotSatisfied(value); dataFormat = value; }
        }

        public string Name
        {
            get { return name; }
            // A null is caught by the first check and "" by the second, so a name always has at
            // least one character.
            set { ThrowIfReadOnly(); NotNullConstraint.ThrowIfNotSatisfied(value); NotEmptyConstraint.ThrowIfNotSatisfied(value); name = value; }
        }

        public string Description
        {
            get { return description; }
            set { ThrowIfReadOnly(); description = value; }
        }

        public string Creator
        {
            get { return creator; }
            set { ThrowIfReadOnly(); creator = value; }
        }

        public DateTime Created
        {
            get { return created; }
            set { ThrowIfReadOnly(); created = value; }
        }

        public VersionInfo Version
        {
            get { return version; }
            set { ThrowIfReadOnly(); version = value; }
        }

        public string OriginalFilename
        {
            get { return originalFilename; }
            set { ThrowIfReadOnly(); originalFilename = value; }
        }

        public IDictionary<string, object> Properties
        {
            get { return properties; }
            set { ThrowIfReadOnly(); properties = value; }
        }
        public override Boolean Equals(object obj)
        {
            return Equals(obj as VirtualDataSource);
        }

        public Boolean Equals(VirtualDataSource other)
        {
            // The exact type check makes an instance of a subclass unequal to a base instance with
            // the same values, which keeps Equals symmetric.
            if (other == null || other.GetType() != this.GetType()) return false;
            return EqualsBuilder.AreEqual(this, other);
        }

        public Boolean Equals(IDataSource other)
        {
            // Follows the metadata rule rather than the builder, so any IDataSource implementation
            // can compare equal here.
            return DataSourceMetadata.AreEqual(this, other);
        }

        public override Int32 GetHashCode()
        {
            // Seeding with the type's hash matches the exact-type check in Equals.
            return HashCodeBuilder.ComputeHashCode(this, GetType().GetHashCode());
        }

        static VirtualDataSource()
        {
            // This include list must stay identical to the hash builder's, or equal objects could
            // produce different hashes.
            EqualsBuilder = new EqualsBuilder<VirtualDataSource>().Include(_ => _.DataFormat)
                                                     .Include(_ => _.Name)
                                                     .Include(_ => _.Description)
                                                     .Include(_ => _.Creator)
                                                     .Include(_ => _.Created)
                                                     .Include(_ => _.Version)
                                                     .Include(_ => _.OriginalFilename)
                                                     .Compile();
            HashCodeBuilder = new HashCodeBuilder<VirtualDataSource>().Include(_ => _.DataFormat)
                                                     .Include(_ => _.Name)
                                                     .Include(_ => _.Description)
                                                     .Include(_ => _.Creator)
                                                     .Include(_ => _.Created)
                                                     .Include(_ => _.Version)
                                                     .Include(_ => _.OriginalFilename)
                                                     .Compile();
        }
        /// <summary>
        /// Hides the base method so that callers can chain on the concrete type.
        /// </summary>
        public new VirtualDataSource AsReadOnly()
        {
            MakeReadOnly();
            return this;
        }

        public new VirtualDataSource AsConstant()
        {
            base.MakeConstant();
            return this;
        }

        /// <summary>
        /// this() sets created first, and CloneFrom then runs on that initialized object.
        /// </summary>
        public VirtualDataSource(VirtualDataSource other)
            : this()
        {
            this.CloneFrom(other);
        }

        public VirtualDataSource CreateWritableClone()
        {
            // Always returns a new instance, never this.
            return new VirtualDataSource(this);
        }
    }
}
