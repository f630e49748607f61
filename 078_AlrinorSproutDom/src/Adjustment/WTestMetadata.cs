using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;

using System.Linq.Expressions;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;
using NLog;

namespace Alrinor.Sprout.Dom.Adjustment
{
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]		
    public sealed class WTestMetadata : MetadataObject
    {
		private static readonly Lazy<IDictionary<string, IPropertyMetadata>> properties;
		private static readonly EqualsBuilder<IWTest> EqualsBuilder;
		static WTestMetadata()
		{
			EqualsBuilder =
			    new EqualsBuilder<IWTest>()
			      .Include(_ => _.WTestValue)
			      .Include(_ => _.WTestFactor)
			      .Include(_ => _.WTestEstimatedError)
			      .Include(_ => _.MDB)
			      .Include(_ => _.RedundancyValue)
			      .Include(_ => _.BNR)
			      .Compile();
			properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
		}

		/// <summary>
		/// All the <see cref="PropertyMetadata"/>s defined on this type as a dictionary.
		/// </summary>
		public override IDictionary<string, IPropertyMetadata> Properties
		{
			get { return properties.Value; }
		}

		public override Type DomType
		{
			get { return typeof(WTest); }
		}

		public override Type InterfaceType
		{
			get { return typeof(IWTest); }
		}

		public static bool AreEqual(IWTest a, IWTest b)
		{
			return EqualsBuilder.AreInterfaceEqual(a, b);
		}
		public override bool AreInterfaceEqual(object a, object b)
		{
			return AreEqual(a as IWTest, b as IWTest);
		}

		private static Dictionary<String, IPropertyMetadata> CreateProperties()
		{
			return new Dictionary<String, IPropertyMetadata>
			{
				{ "WTestValue", new PropertyMetadata<IWTest, Double>("WTestValue", null, CheckedConstraints<Double>.Empty, EnforcedConstraints<Double>.Empty, false) },
				{ "WTestFactor", new PropertyMetadata<IWTest, Double>("WTestFactor", null, CheckedConstraints<Double>.Empty, EnforcedConstraints<Double>.Empty, false) },
				{ "WTestEstimatedError", new PropertyMetadata<IWTest, Double>("WTestEstimatedError", null, CheckedConstraints<Double>.Empty, EnforcedConstraints<Double>.Empty, false) },
				{ "MDB", new PropertyMetadata<IWTest, Double>("MDB", null, CheckedConstraints<Double>.Empty, EnforcedConstraints<Double>.Empty, false) },
				{ "RedundancyValue", new PropertyMetadata<IWTest, Double>("RedundancyValue", null, CheckedConstraints<Double>.Empty, EnforcedConstraints<Double>.Empty, false) },
				{ "BNR", new PropertyMetadata<IWTest, Double>("BNR", null, CheckedConstraints<Double>.Empty, EnforcedConstraints<Double>.Empty, false) },
			};
		}
    }
}
