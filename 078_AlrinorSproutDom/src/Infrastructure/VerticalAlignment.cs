/*
 * A vertical alignment domain object holding a name, description, timestamp, state, offset, the
 * horizontal alignment it is measured along, a curve shape and a list of segments, each serialized
 * under a short data member key. Every public setter first calls the base class's read-only check,
 * which AsReadOnly and AsConstant switch on for this same instance. Equality and hashing come from
 * static builders that cover seven members and leave out Shape. Copies go through the copy
 * constructor, which runs the default constructor and then CloneFrom.
 */
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Alrinor.Sprout.Dom.Infrastructure
{
    [Serializable, GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT"), MetadataType(typeof(VerticalAlignmentMetadata))]
    public sealed partial class VerticalAlignment : DomainObject, IVerticalAlignment, IMetadataProvider, IEquatable<IVerticalAlignment>, IEquatable<VerticalAlignment>
    {
        /// <summary>
        /// Compiled once per type. Two alignments that differ only in Shape still compare equal,
        /// because Shape is not in this list.
        /// </summary>
        private static EqualsBuilder<VerticalAlignment> EqualsBuilder = new EqualsBuilder<VerticalAlignment>().Include(arg1 => arg1.Name).Include(arg2 => arg2.Description).Include<DateTime>(arg3 => arg3.DateTime).Include<AlignmentState>(arg4 => arg4.State).Include<double>(arg5 => arg5.AlignmentOffset).Include(arg6 => arg6.MeasuredAlong).Include<List<IVerticalAlignmentSegment>>(arg7 => arg7.Segments).Compile();
        /// <summary>
        /// Uses the same member list as EqualsBuilder. The two lists have to be changed together so
        /// that equal objects keep producing the same hash.
        /// </summary>
        private static HashCodeBuilder<VerticalAlignment> HashCodeBuilder = new HashCodeBuilder<VerticalAlignment>().Include(arg1 => arg1.Name).Include(arg2 => arg2.Description).Include<DateTime>(arg3 => arg3.DateTime).Include<AlignmentState>(arg4 => arg4.State).Include<double>(arg5 => arg5.AlignmentOffset).Include(arg6 => arg6.MeasuredAlong).Include<List<IVerticalAlignmentSegment>>(arg7 => arg7.Segments).Compile();

        /// <summary>
        /// These short names are the keys in the serialized form, so renaming one changes what is
        /// written and read.
        /// </summary>
        [DataMember(Name = "n")]
        private string name;
        [DataMember(Name = "d")]
        private string description;
        [DataMember(Name = "dt")]
        private DateTime dateTime;
        [DataMember(Name = "st")]
        private AlignmentState state;
        [DataMember(Name = "o")]
        private double alignmentOffset;
        [DataMember(Name = "M")]
        private IHorizontalAlignment measuredAlong;
        [DataMember(Name = "SR")]
        private ICurve shape;
        [DataMember(Name = "S")]
        private List<IVerticalAlignmentSegment> segments;

        public VerticalAlignment()
        {
            // Starts the segment list empty rather than null. The copy constructor chains through
            // here before CloneFrom runs.
            this.segments = new List<IVerticalAlignmentSegment>();
        }

        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                base.ThrowIfReadOnly();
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
                base.ThrowIfReadOnly();
                this.description = value;
            }
        }
        public DateTime DateTime
        {
            get
            {
                return this.dateTime;
            }
            set
            {
                base.ThrowIfReadOnly();
                this.dateTime = value;
            }
        }
        public AlignmentState State
        {
            get
            {
                return this.state;
            }
            set
            {
                base.ThrowIfReadOnly();
                this.state = value;
            }
        }
        public double AlignmentOffset
        {
            get
            {
                return this.alignmentOffset;
            }
            set
            {
                base.ThrowIfReadOnly();
                this.alignmentOffset = value;
            }
        }
        public IHorizontalAlignment MeasuredAlong
        {
            get
            {
                return this.measuredAlong;
            }
            set
            {
                base.ThrowIfReadOnly();
                this.measuredAlong = value;
            }
        }
        public ICurve Shape
        {
            get
            {
                return this.shape;
            }
            set
            {
                base.ThrowIfReadOnly();
                this.shape = value;
            }
        }
        /// <summary>
        /// The getter returns the live list itself, so callers edit its contents in place. Only
        /// replacing the whole list is private.
        /// </summary>
        public List<IVerticalAlignmentSegment> Segments
        {
            get
            {
                return this.segments;
            }
            private set
            {
                base.ThrowIfReadOnly();
                this.segments = value;
            }
        }

        public bool Equals(VerticalAlignment other)
        {
            // A null argument gives false. So does a different runtime type; the class is sealed,
            // so in practice this only guards against null.
            return other != null && other.GetType() == base.GetType() && VerticalAlignment.EqualsBuilder.AreEqual(this, other);
        }

        public override bool Equals(object obj)
        {
            // An argument that is not a VerticalAlignment becomes null through the as cast, so the
            // result is false.
            return this.Equals(obj as VerticalAlignment);
        }

        public bool Equals(IVerticalAlignment other)
        {
            // A comparison against the interface is delegated to the metadata class instead of the
            // compiled builder.
            return VerticalAlignmentMetadata.AreEqual(this, other);
        }

        public override int GetHashCode()
        {
            // The hash is seeded with the runtime type's hash, then the members from
            // HashCodeBuilder are folded in.
            return VerticalAlignment.HashCodeBuilder.ComputeHashCode(this, base.GetType().GetHashCode());
        }

        public VerticalAlignment AsReadOnly()
        {
            // Changes this instance and returns it, so every existing reference sees the read-only
            // state too; no copy is made.
            this.MakeReadOnly();
            return this;
        }

        public VerticalAlignment AsConstant()
        {
            // Like AsReadOnly, this marks this instance rather than a copy.
            this.MakeConstant();
            return this;
        }

        public VerticalAlignment(VerticalAlignment other)
            : this()
        {
            // The default constructor has already set up the empty segment list before CloneFrom
            // copies the other instance's state.
            this.CloneFrom(other);
        }

        public VerticalAlignment CreateWritableClone()
        {
            // Builds a separate instance through the copy constructor, so marking the clone leaves
            // the source untouched.
            return new VerticalAlignment(this);
        }
    }
}
