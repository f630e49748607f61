using System;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;

using NLog;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Data
{
    [Serializable]
    [MetadataType(typeof(AsciiExportOptionsMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class AsciiExportOptions : DomainObject, IAsciiExportOptions, IEquatable<IAsciiExportOptions>, IEquatable<AsciiExportOptions>
    {
        private static readonly EqualsBuilder<AsciiExportOptions> EqualsBuilder;
        private static readonly HashCodeBuilder<AsciiExportOptions> HashCodeBuilder;

        [DataMember(Name = "t")]
        private IAsciiExportTemplate template;

        static AsciiExportOptions()
        {
            var EqualsBuilder = new EqualsBuilder<AsciiExportOptions>();
            var parameter = (ParameterExpression) Expression.Parameter(typeof(AsciiExportOptions), "a");
            AsciiExportOptions.EqualsBuilder = EqualsBuilder
                .Include(Expression.Lambda<Func<AsciiExportOptions, IAsciiExportTemplate>>(Expression.Property(parameter, typeof(AsciiExportOptions).GetMethod("get_Template", new System.Type[] { })), parameter)).Compile();
            var HashCodeBuilder = new HashCodeBuilder<AsciiExportOptions>();
            parameter = (ParameterExpression) Expression.Parameter(typeof(AsciiExportOptions), "a");
            AsciiExportOptions.HashCodeBuilder = HashCodeBuilder
                .Include(Expression.Lambda<Func<AsciiExportOptions, IAsciiExportTemplate>>(Expression.Property(parameter, typeof(AsciiExportOptions).GetMethod("get_Template", new System.Type[] { })), parameter)).Compile();
        }

        public AsciiExportOptions()
        {
        }

        public AsciiExportOptions(AsciiExportOptions other)
        {
            this.CloneFrom(other);
        }

        public IAsciiExportTemplate Template
        {
            get
            {
                return this.template;
            }
            set
            {
                this.ThrowIfReadOnly();
                NotNullConstraint.ThrowIfNotSatisfied(value);
                this.template = value;
            }
        }

        public Boolean Equals(AsciiExportOptions other)
        {
            return other != null && other.GetType() == this.GetType() && AsciiExportOptions.EqualsBuilder.AreEqual(this, other);
        }

        public override Boolean Equals(Object obj)
        {
            return this.Equals(obj as AsciiExportOptions);
        }

        public Boolean Equals(IAsciiExportOptions other)
        {
            return AsciiExportOptionsMetadata.AreEqual(this, other);
        }

        public override Int32 GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, this.GetType().GetHashCode());
        }

        public AsciiExportOptions AsReadOnly()
        {
            this.MakeReadOnly();
            return this;
        }

        public AsciiExportOptions AsConstant()
        {
            this.MakeConstant();
            return this;
        }

        public AsciiExportOptions CreateWritableClone()
        {
            return new AsciiExportOptions(this);
        }
    }
}
