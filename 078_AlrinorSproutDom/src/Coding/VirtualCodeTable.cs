using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Dom.Features;

namespace Alrinor.Sprout.Dom.Coding {
    /// <summary>
    /// Represents a SPROUT code table.
    /// </summary>
    [MetadataType(typeof(CodeTableMetadata))]
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed partial class VirtualCodeTable : DomainObject, ICodeTable, IMetadataProvider, IEquatable<ICodeTable>, IEquatable<VirtualCodeTable> {
        [DataMember(Name = "dt")]
        private DateTime created = DateTime.Now;
        [DataMember(Name = "dc")]
        private string defaultClassification;
        [DataMember(Name = "n")]
        private string name;
        [DataMember(Name = "d")]
        private string description;
        [DataMember(Name = "c")]
        private IContact creator;
        [DataMember(Name = "G")]
        private List<ICodeGroup> codeGroups = new List<ICodeGroup>();
        [DataMember(Name = "L")]
        private List<ILayer> layers = new List<ILayer>();
        [DataMember(Name = "B")]
        private List<IBlock> blocks = new List<IBlock>();
        [DataMember(Name = "LS")]
        private List<ILineStyle> lineStyles = new List<ILineStyle>();

        /// <summary>
        /// Gets the creation date of the code table.
        /// </summary>
        public DateTime Created {
            get { return created; }
            set { ThrowIfReadOnly(); created = value; }
        }

        /// <summary>
        /// Gets or sets the default code element classification.
        /// </summary>
        public string DefaultClassification {
            get { return defaultClassification; }
            set { ThrowIfReadOnly(); defaultClassification = value; }
        }

        /// <summary>
        /// Gets the name of the code table.
        /// </summary>
        public string Name {
            get { return name; }
            set { ThrowIfReadOnly(); name = value; }
        }

        /// <summary>
        /// Gets the description of the code table.
        /// </summary>
        public string Description {
            get { return description; }
            set { ThrowIfReadOnly(); description = value; }
        }

        /// <summary>
        /// Gets the contact that created the code table.
        /// </summary>
        public IContact Creator {
            get { return creator; }
            set { ThrowIfReadOnly(); creator = value; }
        }

        /// <summary>
        /// Gets the list of code groups.
        /// </summary>
        public List<ICodeGroup> CodeGroups {
            get { return codeGroups; }
            private set { ThrowIfReadOnly(); codeGroups = value; }
        }

        /// <summary>
        /// Gets the list of drawing layers.
        /// </summary>
        public List<ILayer> Layers {
            get { return layers; }
            private set { ThrowIfReadOnly(); layers = value; }
        }

        /// <summary>
        /// Gets the list of drawing blocks.
        /// </summary>
        public List<IBlock> Blocks {
            get { return blocks; }
            private set { ThrowIfReadOnly(); blocks = value; }
        }

        /// <summary>
        /// Gets the list of drawing line styles.
        /// </summary>
        public List<ILineStyle> LineStyles {
            get { return lineStyles; }
            private set { ThrowIfReadOnly(); lineStyles = value; }
        }

        #region IEquatable<VirtualCodeTable> Members

        private static EqualsBuilder<VirtualCodeTable> EqualsBuilder;
        private static HashCodeBuilder<VirtualCodeTable> HashCodeBuilder;

        /// <summary>
        /// Determines whether the specified <see cref="System.Object"/>, is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="System.Object"/> to compare with this instance.</param>
        /// <returns>
        /// 	<c>true</c> if the specified <see cref="System.Object"/> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj) {
            return Equals(obj as VirtualCodeTable);
        }

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns>true if the current object is equal to the <paramref name="other"/> parameter; otherwise, false.</returns>
        public bool Equals(VirtualCodeTable other) {
            if (other != null &&
                other.GetType() == this.GetType())
                return EqualsBuilder.AreEqual(this, other);

            return false;
        }

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns>true if the current object is equal to the <paramref name="other"/> parameter; otherwise, false.</returns>
        public bool Equals(ICodeTable other) {
            return CodeTableMetadata.AreEqual(this, other);
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table. 
        /// </returns>
        public override int GetHashCode() {
            return HashCodeBuilder.ComputeHashCode(this, GetType().GetHashCode());
        }

        #endregion

        #region Make

        /// <summary>
        /// Makes the read-only.
        /// </summary>
        public VirtualCodeTable AsReadOnly() {
            MakeReadOnly();
            return this;
        }

        /// <summary>
        /// Makes the constant.
        /// </summary>
        public VirtualCodeTable AsConstant() {
            MakeConstant();
            return this;
        }

        public VirtualCodeTable(VirtualCodeTable other)
            : this()
        {
            this.CloneFrom(other);
        }

        /// <summary>
        /// Creates the clone.
        /// </summary>
        public VirtualCodeTable CreateWritableClone() {
            return new VirtualCodeTable(this);
        }

        #endregion

        #region Static

        static VirtualCodeTable() {
            // Build equals builder
            var builder = new EqualsBuilder<VirtualCodeTable>();
            EqualsBuilder = builder
                .Include(v => v.Created)
                .Include(v => v.DefaultClassification)
                .Include(v => v.Name)
                .Include(v => v.Description)
                .Compile();

            // Build hash code builder
            var hashCodeBuilder = new HashCodeBuilder<VirtualCodeTable>();
            HashCodeBuilder = hashCodeBuilder
                .Include(v => v.Created)
                .Include(v => v.DefaultClassification)
                .Include(v => v.Name)
                .Include(v => v.Description)
                .Compile();
        }

        #endregion

        #region VirtualCodeTable

        /// <summary>
        /// Initializes a new instance of the <see cref="VirtualCodeTable"/> class.
        /// </summary>
        public VirtualCodeTable() {
        }

        #endregion
    }
}
