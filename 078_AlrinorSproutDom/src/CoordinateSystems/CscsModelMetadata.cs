using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.CoordinateSystems
{
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[Serializable]
	public sealed class CscsModelMetadata : MetadataObject
	{
		public override IDictionary<string, IPropertyMetadata> Properties {
			get {
				return CscsModelMetadata.properties.Value;
			}
		}
		
		public override Type DomType {
			get {
				return typeof(CscsModel);
			}
		}
		
		public override Type InterfaceType {
			get {
				return typeof(ICscsModel);
			}
		}
		
		private static Dictionary<string, IPropertyMetadata> CreateProperties()
		{
			Dictionary<string, IPropertyMetadata> dictionary = new Dictionary<string, IPropertyMetadata>();
			dictionary.Add("Name", new PropertyMetadata<ICscsModel, string>("Name", null, new CheckedConstraints<string>(new ICheckableConstraint<string>[] { new NotNullConstraint(), new NotEmptyConstraint() }), EnforcedConstraints<string>.Empty, false));
			dictionary.Add("ModelKind", new PropertyMetadata<ICscsModel, CscsModelKind>("ModelKind", null, CheckedConstraints<CscsModelKind>.Empty, EnforcedConstraints<CscsModelKind>.Empty, false));
			dictionary.Add("Remark", new PropertyMetadata<ICscsModel, string>("Remark", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false));
			dictionary.Add("Description", new PropertyMetadata<ICscsModel, string>("Description", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false));
			dictionary.Add("Tags", new PropertyMetadata<ICscsModel, string>("Tags", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false));
			dictionary.Add("Hash", new PropertyMetadata<ICscsModel, string>("Hash", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false));
			return dictionary;
		}
		
		public static bool AreEqual(ICscsModel a, ICscsModel b)
		{
			return CscsModelMetadata.EqualsBuilder.AreInterfaceEqual(a, b);
		}
		
		public override bool AreInterfaceEqual(object a, object b)
		{
			return CscsModelMetadata.AreEqual(a as ICscsModel, b as ICscsModel);
		}
		
		public CscsModelMetadata() {
		}
		
		static CscsModelMetadata()
		{
			CscsModelMetadata.properties = new Lazy<IDictionary<string, IPropertyMetadata>>(new Func<IDictionary<string, IPropertyMetadata>>(CscsModelMetadata.CreateProperties));
			CscsModelMetadata.EqualsBuilder = new EqualsBuilder<ICscsModel>()
				.Include<string>(m => m.Name)
				.Include<CscsModelKind>(m => m.ModelKind)
				.Include<string>(m => m.Hash)
				.Compile();
		}
		
		private static Lazy<IDictionary<string, IPropertyMetadata>> properties;
		
		private static EqualsBuilder<ICscsModel> EqualsBuilder;
	}
}
