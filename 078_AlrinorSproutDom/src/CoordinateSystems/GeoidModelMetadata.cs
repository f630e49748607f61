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
			dictionary.Add("GeodeticDatum", new PropertyMetadata<IGeoidModel, GeodeticDatumKind>("GeodeticDatum", null, CheckedConstraints<GeodeticDatumKind>.Empty, EnforcedConstraints<GeodeticDatumKind>.Empty, false));
			dictionary.Add("CoordinateSystem", new PropertyMetadata<IGeoidModel, CoordinateSystemKind>("CoordinateSystem", null, CheckedConstraints<CoordinateSystemKind>.Empty, EnforcedConstraints<CoordinateSystemKind>.Empty, false));
			dictionary.Add("FileName", new PropertyMetadata<IGeoidModel, string>("FileName", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false));
			dictionary.Add("BlobKey", new PropertyMetadata<IGeoidModel, string>("BlobKey", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false));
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

		static GeoidModelMetadata()
		{
			properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
			EqualsBuilder = new EqualsBuilder<IGeoidModel>().Include(a => a.Name).Include(a => a.GeodeticDatum).Include(a => a.CoordinateSystem).Include(a => a.FileName).Include(a => a.BlobKey).Include(a => a.Hash).Compile();
		}
	}
}
