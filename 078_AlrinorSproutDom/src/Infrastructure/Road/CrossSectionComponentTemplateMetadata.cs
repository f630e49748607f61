/*
 * Supplies property metadata and interface-level equality for cross-section component templates.
 * The static constructor builds one shared equality builder from compiled property-access
 * expressions over five interface properties. It defers building the property table until
 * Properties is first read. Instance members only delegate to these statics, so every instance of
 * this metadata class reports the same table and the same equality rules.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Reflection;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;
using global::System.Xml.Serialization;
using Alrinor.Sprout.Dom;

namespace Alrinor.Sprout.Dom.Infrastructure.Road
{
	/// <summary>
	/// Represents metadata for the <see cref="CrossSectionComponentTemplate"/>.
	/// </summary>
	[ global::System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[ global::System.SerializableAttribute()]
	public sealed class CrossSectionComponentTemplateMetadata : MetadataObject
	{
		#region Fields
		
		/// <summary>
		/// Holds only the factory; the dictionary is created once, on first read, and the default
		/// Lazy mode lets a single thread run CreateProperties even under concurrent first access.
		/// </summary>
		private static readonly Lazy<IDictionary<string, IPropertyMetadata>> properties;
		/// <summary>
		/// Shared by all instances and compiled once; it compares Name, Description, Material,
		/// VerticalOrigin and Points.
		/// </summary>
		private static readonly EqualsBuilder<ICrossSectionComponentTemplate> EqualsBuilder;

		#endregion
		
		#region Construction
		
		static CrossSectionComponentTemplateMetadata()
		{
			// One parameter expression is reused by every lambda so that each getter is bound to
			// the same input object.
			var parameterExpression0x0 = Expression.Parameter(typeof(ICrossSectionComponentTemplate), "obj");
			// Each getter is found by its accessor name, such as "get_Name"; if the interface
			// lacks that accessor, GetMethod returns null and building the expression throws
			// inside the static constructor, leaving the type unusable.
			EqualsBuilder =
					new EqualsBuilder<ICrossSectionComponentTemplate>()
					.Include(Expression.Lambda<Func<ICrossSectionComponentTemplate, String>>(Expression.Property(parameterExpression0x0, typeof(ICrossSectionComponentTemplate).GetMethod("get_Name")), parameterExpression0x0))
					.Include(Expression.Lambda<Func<ICrossSectionComponentTemplate, String>>(Expression.Property(parameterExpression0x0, typeof(ICrossSectionComponentTemplate).GetMethod("get_Description")), parameterExpression0x0))
					.Include(Expression.Lambda<Func<ICrossSectionComponentTemplate, String>>(Expression.Property(parameterExpression0x0, typeof(ICrossSectionComponentTemplate).GetMethod("get_Material")), parameterExpression0x0))
					.Include(Expression.Lambda<Func<ICrossSectionComponentTemplate, Double>>(Expression.Property(parameterExpression0x0, typeof(ICrossSectionComponentTemplate).GetMethod("get_VerticalOrigin")), parameterExpression0x0))
					.Include(Expression.Lambda<Func<ICrossSectionComponentTemplate, List<ICrossSectionConstructionPoint>>>(Expression.Property(parameterExpression0x0, typeof(ICrossSectionComponentTemplate).GetMethod("get_Points")), parameterExpression0x0)).Compile();
			// CreateProperties does not run here; it runs on the first read of Properties.
			properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
		}
		
		#endregion
		
		#region Properties

		/// <inheritdoc/>
		public override IDictionary<string, IPropertyMetadata> Properties
		{
			// Every read after the first returns the same dictionary instance, so a change made
			// through it is seen by every caller.
			get { return properties.Value; }
		}

		/// <inheritdoc/>
		public override Type DomType
		{
			get { return typeof(CrossSectionComponentTemplate); }
		}
        
		/// <inheritdoc/>
		public override Type InterfaceType
		{
			get { return typeof(ICrossSectionComponentTemplate); }
		}

		#endregion
		
		#region Methods

		/// <summary>
		/// Compares the specified <see cref="ICrossSectionComponentTemplate"/> objects as if it were an <see cref="CrossSectionComponentTemplate"/>.
		/// </summary>
		/// <param name="a">The first object.</param>
		/// <param name="b">The second object.</param>
		/// <returns>True if the specified objects are equal.</returns>
		public static bool AreEqual(ICrossSectionComponentTemplate a, ICrossSectionComponentTemplate b)
		{
			return EqualsBuilder.AreInterfaceEqual(a, b);
		}


		/// <inheritdoc/>
		public override bool AreInterfaceEqual(object a, object b)
		{
			// The "as" casts turn null or non-template arguments into null before they reach
			// AreEqual.
			return AreEqual(a as ICrossSectionComponentTemplate, b as ICrossSectionComponentTemplate);
		}
		
		/// <summary>
		/// Builds a new dictionary whose keys match the names given to each metadata entry. All
		/// five entries have empty checked and enforced constraints. VerticalOrigin alone gets a
		/// non-null default, a new Distance; the string and list properties default to null.
		/// </summary>
		private static Dictionary<string, IPropertyMetadata> CreateProperties()
		{
			return new Dictionary<string, IPropertyMetadata>
           	{
           		{ "Name", new PropertyMetadata<ICrossSectionComponentTemplate, string>("Name", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false) },
           		{ "Description", new PropertyMetadata<ICrossSectionComponentTemplate, string>("Description", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false) },
           		{ "Material", new PropertyMetadata<ICrossSectionComponentTemplate, string>("Material", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false) },
           		{ "VerticalOrigin", new PropertyMetadata<ICrossSectionComponentTemplate, Double>("VerticalOrigin", new Distance(), CheckedConstraints<Double>.Empty, EnforcedConstraints<Double>.Empty, false) },
           		{ "Points", new PropertyMetadata<ICrossSectionComponentTemplate, System.Collections.Generic.List<ICrossSectionConstructionPoint>>("Points", null, CheckedConstraints<System.Collections.Generic.List<ICrossSectionConstructionPoint>>.Empty, EnforcedConstraints<System.Collections.Generic.List<ICrossSectionConstructionPoint>>.Empty, false) }
            	};
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="Alrinor.Sprout.Dom.Infrastructure.Road.CrossSectionComponentTemplateMetadata"/> class.
		/// </summary>
		public CrossSectionComponentTemplateMetadata()
		{
		}
		#endregion
	}
}
