using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq.Expressions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Data
{
	/// <summary>Metadata for <see cref="IAibotImportOptions"/>.</summary>
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[Serializable]
	public sealed class AibotImportOptionsMetadata : MetadataObject
	{
		/// <summary>A dictionary with the metadata for all properties of this DOM type.</summary>
		private static Lazy<IDictionary<string, IPropertyMetadata>> properties;
		
		/// <summary>An equals builder for all properties of this DOM type.</summary>
		private static EqualsBuilder<IAibotImportOptions> EqualsBuilder;

		static AibotImportOptionsMetadata()
		{
			properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
			EqualsBuilder = new EqualsBuilder<IAibotImportOptions>().Include(a => a.ImageDataDirectoryName).Include(a => a.StoreKind).Include(a => a.IgnoreInconsistentImageDimension).Compile();
		}
		
		/// <summary>Gets a dictionary with the metadata of all properties of the described type.</summary>
		/// <value>A dictionary with the metadata of all properties.</value>
		public override IDictionary<string, IPropertyMetadata> Properties
		{
			get
			{
				return properties.Value;
			}
		}
		
		/// <summary>The type of the DOM type described by this metadata instance.</summary>
		public override Type DomType
		{
			get
			{
				return typeof(AibotImportOptions);
			}
		}
		
		/// <summary>The type of the type representing the interface of the DOM type in specifications, e.g., in predicates.</summary>
		public override Type InterfaceType
		{
			get
			{
				return typeof(IAibotImportOptions);
			}
		}
		
		/// <summary>Gets whether the two specified instances are equal.</summary>
		/// <param name="a">The first instance.</param>
		/// <param name="b">The second instance.</param>
		/// <returns><see langword="true"/> if the instances have the same <see cref="IAibotImportOptions"/> type and the same the serializable state (which basically means their serializable properties are equal).</returns>
		public static bool AreEqual(IAibotImportOptions a, IAibotImportOptions b)
		{
			return EqualsBuilder.AreInterfaceEqual(a, b);
		}
		
		/// <summary>Gets whether the two specified DOM type instances are equal under interface perspective.</summary>
		/// <param name="a">The first instance, which must be an <see cref="AibotImportOptions"/> instance.</param>
		/// <param name="b">The second instance, which must be an <see cref="AibotImportOptions"/> instance.</param>
		/// <returns><see langword="true"/> if the instances are of the interface type and have equal property values, <see langword="false"/> otherwise.</returns>
		public override bool AreInterfaceEqual(object a, object b)
		{
			return AibotImportOptionsMetadata.AreEqual(a as IAibotImportOptions, b as IAibotImportOptions);
		}
		
		/// <summary>Creates a dictionary with the metadata of all properties.</summary>
		/// <returns>A dictionary with the metadata of all properties.</returns>
		private static Dictionary<string, IPropertyMetadata> CreateProperties()
		{
			return new Dictionary<string, IPropertyMetadata>
			{
				{
					"ImageDataDirectoryName",
					new PropertyMetadata<IAibotImportOptions, string>("ImageDataDirectoryName", (MeasureBase)null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false)
				},
				{
					"StoreKind",
					new PropertyMetadata<IAibotImportOptions, ImageDataStoreKind>("StoreKind", (MeasureBase)null, CheckedConstraints<ImageDataStoreKind>.Empty, EnforcedConstraints<ImageDataStoreKind>.Empty, false)
				},
				{
					"IgnoreInconsistentImageDimension",
					new PropertyMetadata<IAibotImportOptions, bool>("IgnoreInconsistentImageDimension", (MeasureBase)null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false)
				}
			};
		}
	}
}
