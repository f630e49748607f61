namespace Alrinor.Sprout.Dom.Data
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq.Expressions;
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Media;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Model.Measures;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Math;


	[Serializable]
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	public sealed class NGSDataSheetImportOptionsMetadata : MetadataObject
	{
		private static Lazy<IDictionary<string, IPropertyMetadata>> properties;

		private static EqualsBuilder<INGSDataSheetImportOptions> EqualsBuilder;
		
		static NGSDataSheetImportOptionsMetadata()
		{
			properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
			EqualsBuilder = new EqualsBuilder<INGSDataSheetImportOptions>
						 	().Include(f => f.PointIdSourceKind).Compile();
		}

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
				return typeof(NGSDataSheetImportOptions);
			}
		}

		public override Type InterfaceType
		{
			get
			{
				return typeof(INGSDataSheetImportOptions);
			}
		}
		
		public static bool AreEqual(INGSDataSheetImportOptions a, INGSDataSheetImportOptions b)
		{
			return EqualsBuilder.AreInterfaceEqual(a, b);
		}

		public override bool AreInterfaceEqual(object a, object b)
		{
			return AreEqual(a as INGSDataSheetImportOptions, b as INGSDataSheetImportOptions);
		}
		
		private static Dictionary<string, IPropertyMetadata> CreateProperties()
		{
			Dictionary<string, IPropertyMetadata> properties = new Dictionary<string, IPropertyMetadata>();

// Property: PointIdSourceKind
			properties["PointIdSourceKind"] = new PropertyMetadata<INGSDataSheetImportOptions, NGSDataSheetPointIdSourceKind>
				("PointIdSourceKind", default(MeasureBase), CheckedConstraints<NGSDataSheetPointIdSourceKind>.Empty, EnforcedConstraints<NGSDataSheetPointIdSourceKind>.Empty, false);
			return properties;
		}
	}
}
