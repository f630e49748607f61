#pragma warning disable 0219
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.ComponentModel;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Dom
{
	[Serializable]
	[System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.1-SNAPSHOT")]
	public sealed class CoordinateQualityMetadata : SproutMetadataObject
	{
		private static Lazy<IDictionary<string, IPropertyMetadata>> properties;
		private static Alrinor.Sprout.Utility.EqualsBuilder<ICoordinateQuality> EqualsBuilder;

		static CoordinateQualityMetadata()
		{
	  EqualsBuilder = new Alrinor.Sprout.Utility.EqualsBuilder<ICoordinateQuality>()
		.Include(i => i
					  .MeanError)
		.Include(i => i
					  .Q11)
		.Include(i => i
					  .Q12)
		.Include(i => i
					  .Q13)
		.Include(i => i
					  .Q22)
		.Include(i => i
					  .Q23)
		.Include(i => i
					  .Q33)
.Compile();
			properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
		}

		public override IDictionary<string, IPropertyMetadata> Properties
		{
			get { return properties.Value; }
		}

		public override Type DomType
		{
			get { return typeof(ICoordinateQuality); }
		}

		public override Type InterfaceType
		{
			get { return typeof(ICoordinateQuality); }
		}

		public static bool AreEqual(ICoordinateQuality a, 
									ICoordinateQuality b)
		{
			return EqualsBuilder.Equals(a, 
								 b);
		}

		public override bool AreInterfaceEqual(object a, 
											   object b)
		{
			return EqualsBuilder.Equals((ICoordinateQuality)a,
								 (ICoordinateQuality)b);
		}

		private static Dictionary<string, IPropertyMetadata> CreateProperties()
		{
var dict = new Dictionary<string, IPropertyMetadata>();

dict.Add("MeanError", new PropertyDescriptor<double, ICoordinateQuality>("MeanError", i => i.MeanError));
				   
dict.Add("Q11", new PropertyDescriptor<double, ICoordinateQuality>("Q11", i => i.Q11));
				   
dict.Add("Q12", new PropertyDescriptor<double, ICoordinateQuality>("Q12", i => i.Q12));
				   
dict.Add("Q13", new PropertyDescriptor<double, ICoordinateQuality>("Q13", i => i.Q13));
				   
dict.Add("Q22", new PropertyDescriptor<double, ICoordinateQuality>("Q22", i => i.Q22));
				   
dict.Add("Q23", new PropertyDescriptor<double, ICoordinateQuality>("Q23", i => i.Q23));
				   
dict.Add("Q33", new PropertyDescriptor<double, ICoordinateQuality>("Q33", i => i.Q33));
			return dict;
		}
	}
}
#pragma warning restore 1591
