using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Gnss
{
	/// <summary>
	/// Class QzssAlmanacMetadata. Computes the runtime metadata for the QzssAlmanac type. This class cannot be inherited.
	/// Inherits the <see cref="Alrinor.Sprout.Model.MetadataObject" />
	/// </summary>
	/// <seealso cref="Alrinor.Sprout.Model.MetadataObject" />
	[Serializable]
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	public sealed class QzssAlmanacMetadata
			: MetadataObject
	{
		private static Lazy<IDictionary<string, IPropertyMetadata>> properties;

		private static EqualsBuilder<IQzssAlmanac> EqualsBuilder;

		static QzssAlmanacMetadata()
		{
			EqualsBuilder = new EqualsBuilder<IQzssAlmanac>()
				.Include(thisParameter => thisParameter.HealthP25)
				.Include(thisParameter => thisParameter.N)
				.Compile();
			properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
		}

		/// <summary>
		/// Gets the property metadata collection.
		/// </summary>
		/// <value>The property metadata collection.</value>
		public override IDictionary<string, IPropertyMetadata> Properties
		{
			get
			{
				return properties.Value;
			}
		}

		/// <summary>
		/// Gets the type of the non-constant DOM.
		/// </summary>
		/// <value>The type of the non-constant DOM.</value>
		public override Type DomType
		{
			get
			{
				return typeof(QzssAlmanac);
			}
		}

		/// <summary>
		/// Gets the type of the DOM interface.
		/// </summary>
		/// <value>The type of the DOM interface.</value>
		public override Type InterfaceType
		{
			get
			{
				return typeof(IQzssAlmanac);
			}
		}

		/// <summary>
		/// Determines whether the specified a is equal to b.
		/// </summary>
		/// <param name="a">a.</param>
		/// <param name="b">The b.</param>
		/// <returns><c>true</c> if the specified a is equal to b; otherwise, <c>false</c>.</returns>
		public static bool AreEqual(IQzssAlmanac a, IQzssAlmanac b)
		{
			return 
				EqualsBuilder.AreInterfaceEqual(a, b)
					&&
				GNSSAlmanacMetadata.AreEqual(a, b)
			;
		}

		/// <summary>
		/// The core equals implementation for interface types
		/// </summary>
		/// <param name="a">The first object to be compared.</param>
		/// <param name="b">The second object to be compared.</param>
		/// <returns>bool.</returns>
		public override bool AreInterfaceEqual(Object a, Object b)
		{
			return AreEqual(a as IQzssAlmanac, b as IQzssAlmanac);
		}

		private static Dictionary<string, IPropertyMetadata> CreateProperties()
		{
			return new Dictionary<string, IPropertyMetadata>(
				TypeMetadataProvider.Instance.GetMergedProperties(new Type[] { typeof(IGNSSAlmanac) })
				)
			{
				{
					"HealthP25" /* HealthP25 (byte)*/,
					new PropertyMetadata<IQzssAlmanac, byte>(
						// Name
						/* Name    */ "HealthP25"
						// Measure
						, /* Measure */ null
						// Override from other interfaces
						, /* checked constraints */ CheckedConstraints<byte>.Empty
						, /* enforced constraints */ EnforcedConstraints<byte>.Empty
						, /* Should not Bind */ false
						)
				},
				{
					"N" /* N (double)*/,
					new PropertyMetadata<IQzssAlmanac, double>(
						// Name
						/* Name    */ "N"
						// Measure
						, /* Measure */ null
						// Override from other interfaces
						, /* checked constraints */ CheckedConstraints<double>.Empty
						, /* enforced constraints */ EnforcedConstraints<double>.Empty
						, /* Should not Bind */ false
						)
				}
	
			};
		}
	
	}
}
