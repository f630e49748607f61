#pragma warning disable 0219
#pragma warning disable 1591

using System;
using System.Collections.Generic;

namespace Alrinor.Sprout.Model
{
	[Serializable]
	[System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.1-SNAPSHOT")]
	public sealed class EntityMetadata : SproutMetadataObject
	{
		private static Lazy<IDictionary<string, IPropertyMetadata>> properties;
		private static Alrinor.Sprout.Utility.EqualsBuilder<IEntity> EqualsBuilder;

		static EntityMetadata()
		{
	  EqualsBuilder = new Alrinor.Sprout.Utility.EqualsBuilder<IEntity>().Compile();
			properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
		}

		public override IDictionary<string, IPropertyMetadata> Properties
		{
			get { return properties.Value; }
		}

		public override Type DomType
		{
			get { return typeof(IEntity); }
		}

		public override Type InterfaceType
		{
			get { return typeof(IEntity); }
		}

		public static bool AreEqual(IEntity a, 
									IEntity b)
		{
			return EqualsBuilder.Equals(a, 
								 b);
		}

		public override bool AreInterfaceEqual(object a, 
											   object b)
		{
			return EqualsBuilder.Equals((IEntity)a,
								 (IEntity)b);
		}

		private static Dictionary<string, IPropertyMetadata> CreateProperties()
		{
var dict = new Dictionary<string, IPropertyMetadata>();
			return dict;
		}
	}
}
#pragma warning restore 1591
