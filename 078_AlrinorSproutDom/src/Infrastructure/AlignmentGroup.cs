using System;
using System.Collections.Generic;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using System.Runtime.Serialization;
using System.CodeDom.Compiler;

namespace Alrinor.Sprout.Dom.Infrastructure
{
    /// <summary>
    /// Represents a group of alignments.
    /// </summary>
    [Serializable]
    [MetadataType(typeof(AlignmentGroupMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed partial class AlignmentGroup : Groupable, IAlignmentGroup, IMetadataProvider, IEquatable<IAlignmentGroup>, IEquatable<AlignmentGroup>
    {        
        [DataMember(Name = "n")] private string name;
        [DataMember(Name = "d")] private string description;
        [DataMember(Name = "dt")] private DateTime dateTime;
        [DataMember(Name = "A")] private List<IAlignment> alignments;        
        private static EqualsBuilder<AlignmentGroup> EqualsBuilder;
        private static HashCodeBuilder<AlignmentGroup> HashCodeBuilder;

        public AlignmentGroup()
        {
            alignments = new List<IAlignment>();
        }

        /// <summary>
        /// Gets or sets the name of the group.
        /// </summary>
        /// <value>The name of the group.</value>
        public string Name
        {
            get { return name; }
            set
            {
                ThrowIfReadOnly();
                name = value;
            }
        }

        /// <summary>
        /// Gets or sets the description of the alignment group.
        /// </summary>
        /// <value>The description of the alignment group.</value>
        public string Description
        {
            get { return description; }
            set
            {
                ThrowIfReadOnly();
                description = value;
            }
        }

        /// <summary>
        /// Gets the date time the alignment group was created.
        /// </summary>
        /// <value>The date time.</value>
        public DateTime DateTime
        {
            get { return dateTime; }
            set
            {
                ThrowIfReadOnly();
                dateTime = value;
            }
        }

        /// <summary>
        /// Gets the alignments contained in the group.
        /// </summary>
        /// <value>The alignments.</value>
        public List<IAlignment> Alignments
        {
            get { return alignments; }
            private set
            {
                this.ThrowIfReadOnly();
                alignments = value;
            }
        }

        public bool Equals(AlignmentGroup other)
        {
            return base.Equals((Groupable)other) && EqualsBuilder.AreEqual(this, other);
        }

        public override bool Equals(object obj)
        {
            return this.Equals(obj as AlignmentGroup);
        }

        public bool Equals(IAlignmentGroup other)
        {
            return AlignmentGroupMetadata.AreEqual(this, other);
        }

        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }

        /// <summary>
        /// Returns this instance as read only safe to be used with threads.
        /// </summary>
        /// <returns>This instance.</returns>
        public AlignmentGroup AsReadOnly()
        {
            this.MakeReadOnly();

            return this;
        }

        /// <summary>
        /// Returns this instance as a static constant
        /// </summary>
        /// <returns>This instance.</returns>
        public AlignmentGroup AsConstant()
        {
            this.MakeConstant();

            return this;
        }

        public AlignmentGroup(AlignmentGroup other)
            : this()
        {
            this.CloneFrom(other);
        }

        /// <summary>
        /// Creates a new instance of with the same data as this instance, with the exception that the created instance
        /// is not read only, even if this instance is read only.
        /// </summary>
        /// <returns>A new instance of <see cref="AlignmentGroup"/></returns>
        public AlignmentGroup CreateWritableClone()
        {
            return new AlignmentGroup(this);
        }

        static AlignmentGroup()
        {
            HashCodeBuilder = new HashCodeBuilder<AlignmentGroup>()
                .Include(x => x.Name)
                .Include(x => x.Description)
                .Include(x => x.DateTime).Compile();
            
            EqualsBuilder = new EqualsBuilder<AlignmentGroup>()
                .Include(x => x.Name)
                .Include(x => x.Description)
                .Include(x => x.DateTime).Compile();
        }

    }
}
