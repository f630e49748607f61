#pragma warning disable 1591

namespace Alrinor.Sprout.Dom.Infrastructure.Road
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    
    using Model;
    using Geometry;
    using Math;
    using Alrinor.Sprout.Extensions;
    using Media;
    using Utility;

    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(CrossSectionTemplateMetadata))]
    public sealed class CrossSectionTemplate: Groupable, ICrossSectionTemplate, 
    System.IEquatable<IGroupable>, System.IEquatable<ICrossSectionTemplate>, System.IEquatable<CrossSectionTemplate>
    {
        private static readonly EqualsBuilder<CrossSectionTemplate> EqualsBuilder;
        private static readonly HashCodeBuilder<CrossSectionTemplate> HashCodeBuilder;

        #region Ctor, Properties, Methods

        public CrossSectionTemplate()
        {
            components = new System.Collections.Generic.List<ICrossSectionComponentTemplate>();
        }

        public CrossSectionTemplate(CrossSectionTemplate other)
        {
            components = new System.Collections.Generic.List<ICrossSectionComponentTemplate>();

            this.CloneFrom(other);
        }

        [DataMember(Name="n")]
        private String name;
        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.ThrowIfReadOnly();
                this.name = value;
            }
        }

        [DataMember(Name="d")]
        private string description;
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

        [DataMember(Name="dt")]
        private System.DateTime dateTime;
        public System.DateTime DateTime
        {
            get
            {
                return this.dateTime;
            }
            set
            {
                this.ThrowIfReadOnly();
                this.dateTime = value;
            }
        }

        [DataMember(Name="C")]
        private System.Collections.Generic.List<ICrossSectionComponentTemplate> components;
        public System.Collections.Generic.List<ICrossSectionComponentTemplate> Components
        {
            get
            {
                return this.components;
            }
            private set
            {
                this.ThrowIfReadOnly();
                this.components = value;
            }
        }

        /* Methods */
        public bool Equals(CrossSectionTemplate other)
        {
            if (!base.Equals(other))
                return false;
            return EqualsBuilder.AreEqual(this, other);
        }

        public override bool Equals(object obj)
        {
            return this.Equals(obj as CrossSectionTemplate);
        }

		public bool Equals(ICrossSectionTemplate other)
		{
            return CrossSectionTemplateMetadata.AreEqual(this, other);
		}

        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }

        public CrossSectionTemplate AsReadOnly()
        {
            this.MakeReadOnly();
            return this;
        }

        public CrossSectionTemplate AsConstant()
        {
            this.MakeConstant();
            return this;
        }

        public CrossSectionTemplate CreateWritableClone()
        {
            return new CrossSectionTemplate(this);
        }

        #endregion

        /* Static Ctor & Methods */
        static CrossSectionTemplate()
        {
            EqualsBuilder = new EqualsBuilder<CrossSectionTemplate>()
                .Include(a => a.Name)
                .Include(a => a.Description)
                .Include(a => a.DateTime)
                .Include(a => a.Components)
                .Compile();

            HashCodeBuilder = new HashCodeBuilder<CrossSectionTemplate>()
                .Include(a => a.Name)
                .Include(a => a.Description)
                .Include(a => a.DateTime)
                .Include(a => a.Components)
                .Compile();
        }

    }
}
