namespace Alrinor.Sprout.Dom
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using System.Runtime.Serialization;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Utility;
    using Sprout.Dom.Properties;

    [Serializable]
    [MetadataType(typeof(DataSourceMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class DataSource : Entity, IDataSource, IMetadataProvider, IEquatable<IDataSource>, IEquatable<DataSource>
    {
        public static readonly DataSource UserEntered = new DataSource { Id = Guid.Empty.ToString() }.With(_ => _.Name = Resources.DataSource_UserEntered_Name, _ => _.Created = new DateTime(0L), _ => _.DataFormat = Guid.Empty.ToString()).AsConstant();

        public static readonly DataSource Predefined = new DataSource { Id = new Guid(1, 0, 0, 1, 0, 2, 5, 2, 5, 2, 6).ToString() }.With(_ => _.Name = Resources.DataSource_Predefined_Name, _ => _.Created = new DateTime(0L), _ => _.DataFormat = new Guid(1, 0, 0, 1, 0, 2, 5, 2, 5, 2, 6).ToString()).AsConstant();

        private static readonly EqualsBuilder<DataSource> EqualsBuilder = new EqualsBuilder<DataSource>()
                                                                             .Include(_ => _.DataFormat)
                                                                             .Include(_ => _.Name)
                                                                             .Include(_ => _.Description)
                                                                             .Include(_ => _.Creator)
                                                                             .Include(_ => _.Created)
                                                                             .Include(_ => _.Version)
                                                                             .Include(_ => _.OriginalFilename)
                                                                             .Compile();

        private static readonly HashCodeBuilder<DataSource> HashCodeBuilder = new HashCodeBuilder<DataSource>()
                                                                                 .Include(_ => _.DataFormat)
                                                                                 .Include(_ => _.Name)
                                                                                 .Include(_ => _.Description)
                                                                                 .Include(_ => _.Creator)
                                                                                 .Include(_ => _.Created)
                                                                                 .Include(_ => _.Version)
                                                                                 .Include(_ => _.OriginalFilename)
                                                                                 .Compile();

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

        [DataMember(Name = "p")]
        private IDictionary<string, object> properties;

        public override string ToString()
        {
            return this.name;
        }

        public DataSource()
        {
            this.created = DateTime.Now;
        }

        /// <summary>
        /// COPY CTOR
        /// </summary>
        public DataSource(DataSource other)
        {
            this.created = DateTime.Now;

            this.CloneFrom(other);
        }

        public string DataFormat
        {
            get
            {
                return this.dataFormat;
            }

            set
            {
                this.ThrowIfReadOnly();
                NotNullConstraint.ThrowIfNotSatisfied(value);

                this.dataFormat = value;
            }
        }

        public string Name
        {
            get
            {
                return this.name;
            }

            set
            {
                this.ThrowIfReadOnly();
                NotNullConstraint.ThrowIfNotSatisfied(value);
                NotEmptyConstraint.ThrowIfNotSatisfied(value);

                this.name = value;
            }
        }

        public string Description
        {
            get
            {
                return this.description;
            }

            set
            {
                this.ThrowIfReadOnly();

                this.description = value;
            }
        }

        public string Creator
        {
            get
            {
                return this.creator;
            }

            set
            {
                this.ThrowIfReadOnly();

                this.creator = value;
            }
        }

        public DateTime Created
        {
            get
            {
                return this.created;
            }

            set
            {
                this.ThrowIfReadOnly();

                this.created = value;
            }
        }

        public VersionInfo Version
        {
            get
            {
                return this.version;
            }

            set
            {
                this.ThrowIfReadOnly();

                this.version = value;
            }
        }

        public string OriginalFilename
        {
            get
            {
                return this.originalFilename;
            }

            set
            {
                this.ThrowIfReadOnly();

                this.originalFilename = value;
            }
        }

        public IDictionary<string, object> Properties
        {
            get
            {
                return this.properties;
            }

            set
            {
                this.ThrowIfReadOnly();
                
                this.properties = value;
            }
        }


        public bool Equals(DataSource other)
        {
            return base.Equals((Entity)other) && EqualsBuilder.AreEqual(this, other);
        }

        public override bool Equals(object obj)
        {
            return this.Equals(obj as DataSource);
        }

        public bool Equals(IDataSource other)
        {
            return DataSourceMetadata.AreEqual(this, other);
        }

        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }

        public DataSource AsReadOnly()
        {
            this.MakeReadOnly();

            return this;
        }

        public DataSource AsConstant()
        {
            this.MakeConstant();

            return this;
        }

        public DataSource CreateWritableClone()
        {
            return new DataSource(this);
        }
    }
}
