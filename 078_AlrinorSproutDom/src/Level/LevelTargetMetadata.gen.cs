using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.CodeDom.Compiler;

using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Dom.Level;

namespace Alrinor.Sprout.Dom.Level
{
	///<summary>Metadata type for setup</summary>
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[Serializable]
	public sealed class LevelTargetMetadata: MetadataObject
	{
		private static Lazy<IDictionary<string, IPropertyMetadata>> properties;
		private static EqualsBuilder<ILevelTarget> EqualsBuilder;

		static LevelTargetMetadata()
		{
			properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
			EqualsBuilder = new EqualsBuilder<ILevelTarget>().Compile();
		}

		///<summary>Dictionary containing all properties and methods metadata</summary>
		public override IDictionary<string, IPropertyMetadata> Properties { get { return properties.Value; } }

		public override Type DomType { get { return typeof(LevelTarget); } }

		public override Type InterfaceType { get { return typeof(ILevelTarget); } }
		public static bool AreEqual(ILevelTarget a, ILevelTarget b)
		{
			if (EqualsBuilder.AreInterfaceEqual(a, b) == false)
				return false;

			return SetupMetadata.AreEqual(a, b);
		}
		public override bool AreInterfaceEqual(object a, object b)
		{
			return AreEqual(a as ILevelTarget, b as ILevelTarget);
		}
		private static Dictionary<string, IPropertyMetadata> CreateProperties()
		{
			return new Dictionary<string, IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(typeof(ISetup)));
		}
	}
}
