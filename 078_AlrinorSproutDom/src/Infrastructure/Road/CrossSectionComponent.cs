using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using System.CodeDom.Compiler;

namespace Alrinor.Sprout.Dom.Infrastructure.Road
{
    [MetadataType(typeof(CrossSectionComponentMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [Serializable]
    public sealed class CrossSectionComponent : DomainObject, ICrossSectionComponent, IMetadataProvider, IEquatable<ICrossSectionComponent>, IEquatable<CrossSectionComponent>
    {
        private static EqualsBuilder<CrossSectionComponent> EqualsBuilder; 
        private static HashCodeBuilder<CrossSectionComponent> HashCodeBuilder;
        [DataMember(Name = "T")]
        private ICrossSectionComponentTemplate template;
        [DataMember(Name = "R")]
        private IRoadElement roadElement;
        [DataMember(Name = "st")]
        private AlignmentState state;
        [DataMember(Name = "soa")]
        private SideOfAlignment side;
        [DataMember(Name = "sp")]
        private int sidePosition;
        [DataMember(Name = "P")]
        private List<ICrossSectionPoint> points;
        public CrossSectionComponent()
        {
            points = new List<ICrossSectionPoint>();
        }
        public CrossSectionComponent(CrossSectionComponent other)
        {
            points = new List<ICrossSectionPoint>();
            CloneFrom(other);
        }
        public ICrossSectionComponentTemplate Template
        {
            get { return template; }
            set
            {
                ThrowIfReadOnly();
                template = value;
            }
        }
        public IRoadElement RoadElement
        {
            get { return roadElement; }
            set
            {
                ThrowIfReadOnly();
                roadElement = value;
            }
        }
        public AlignmentState State
        {
            get { return state; }
            set
            {
                ThrowIfReadOnly();
                state = value;
            }
        }
        public SideOfAlignment Side
        {
            get { return side; }
            set
            {
                ThrowIfReadOnly();
                side = value;
            }
        }
        public int SidePosition
        {
            get { return sidePosition; }
            set
            {
                ThrowIfReadOnly();
                sidePosition = value;
            }
        }
        public List<ICrossSectionPoint> Points
        {
            get { return points; }
            private set
            {
                ThrowIfReadOnly();
                points = value;
            }
        }
        public bool Equals(CrossSectionComponent other)
        {
            if (other == null)
                return false;

            if (other.GetType() != GetType())
                return false;

            return EqualsBuilder.AreEqual(this, other);
        }
        public override bool Equals(object obj)
        {
            return Equals(obj as CrossSectionComponent);
        }
        public bool Equals(ICrossSectionComponent other)
        {
            return CrossSectionComponentMetadata.AreEqual(this, other);
        }
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, GetType().GetHashCode());
        }
        static CrossSectionComponent()
        {
            EqualsBuilder = new EqualsBuilder<CrossSectionComponent>()
                    .Include(cscp => cscp.Template)
                    .Include(cscp => cscp.RoadElement)
                    .Include(cscp => cscp.State)
                    .Include(cscp => cscp.Side)
                    .Include(cscp => cscp.SidePosition)
                    .Include(cscp => cscp.Points)
                    .Compile();
            HashCodeBuilder = new HashCodeBuilder<CrossSectionComponent>()
                    .Include(cscp => cscp.Template)
                    .Include(cscp => cscp.RoadElement)
                    .Include(cscp => cscp.State)
                    .Include(cscp => cscp.Side)
                    .Include(cscp => cscp.SidePosition)
                    .Include(cscp => cscp.Points)
                    .Compile();
        }
        public CrossSectionComponent AsReadOnly()
        {
            MakeReadOnly();
            return this;
        }
        public CrossSectionComponent AsConstant()
        {
            MakeConstant();
            return this;
        }
        public CrossSectionComponent CreateWritableClone()
        {
            return new CrossSectionComponent(this);
        }
    }
}
