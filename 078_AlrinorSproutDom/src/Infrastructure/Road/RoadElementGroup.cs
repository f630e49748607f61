using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Runtime.Serialization;

namespace Alrinor.Sprout.Dom.Infrastructure.Road
{
    [Serializable]
    [MetadataType(typeof(RoadElementGroupMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class RoadElementGroup
        : DomainObject, IRoadElementGroup, IMetadataProvider, IEquatable<IRoadElementGroup>, IEquatable<RoadElementGroup>
    {
        private static EqualsBuilder<RoadElementGroup> EqualsBuilder;
        private static HashCodeBuilder<RoadElementGroup> HashCodeBuilder;

        [DataMember(Name = "n")]
        private string name;
        [DataMember(Name = "d")]
        private string description;
        [DataMember(Name = "dt")]
        private DateTime dateTime;
        [DataMember(Name = "RE")]
        private List<IRoadElement> roadElements;

        static RoadElementGroup()
        {
            EqualsBuilder = new EqualsBuilder<RoadElementGroup>()
                    .Include(x => x.Name)
                    .Include(x => x.Description)
                    .Include(x => x.DateTime)
                    .Compile();

            HashCodeBuilder = new HashCodeBuilder<RoadElementGroup>()
                    .Include(x => x.Name)
                    .Include(x => x.Description)
                    .Include(x => x.DateTime)
                    .Compile();
        }

        public RoadElementGroup()
        {
            this.roadElements = new List<IRoadElement>();
        }

        public RoadElementGroup(RoadElementGroup other)
        {
            this.roadElements = new List<IRoadElement>();
            CloneFrom(other);
        }

        /// <summary>Name of a road element group.</summary>
        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                ThrowIfReadOnly();
                this.name = value;
            }
        }

        /// <summary>Description of a road element group.</summary>
        public string Description
        {
            get
            {
                return this.description;
            }
            set
            {
                ThrowIfReadOnly();
                this.description = value;
            }
        }

        /// <summary>A time of creating the element group.</summary>
        public DateTime DateTime
        {
            get
            {
                return this.dateTime;
            }
            set
            {
                ThrowIfReadOnly();
                this.dateTime = value;
            }
        }

        /// <summary>Road elements belonging to the group.</summary>
        public List<IRoadElement> RoadElements
        {
            get
            {
                return this.roadElements;
            }
            private set
            {
                ThrowIfReadOnly();
                this.roadElements = value;
            }
        }

        /// <summary>Compares groups.</summary>
        /// <param name="other">The other object to be compared to the current object.</param>
        public bool Equals(RoadElementGroup other)
        {
            return other != null && other.GetType() == this.GetType() && EqualsBuilder.AreEqual(this, other);
        }

        /// <summary>Compares groups.</summary>
        public override bool Equals(object obj)
        {
            return Equals(obj as RoadElementGroup);
        }

        public bool Equals(IRoadElementGroup other)
        {
            return RoadElementGroupMetadata.AreEqual(this, other);
        }

        /// <summary>Computes the hash code of the current object.</summary>
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, GetType().GetHashCode());
        }

        /// <summary>Return a write-protected version of the object.</summary>
        public RoadElementGroup AsReadOnly()
        {
            if (!IsReadOnly)
            {
                MakeReadOnly();
            }
            return this;
        }

        public RoadElementGroup AsConstant()
        {
            if (!IsConstant)
            {
                MakeConstant();
            }
            return this;
        }

        public RoadElementGroup CreateWritableClone()
        {
            return new RoadElementGroup(this);
        }
    }
}
