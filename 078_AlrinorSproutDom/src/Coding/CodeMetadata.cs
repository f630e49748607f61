using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Coding
{
	[Serializable]
	[System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	public sealed class CodeMetadata : MetadataObject
	{
		private static readonly Lazy<IDictionary<string, IPropertyMetadata>> properties
			= new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);

		private static readonly EqualsBuilder<ICode> EqualsBuilder
			= new EqualsBuilder<ICode>().Include(ia => ia.Name)
				.Include(ia => ia.Description)
				.Include(ia => ia.QuickCode)
				.Include(ia => ia.CodeKind)
				.Include(ia => ia.StringableCode)
				.Include(ia => ia.IncludeInSurface)
				.Include(ia => ia.BreaklineInSurface)
				.Compile();

		public override IDictionary<string, IPropertyMetadata> Properties => properties.Value;
		public override Type DomType => typeof(Code);
		public override Type InterfaceType => typeof(ICode);

		public static bool AreEqual(ICode a, ICode b) => EqualsBuilder.AreInterfaceEqual(a, b);
		public override bool AreInterfaceEqual(object a, object b) => AreEqual(a as ICode, b as ICode);

		private static Dictionary<string, IPropertyMetadata> CreateProperties()
		{
			var properties = new Dictionary<string, IPropertyMetadata>();
			properties.Add(nameof(ICode.Name), new PropertyMetadata<ICode, string>(
				nameof(ICode.Name),
				null,
				new CheckedConstraints<string>(new NotNullConstraint(), new NotEmptyConstraint()),
				EnforcedConstraints<string>.Empty,
				false));
			properties.Add(nameof(ICode.Description), new PropertyMetadata<ICode, string>(
				nameof(ICode.Description),
				null,
				CheckedConstraints<string>.Empty,
				EnforcedConstraints<string>.Empty,
				false));
			properties.Add(nameof(ICode.QuickCode), new PropertyMetadata<ICode, string>(
				nameof(ICode.QuickCode),
				null,
				CheckedConstraints<string>.Empty,
				EnforcedConstraints<string>.Empty,
				false));
			properties.Add(nameof(ICode.CodeKind), new PropertyMetadata<ICode, CodeKind>(
				nameof(ICode.CodeKind),
				null,
				CheckedConstraints<CodeKind>.Empty,
				EnforcedConstraints<CodeKind>.Empty,
				false));
			properties.Add(nameof(ICode.StringableCode), new PropertyMetadata<ICode, StringableCode>(
				nameof(ICode.StringableCode),
				null,
				CheckedConstraints<StringableCode>.Empty,
				EnforcedConstraints<StringableCode>.Empty,
				false));
			properties.Add(nameof(ICode.IncludeInSurface), new PropertyMetadata<ICode, bool>(
				nameof(ICode.IncludeInSurface),
				null,
				CheckedConstraints<bool>.Empty,
				EnforcedConstraints<bool>.Empty,
				false));
			properties.Add(nameof(ICode.BreaklineInSurface), new PropertyMetadata<ICode, bool>(
				nameof(ICode.BreaklineInSurface),
				null,
				CheckedConstraints<bool>.Empty,
				EnforcedConstraints<bool>.Empty,
				false));
			properties.Add(nameof(ICode.StyleSource), new PropertyMetadata<ICode, FeatureStyleSource>(
				nameof(ICode.StyleSource),
				null,
				CheckedConstraints<FeatureStyleSource>.Empty,
				EnforcedConstraints<FeatureStyleSource>.Empty,
				false));
			properties.Add(nameof(ICode.Style), new PropertyMetadata<ICode, IFeatureStyle>(
				nameof(ICode.Style),
				null,
				CheckedConstraints<IFeatureStyle>.Empty,
				EnforcedConstraints<IFeatureStyle>.Empty,
				false));
			properties.Add(nameof(ICode.Layer), new PropertyMetadata<ICode, ILayer>(
				nameof(ICode.Layer),
				null,
				new CheckedConstraints<ILayer>(new IsNotOfTypeConstraint(typeof(Layer))),
				EnforcedConstraints<ILayer>.Empty,
				false));
			properties.Add(nameof(ICode.BlockReferences), new PropertyMetadata<ICode, List<IBlockReference>>(
				nameof(ICode.BlockReferences),
				null,
				CheckedConstraints<List<IBlockReference>>.Empty,
				EnforcedConstraints<List<IBlockReference>>.Empty,
				false));
			properties.Add(nameof(ICode.Attributes), new PropertyMetadata<ICode, List<ICodeAttribute>>(
				nameof(ICode.Attributes),
				null,
				CheckedConstraints<List<ICodeAttribute>>.Empty,
				EnforcedConstraints<List<ICodeAttribute>>.Empty,
				false));
			return properties;
		}
	}
}
