using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;
using System;
using System.Collections.Generic;

namespace Alrinor.Sprout.Dom.Gnss
{
	[Serializable]
	[System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	public sealed class GNSSAntennaMetadata : MetadataObject
	{
		static Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
		static EqualsBuilder<IGNSSAntenna> EqualsBuilder;

		static GNSSAntennaMetadata()
		{
			EqualsBuilder = new EqualsBuilder<IGNSSAntenna>()
				.Include(x => x.IGSName)
				.Include(x => x.SerialNumber)
				.Include(x => x.Calibrations)
				.Compile();
		}

		public override IDictionary<string, IPropertyMetadata> Properties
		{
			get { return properties.Value; }
		}

		public override Type DomType
		{
			get { return typeof(GNSSAntenna); }
		}

		public override Type InterfaceType
		{
			get { return typeof(IGNSSAntenna); }
		}

		public static bool AreEqual(IGNSSAntenna a, IGNSSAntenna b)
		{
			return EqualsBuilder.AreInterfaceEqual(a, b);
		}

		public override bool AreInterfaceEqual(object a, object b)
		{
			return AreEqual(a as IGNSSAntenna, b as IGNSSAntenna);
		}

		static Dictionary<string, IPropertyMetadata> CreateProperties()
		{
			var result = new Dictionary<string, IPropertyMetadata>();
			result.Add("IGSName", new PropertyMetadata<IGNSSAntenna, string>("IGSName", null, new CheckedConstraints<string>(new ICheckableConstraint<string>[] { new NotEmptyConstraint() }), EnforcedConstraints<string>.Empty, false));
			result.Add("SerialNumber", new PropertyMetadata<IGNSSAntenna, string>("SerialNumber", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false));
			result.Add("Calibrations", new PropertyMetadata<IGNSSAntenna, List<IGNSSAntennaCalibration>>("Calibrations", null, CheckedConstraints<List<IGNSSAntennaCalibration>>.Empty, EnforcedConstraints<List<IGNSSAntennaCalibration>>.Empty, false));

			return result;
		}
	}
}
