using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Infrastructure.Road
{
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(CrossSectionGroupMetadata))]
    public sealed class CrossSectionGroup : DomainObject, ICrossSectionGroup, IMetadataProvider, IEquatable<ICrossSectionGroup>, IEquatable<CrossSectionGroup>
    {
        public CrossSectionGroup() 
        {
            crossSections = new List<ICrossSection>();
        }

        public CrossSectionGroup(CrossSectionGroup other)
        {
            crossSections = new List<ICrossSection>();
            CloneFrom(other);
        }

        [DataMember(Name = "n")]
        private string name;

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                ThrowIfReadOnly();
				name = value;
            }
        }

        [DataMember(Name = "d")]
        private string description;

        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                ThrowIfReadOnly();
				description = value;
            }
        }

        [DataMember(Name = "dt")]
        private DateTime dateTime;

        public DateTime DateTime
        {
            get
            {
                return dateTime;
            }
            set
            {
                ThrowIfReadOnly();
				dateTime = value;
            }
        }

        [DataMember(Name = "CS")]
        private List<ICrossSection> crossSections;

        public List<ICrossSection> CrossSections
        {
            get
            {
                return crossSections;
            }
            private set
            {
                ThrowIfReadOnly();
				crossSections = value;
            }
        }

        private static readonly EqualsBuilder<CrossSectionGroup> EqualsBuilder;

        public bool Equals(CrossSectionGroup other)
        {
            if (other == null)
                return false;

            if (other.GetType() != this.GetType())
                return false;

            return EqualsBuilder.AreEqual(this, other);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as CrossSectionGroup);
        }

        public bool Equals(ICrossSectionGroup other)
        {
            return CrossSectionGroupMetadata.AreEqual(this, other);
        }

        private static readonly HashCodeBuilder<CrossSectionGroup> HashCodeBuilder;

        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, GetType().GetHashCode());
        }

        public CrossSectionGroup AsReadOnly()
        {
            MakeReadOnly();
            return this;
        }

        public CrossSectionGroup AsConstant()
        {
            MakeConstant();
            return this;
        }

        public CrossSectionGroup CreateWritableClone()
        {
            return new CrossSectionGroup(this);
        }

        static CrossSectionGroup()
        {
            EqualsBuilder = new EqualsBuilder<CrossSectionGroup>().Include(x => x.Name).Include(x => x.Description).Include(x => x.DateTime).Compile();
            HashCodeBuilder = new HashCodeBuilder<CrossSectionGroup>().Include(x => x.Name).Include(x => x.Description).Include(x => x.DateTime).Compile();
        }
    }

    [Serializable]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class CrossSectionGroupMetadata : MetadataObject
    {
        private static readonly Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(() => CreateProperties());

        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get
            {
                return properties.Value;
            }
        }

        public override Type DomType
        {
            get
            {
                return typeof(CrossSectionGroup);
            }
        }

        public override Type InterfaceType
        {
            get
            {
                return typeof(ICrossSectionGroup);
            }
        }

        private static readonly EqualsBuilder<ICrossSectionGroup> EqualsBuilder;

        static CrossSectionGroupMetadata()
        {
            EqualsBuilder = new EqualsBuilder<ICrossSectionGroup>().Compile();
        }

        public static bool AreEqual(ICrossSectionGroup a, ICrossSectionGroup b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        public override bool AreInterfaceEqual(object a, object b)
        {
            return CrossSectionGroupMetadata.AreEqual(a as ICrossSectionGroup, b as ICrossSectionGroup);
        }

        private static Dictionary <string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>()
            {
                {
                    "Name",
                    new PropertyMetadata <ICrossSectionGroup, string>("Name", null, Alrinor.Sprout.Model.Constraints.CheckedConstraints <string>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<string>.Empty, false)
                },
                {
                    "Description",
                    new PropertyMetadata <ICrossSectionGroup, string>("Description", null, Alrinor.Sprout.Model.Constraints.CheckedConstraints <string>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<string>.Empty, false)
                },
                {
                    "DateTime",
                    new PropertyMetadata <ICrossSectionGroup, System.DateTime>("DateTime", new Alrinor.Sprout.Model.Measures.DateTime(default(Alrinor.Sprout.Model.Measures.DateTimeFormat)), Alrinor.Sprout.Model.Constraints.CheckedConstraints <DateTime>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<DateTime>.Empty, false)
                },
                {
                    "CrossSections",
                    new PropertyMetadata <ICrossSectionGroup, List<ICrossSection>>("CrossSections", null, Alrinor.Sprout.Model.Constraints.CheckedConstraints<List<ICrossSection>>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<List<ICrossSection>>.Empty, false)
                }
            };
        }
    }
}
