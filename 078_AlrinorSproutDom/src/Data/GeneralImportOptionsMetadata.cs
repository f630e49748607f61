using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Data {
	[Serializable]
	[System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	public sealed class GeneralImportOptionsMetadata : MetadataObject {
		private static Lazy<IDictionary<string, IPropertyMetadata>> properties;
		private static EqualsBuilder<IGeneralImportOptions> EqualsBuilder;

		static GeneralImportOptionsMetadata() {
			EqualsBuilder<IGeneralImportOptions> builder = new EqualsBuilder<IGeneralImportOptions>();
			ParameterExpression parameterA = Expression.Parameter(typeof(IGeneralImportOptions), "a");

			EqualsBuilder = builder
				.Include(Expression.Lambda<Func<IGeneralImportOptions, bool>>(Expression.Property(parameterA, typeof(IGeneralImportOptions).GetMethod("get_ShowDataSourceReport", new Type[] {  })), parameterA))
				.Compile();
			properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
		}

		public override IDictionary<string, IPropertyMetadata> Properties => properties.Value;

		public override Type DomType => typeof(GeneralImportOptions);

		public override Type InterfaceType => typeof(IGeneralImportOptions);

		public static bool AreEqual(IGeneralImportOptions a, IGeneralImportOptions b) {
			return EqualsBuilder.AreInterfaceEqual(a, b);
		}
		public override bool AreInterfaceEqual(object a, object b) {
			return AreEqual(a as IGeneralImportOptions, b as IGeneralImportOptions);
		}

		private static Dictionary<string, IPropertyMetadata> CreateProperties() {
			return new Dictionary<string, IPropertyMetadata> {
				{ nameof(IGeneralImportOptions.ShowDataSourceReport), new PropertyMetadata<IGeneralImportOptions, bool>(nameof(IGeneralImportOptions.ShowDataSourceReport), null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false) },
			};
		}
	}
}
