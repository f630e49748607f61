using System;

using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Data.SkiAscii.Import
{
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.1-SNAPSHOT")]
    [global::Alrinor.Sprout.Model.MetadataTypeAttribute(typeof(global::Alrinor.Sprout.Data.SkiAscii.Import.SkiAsciiImportOptionsMetadata))]
    public sealed class SkiAsciiImportOptions : global::Alrinor.Sprout.Model.DomainObject, global::Alrinor.Sprout.Data.SkiAscii.Import.ISkiAsciiImportOptions, global::Alrinor.Sprout.Model.IMetadataProvider, IEquatable<global::Alrinor.Sprout.Data.SkiAscii.Import.ISkiAsciiImportOptions>, IEquatable<SkiAsciiImportOptions>
    {
        private bool _AllData;
        public bool AllData
        {
            get { return _AllData; }
            set { _AllData = value; }
        }

        private bool _Points;
        public bool Points
        {
            get { return _Points; }
            set { _Points = value; }
        }

        private bool _GNSSData;
        public bool GNSSData
        {
            get { return _GNSSData; }
            set { _GNSSData = value; }
        }

        private static ToStringBuilder<SkiAsciiImportOptions> TOSTRINGBUILDER = new ToStringBuilder<SkiAsciiImportOptions>()
			.IncludeAllPublic()
			.Compile();

        public override string ToString()
        {
            return TOSTRINGBUILDER.ToString(this);
        }

        private static EqualsBuilder<SkiAsciiImportOptions> EQUALSBUILDER = new EqualsBuilder<SkiAsciiImportOptions>()
			.Include(other => other.AllData)
			.Include(other => other.Points)
			.Include(other => other.GNSSData)
			.Compile();
			
		public bool Equals(SkiAsciiImportOptions other)
        {
            return EQUALSBUILDER.Equals(this, other);
        }

        public override bool Equals(object obj)
        {
            return EQUALSBUILDER.Equals(this, obj as SkiAsciiImportOptions);
        }

        public bool Equals(global::Alrinor.Sprout.Data.SkiAscii.Import.ISkiAsciiImportOptions other)
        {
            return EQUALSBUILDER.Equals(this, other as SkiAsciiImportOptions);
        }

        private static HashCodeBuilder<SkiAsciiImportOptions> HASHCODEBUILDER = new HashCodeBuilder<SkiAsciiImportOptions>()
			.Include(other => other.AllData)
			.Include(other => other.Points)
			.Include(other => other.GNSSData)
			.Compile();
			
		public override int GetHashCode()
        {
            return HASHCODEBUILDER.GetHashCode(this);
        }
    }

    [Serializable]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.1-SNAPSHOT")]
    public sealed class SkiAsciiImportOptionsMetadata : global::Alrinor.Sprout.Model.SproutMetadataObject
    {
        private static global::System.Lazy<global::System.Collections.Generic.IDictionary<string, global::Alrinor.Sprout.Model.IPropertyMetadata>> _metadataPropertiesLazy =
            new global::System.Lazy<global::System.Collections.Generic.IDictionary<string, global::Alrinor.Sprout.Model.IPropertyMetadata>>(() => __CreateMetadataProperties());

        public override global::System.Collections.Generic.IDictionary<string, global::Alrinor.Sprout.Model.IPropertyMetadata> Properties
        {
            get { return _metadataPropertiesLazy.Value; }
        }

        public override Type DomType
        {
            get { return typeof(SkiAsciiImportOptions); }
        }

        public override Type InterfaceType
        {
            get { return typeof(global::Alrinor.Sprout.Data.SkiAscii.Import.ISkiAsciiImportOptions); }
        }

        private static global::System.Collections.Generic.Dictionary<string, global::Alrinor.Sprout.Model.IPropertyMetadata> __CreateMetadataProperties()
            {
                var result = new global::System.Collections.Generic.Dictionary<string, global::Alrinor.Sprout.Model.IPropertyMetadata>();
                return result;
            }


        private static EqualsBuilder<global::Alrinor.Sprout.Data.SkiAscii.Import.ISkiAsciiImportOptions> EQUALSBUILDER = new EqualsBuilder<global::Alrinor.Sprout.Data.SkiAscii.Import.ISkiAsciiImportOptions>()
			.Include(other => other.AllData)
			.Include(other => other.Points)
			.Include(other => other.GNSSData)
			.Compile();
			
		public static bool AreEqual(global::Alrinor.Sprout.Data.SkiAscii.Import.ISkiAsciiImportOptions a, global::Alrinor.Sprout.Data.SkiAscii.Import.ISkiAsciiImportOptions b)
        { return EQUALSBUILDER.Equals(a, b); }

        public override bool AreInterfaceEqual(object a, object b)
        {
       return EQUALSBUILDER.Equals(a as global::Alrinor.Sprout.Data.SkiAscii.Import.ISkiAsciiImportOptions, b as global::Alrinor.Sprout.Data.SkiAscii.Import.ISkiAsciiImportOptions);
        }
    }
}
