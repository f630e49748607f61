namespace Alrinor.Sprout.Dom.Coding
{
    using System;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using System.Runtime.Serialization;
    using Features;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Utility;
    using Properties;

    [Serializable]
    [MetadataType(typeof(CodeGroupMetadata))]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class CodeGroup : DomainObject, IContainsLayer, ICodeGroup, IMetadataProvider, IEquatable<ICodeGroup>, IEquatable<CodeGroup>
    {
        private static readonly EqualsBuilder<CodeGroup> EqualsBuilder;
        private static readonly HashCodeBuilder<CodeGroup> HashCodeBuilder;

        [DataMember(Name = "n")] private string name;

        [DataMember(Name = "f")] private CodeGroupFlags codeGroupFlags;

        [DataMember(Name = "d")] private string description;

        [DataMember(Name = "aoi")] private bool activatedOnInstrument;

        [DataMember(Name = "Y")] private IFeatureStyle style;

        [DataMember(Name = "ss")] private FeatureStyleSource styleSource;

        [DataMember(Name = "L")] private ILayer layer;

        [DataMember(Name = "C")] private List<ICode> codes;

        public CodeGroup(string name)
        {
            activatedOnInstrument = true;
            codes = new List<ICode>();
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }
            this.name = name;
        }

        public override bool IsValid
        {
            get
            {
                if (!base.IsValid)
                {
                    return false;
                }
                return StyleSource != FeatureStyleSource.Code;
            }
        }

        public FeatureStyleSource StyleSource
        {
            get
            {
                return styleSource;
            }
            set
            {
                if (value == FeatureStyleSource.Code)
                {
                    throw new ArgumentException(Resources.CodeGroup_ExclusiveStyleSettings, "value");
                }
                styleSource = value;
            }
        }

        public static CodeGroup CreateDefaultCodeGroup()
        {
            var result = new CodeGroup(Resources.CodeGroupName_Default);
            result.MakeDefault();
            return result;
        }

        internal CodeGroup DeepCloneWithoutCodes()
        {
            var codesTemp = codes;
            CodeGroup result;
            try
            {
                codes = new List<ICode>();
                result = this.Clone();
            }
            finally
            {
                codes = codesTemp;
            }
            return result;
        }

        public CodeGroup()
        {
            activatedOnInstrument = true;
            codes = new List<ICode>();
        }

        public CodeGroup(CodeGroup other)
        {
            activatedOnInstrument = true;
            this.codes = new List<ICode>();
            this.CloneFrom(other);
        }

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                ThrowIfReadOnly();
                NotNullConstraint.ThrowIfNotSatisfied(value);
                name = value;
            }
        }

        public CodeGroupFlags CodeGroupFlags
        {
            get
            {
                return codeGroupFlags;
            }
            set
            {
                ThrowIfReadOnly();
                codeGroupFlags = value;
            }
        }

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

        public bool ActivatedOnInstrument
        {
            get
            {
                return activatedOnInstrument;
            }
            set
            {
                ThrowIfReadOnly();
                activatedOnInstrument = value;
            }
        }

        public IFeatureStyle Style
        {
            get
            {
                return style;
            }
            set
            {
                ThrowIfReadOnly();
                style = value;
            }
        }

        public ILayer Layer
        {
            get
            {
                return layer;
            }
            set
            {
                ThrowIfReadOnly();
                IsNotOfTypeConstraint.ThrowIfNotSatisfied(value, typeof(ILayer));
                layer = value;
            }
        }

        public List<ICode> Codes
        {
            get
            {
                return codes;
            }
            private set
            {
                ThrowIfReadOnly();
                codes = value;
            }
        }

        public bool Equals(CodeGroup other)
        {
            if (other == null)
            {
                return false;
            }
            if (GetType() != other.GetType())
            {
                return false;
            }
            return EqualsBuilder.AreEqual(this, other);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as CodeGroup);
        }

        public bool Equals(ICodeGroup other)
        {
            return CodeGroupMetadata.AreEqual(this, other);
        }

        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, GetType().GetHashCode());
        }

        public CodeGroup AsReadOnly()
        {
            this.MakeReadOnly();
            return this;
        }

        public CodeGroup AsConstant()
        {
            this.MakeConstant();
            return this;
        }

        public CodeGroup CreateWritableClone()
        {
            return new CodeGroup(this);
        }

        static CodeGroup()
        {
            var builder = new EqualsBuilder<CodeGroup>();
            var parameter = Expression.Parameter(typeof(CodeGroup));
            builder = builder.Include(Expression.Lambda<Func<CodeGroup, string>>(Expression.Property(parameter, typeof(CodeGroup).GetProperty("Name")), parameter));
            parameter = Expression.Parameter(typeof(CodeGroup));
            builder = builder.Include(Expression.Lambda<Func<CodeGroup, string>>(Expression.Property(parameter, typeof(CodeGroup).GetProperty("Description")), parameter));
            parameter = Expression.Parameter(typeof(CodeGroup));
            EqualsBuilder = builder.Include(Expression.Lambda<Func<CodeGroup, bool>>(Expression.Property(parameter, typeof(CodeGroup).GetProperty("ActivatedOnInstrument")), parameter)).Compile();
            var builder2 = new HashCodeBuilder<CodeGroup>();
            parameter = Expression.Parameter(typeof(CodeGroup));
            builder2 = builder2.Include(Expression.Lambda<Func<CodeGroup, string>>(Expression.Property(parameter, typeof(CodeGroup).GetMethod("get_Name")), parameter));
            parameter = Expression.Parameter(typeof(CodeGroup));
            builder2 = builder2.Include(Expression.Lambda<Func<CodeGroup, string>>(Expression.Property(parameter, typeof(CodeGroup).GetMethod("get_Description")), parameter));
            parameter = Expression.Parameter(typeof(CodeGroup));
            HashCodeBuilder = builder2.Include(Expression.Lambda<Func<CodeGroup, bool>>(Expression.Property(parameter, typeof(CodeGroup).GetMethod("get_ActivatedOnInstrument")), parameter)).Compile();
        }
    }
}
