using System;
using System.Collections.Generic;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Coding
{
    /// <summary>
    /// Multi-purpose value object containing group descriptions
    /// for code values (attributes, style aliases) to control
    /// the appearance, if any, of features.
    /// </summary>
    [Serializable]
    [MetadataType(typeof (CodeTableMetadata))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute(
        "Alrinor.Sprout.Tools.CodeGen",
        "1.0-SNAPSHOT"
    )]
    public sealed class CodeTable
        : Groupable,
          ICodeTable
    {
        static CodeTable()
        {
            EqualsBuilder =
                new EqualsBuilder<CodeTable>().Include(x => x.Created)
                                              .Include(x => x.DefaultClassification)
                                              .Include(x => x.Name)
                                              .Include(x => x.Description)
                                              .Compile();
            HashCodeBuilder =
                new HashCodeBuilder<CodeTable>().Include(x => x.Created)
                                                .Include(x => x.DefaultClassification)
                                                .Include(x => x.Name)
                                                .Include(x => x.Description)
                                                .Compile();
        }

        [System.Runtime.Serialization.DataMemberAttribute(Name = "dt")]
        private System.DateTime created;
        [System.Runtime.Serialization.DataMemberAttribute(Name = "dc")]
        private System.String defaultClassification;
        [System.Runtime.Serialization.DataMemberAttribute(Name = "n")]
        private System.String name;
        [System.Runtime.Serialization.DataMemberAttribute(Name = "d")]
        private System.String description;
        [System.Runtime.Serialization.DataMemberAttribute(Name = "c")]
        private IContact creator;
        [System.Runtime.Serialization.DataMemberAttribute(Name = "G")]
        private System.Collections.Generic.List<ICodeGroup> codeGroups;
        [System.Runtime.Serialization.DataMemberAttribute(Name = "L")]
        private System.Collections.Generic.List<Alrinor.Sprout.Dom.Features.ILayer> layers;
        [System.Runtime.Serialization.DataMemberAttribute(Name = "B")]
        private System.Collections.Generic.List<Alrinor.Sprout.Dom.Features.IBlock> blocks;
        [System.Runtime.Serialization.DataMemberAttribute(Name = "LS")]
        private System.Collections.Generic.List<Alrinor.Sprout.Dom.Features.ILineStyle> lineStyles;
        private static EqualsBuilder<CodeTable> EqualsBuilder;
        private static HashCodeBuilder<CodeTable> HashCodeBuilder;

        /// <summary>
        /// Creates a new instance of <see cref="CodeTable"/>.
        /// </summary>
        public CodeTable()
        {
            created = DateTime.Now;
            codeGroups = new List<ICodeGroup>();
            layers = new List<ILayer>();
            blocks = new List<IBlock>();
            lineStyles = new List<ILineStyle>();
        }

        /// <summary>
        /// Creates a writable clone of another instance.
        /// </summary>
        /// <param name="other">The source instance.</param>
        public CodeTable(CodeTable other)
        {
            created = DateTime.Now;
            codeGroups = new List<ICodeGroup>();
            layers = new List<ILayer>();
            blocks = new List<IBlock>();
            lineStyles = new List<ILineStyle>();
            CloneFrom(other);
        }

        /// <summary>
        /// The date and time when this metadata object was created.
        /// </summary>
        public DateTime Created
        {
            get { return created; }
            set
            {
                this.ThrowIfReadOnly();
                created = value;
            }
        }

        /// <summary>
        /// The default classification of this code table.
        /// </summary>
        public string DefaultClassification
        {
            get { return defaultClassification; }
            set
            {
                this.ThrowIfReadOnly();
                defaultClassification = value;
            }
        }

        /// <summary>
        /// A name of this metadata object.
        /// </summary>
        public string Name
        {
            get { return name; }
            set
            {
                this.ThrowIfReadOnly();
                name = value;
            }
        }

        /// <summary>
        /// A description of this metadata object.
        /// </summary>
        public string Description
        {
            get { return description; }
            set
            {
                this.ThrowIfReadOnly();
                description = value;
            }
        }

        /// <summary>
        /// The contact information of the creator of this metadata object.
        /// </summary>
        public IContact Creator
        {
            get { return creator; }
            set
            {
                this.ThrowIfReadOnly();
                creator = value;
            }
        }

        /// <summary>
        /// A list of code groups.
        /// </summary>
        public List<ICodeGroup> CodeGroups
        {
            get { return codeGroups; }
            private set
            {
                this.ThrowIfReadOnly();
                codeGroups = value;
            }
        }

        public List<ILayer> Layers { get { return layers; } private set { this.ThrowIfReadOnly(); layers = value; } }

        public List<IBlock> Blocks { get { return blocks; } private set { this.ThrowIfReadOnly(); blocks = value; } }

        public List<ILineStyle> LineStyles { get { return lineStyles; } private set { this.ThrowIfReadOnly(); lineStyles = value; } }

        /// <summary>
        /// Determines whether the specified instance is equal to this instance.
        /// </summary>
        /// <param name="other">The instance to test.</param>
        /// <returns>True if the specified instance is equal to this instance.</returns>
        public bool Equals(CodeTable other)
        {
            return base.Equals((Groupable)other) && EqualsBuilder.AreEqual(this, other);
        }

        /// <summary>
        /// Determines whether the specified instance is of the same type and value as this instance.
        /// </summary>
        /// <param name="obj">The instance to test.</param>
        /// <returns>True if the instance is equal to this instance.</returns>
        public override bool Equals(object obj)
        {
            return Equals(obj as CodeTable);
        }

        /// <summary>
        /// Determines whether the specified instance is of the same type and value as this instance.
        /// </summary>
        /// <param name="other">The instance to test.</param>
        /// <returns>True if the instance is equal to this instance.</returns>
        public bool Equals(ICodeTable other)
        {
            return CodeTableMetadata.AreEqual(this, other);
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>The hash code for this instance.</returns>
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }

        /// <summary>
        /// Marks this instance as read-only and all the contained
        /// write-protected property collections as read-only.
        /// </summary>
        public CodeTable AsReadOnly()
        {
            this.MakeReadOnly();
            return this;
        }

        /// <summary>
        /// Marks this instance as read-only, and all the contained
        /// write-protected property collections as constant.
        /// </summary>
        public CodeTable AsConstant()
        {
            this.MakeConstant();
            return this;
        }

        /// <summary>
        /// Returns a writable clone of this instance.
        /// </summary>
        public CodeTable CreateWritableClone()
        {
            return new CodeTable(this);
        }
    }
}
