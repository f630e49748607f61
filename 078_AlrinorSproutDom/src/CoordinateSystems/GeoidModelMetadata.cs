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
	public sealed class GeoidModelMetadata : MetadataObject
	{
		public override IDictionary<string, IPropertyMetadata> Properties {
			get {
				return GeoidModelMetadata.properties.Value;
			}
		}
		
		public override Type DomType {
			get {
				return typeof(GeoidModel);
			}
		}
		
		public override Type InterfaceType {
			get {
				return typeof(IGeoidModel);
			}
		}
		
		private static Dictionary<string, IPropertyMetadata> CreateProperties()
		{
			Dictionary<string, IPropertyMetadata> dictionary = new Dictionary<string, IPropertyMetadata>();
			dictionary.Add("Name", new PropertyMetadata<IGeoidModel, string>("Name", null, new CheckedConstraints<string>(new ICheckableConstraint<string>[] { new NotNullConstraint(), new NotEmptyConstraint() }), EnforcedConstraints<string>.Empty, false));
			dictionary.Add("Datum", new PropertyMetadata<IGeoidModel, GeodeticDatumKind>("Datum", null, CheckedConstraints<GeodeticDatumKind>.Empty, EnforcedConstraints<GeodeticDatumKind>.Empty, false));
			dictionary.Add("Grid", new PropertyMetadata<IGeoidModel, CoordinateSystemKind>("Grid", null, CheckedConstraints<CoordinateSystemKind>.Empty, EnforcedConstraints<CoordinateSystemKind>.Empty, false));
			dictionary.Add("Remark", new PropertyMetadata<IGeoidModel, string>("Remark", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false));
			dictionary.Add("Description", new PropertyMetadata<IGeoidModel, string>("Description", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false));
			dictionary.Add("Tags", new PropertyMetadata<IGeoidModel, string>("Tags", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false));
			dictionary.Add("Hash", new PropertyMetadata<IGeoidModel, string>("Hash", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false));
			return dictionary;
		}
		
		public static bool AreEqual(IGeoidModel a, IGeoidModel b)
		{
			return GeoidModelMetadata.EqualsBuilder.AreInterfaceEqual(a, b);
		}
		
		public override bool AreInterfaceEqual(object a, object b)
		{
			return GeoidModelMetadata.AreEqual(a as IGeoidModel, b as IGeoidModel);
		}
		
		public GeoidModelMetadata() {
		}
		
		private static Lazy<IDictionary<string, IPropertyMetadata>> properties;
		
		private static EqualsBuilder<IGeoidModel> EqualsBuilder;
	}
}
