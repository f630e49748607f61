using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;
using System.CodeDom.Compiler;
using System.Linq.Expressions;
using System;
using System.Collections.Generic;

namespace Alrinor.Sprout.Dom.Data
{
	[Serializable]
	[GeneratedCode ("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	public sealed class GsiImportOptionsMetadata : MetadataObject
	{
		private static Lazy<IDictionary<string, IPropertyMetadata>> properties;

		private static EqualsBuilder<IGsiImportOptions> EqualsBuilder;

		static GsiImportOptionsMetadata ()
		{
			properties = 
				new Lazy<IDictionary<string, IPropertyMetadata>> (
					CreateProperties); 
			EqualsBuilder = 
				new EqualsBuilder<IGsiImportOptions> ()
					.Include (p => p.CodingKind)
					.Include (p => p.CodingStoreKind)
					.Include (p => p.LinearUnit)
					.Compile ();
		}

		/// <summary>
		///   The property metadata.
		/// </summary>
		public override IDictionary<string, IPropertyMetadata> Properties { get { return properties.Value; } }

		/// <summary>
		///   Gets the type of the Dom.
		/// </summary>
		/// <returns>Gets the type of the Dom.</returns>
		public override Type DomType { get { return typeof(GsiImportOptions); } }

		/// <summary>
		///   Gets the type of the interface.
		/// </summary>
		/// <returns>Gets the type of the interface.</returns>
		public override Type InterfaceType { get { return typeof(IGsiImportOptions); } }

		public static bool AreEqual (IGsiImportOptions a, IGsiImportOptions b)
		{
			return EqualsBuilder.AreInterfaceEqual (a, b);
		}

		/// <summary>
		///   Determines whether the specified object a is equal to object b in terms of the values of its properties.
		/// </summary>
		/// <param name="a">Object a.</param>
		/// <param name="b">Object b.</param>
		/// <returns>
		///   <b>true</b> if the objects are deeply equal.
		/// </returns>
		public override bool AreInterfaceEqual (object a, object b)
		{
			return AreEqual (a as IGsiImportOptions, b as IGsiImportOptions);
		}

		/// <summary>
		///   Creates the properties <see cref="Dictionary{TKey,TValue}" /> in a lazy way.
		/// </summary>
		/// <returns>Properties <see cref="Dictionary{TKey,TValue}" />.</returns>
		private static Dictionary<string, IPropertyMetadata> CreateProperties ()
		{
			return 
				new Dictionary<string, IPropertyMetadata> {
					{ "CodingKind", 
						new PropertyMetadata <IGsiImportOptions, GsiCodingKind> (
						"CodingKind", 
						measure: null, 
						checkedConstraints: CheckedConstraints<GsiCodingKind>.Empty,
						enforcedConstraints: EnforcedConstraints<GsiCodingKind>.Empty
						)}, 
					{ "CodingStoreKind", 
						new PropertyMetadata <IGsiImportOptions, GsiCodingStoreKind> (
						"CodingStoreKind", 
						measure: null, 
						checkedConstraints: CheckedConstraints<GsiCodingStoreKind>.Empty,
						enforcedConstraints: EnforcedConstraints<GsiCodingStoreKind>.Empty
						)}, 
					{ "LinearUnit", 
						new PropertyMetadata <IGsiImportOptions, LinearUnit> (
						"LinearUnit", 
						measure: null, 
						checkedConstraints: CheckedConstraints<LinearUnit>.Empty,
						enforcedConstraints: EnforcedConstraints<LinearUnit>.Empty
						)}
				}; 
		}
	}
}
