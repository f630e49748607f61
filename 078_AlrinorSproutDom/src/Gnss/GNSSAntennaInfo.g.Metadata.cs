using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Dom.Gnss
{
	/// <summary>
	/// Provides metadata for objects of type <see cref="GNSSAntennaInfo" />.
	/// </summary>
	[Serializable]
	[global::System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	public sealed class GNSSAntennaInfoMetadata : MetadataObject
	{
		private static Lazy<IDictionary<string, IPropertyMetadata>> properties;
		/// <summary>
		/// Compiled once per type in the static constructor and shared by all comparisons.
		/// </summary>
		private static EqualsBuilder<IGNSSAntennaInfo> EqualsBuilder;
		
		static GNSSAntennaInfoMetadata()
		{
			{
				EqualsBuilder<IGNSSAntennaInfo> equals = new EqualsBuilder<IGNSSAntennaInfo>();
				ParameterExpression obj = Expression.Parameter(typeof(IGNSSAntennaInfo), "obj");
				equals = equals.Include<string>(Expression.Lambda<Func<IGNSSAntennaInfo, string>>(Expression.Property(obj, typeof(IGNSSAntennaInfo).GetMethod("get_IGSName")), obj));
				obj = Expression.Parameter(typeof(IGNSSAntennaInfo), "obj");
				equals = equals.Include<string>(Expression.Lambda<Func<IGNSSAntennaInfo, string>>(Expression.Property(obj, typeof(IGNSSAntennaInfo).GetMethod("get_SerialNumber")), obj));
				obj = Expression.Parameter(typeof(IGNSSAntennaInfo), "obj");
				// Equality covers IGSName, SerialNumber and HorizontalOffset, the same three
				// properties the GNSSAntennaInfo equality builder compares, so interface and class
				// equality use the same fields.
				EqualsBuilder = equals.Include<double>(Expression.Lambda<Func<IGNSSAntennaInfo, double>>(Expression.Property(obj, typeof(IGNSSAntennaInfo).GetMethod("get_HorizontalOffset")), obj)).Compile();
			}
			// Property metadata is built lazily on first access to Properties, not when the type
			// is initialized.
			properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
		}
		
		/// <summary>Gets the properties of the class.</summary>
		public override IDictionary<string, IPropertyMetadata> Properties { get { return properties.Value; } }
		
		/// <summary>Gets actual type of the object.</summary>
		public override Type DomType { get { return typeof(GNSSAntennaInfo); } }
		
		/// <summary>Gets interface type of the object.</summary>
		public override Type InterfaceType { get { return typeof(IGNSSAntennaInfo); } }
		
		/// <summary>
		/// Method to perform equals operation for two objects of the current type.
		/// </summary>
		/// <param name="a">First object.</param>
		/// <param name="b">Second object.</param>
		/// <returns>True, if the objects are equal, false otherwise.</returns>
		public static bool AreEqual(IGNSSAntennaInfo a, IGNSSAntennaInfo b)
		{
			// Unlike GNSSAntennaInfo.Equals, this comparison has no exact runtime type check, so
			// any IGNSSAntennaInfo implementation with the same three values can compare equal.
			return EqualsBuilder.AreInterfaceEqual(a, b);
		}
		
		/// <summary>
		/// Method to perform equals operation for two objects of the current type.
		/// </summary>
		/// <param name="a">First object.</param>
		/// <param name="b">Second object.</param>
		/// <returns>True, if the objects are equal, false otherwise.</returns>
		public override bool AreInterfaceEqual(object a, object b)
		{
			// An argument that does not implement IGNSSAntennaInfo becomes null before the
			// comparison.
			return AreEqual(a as IGNSSAntennaInfo, b as IGNSSAntennaInfo);
		}
		
		/// <summary>
		/// Creates meta-data for the class.
		/// </summary>
		/// <returns>Created meta-data.</returns>
		private static Dictionary<string, IPropertyMetadata> CreateProperties()
		{
			var result = new Dictionary<string, IPropertyMetadata>();
			// Neither string property has constraints, so null or empty names and serial numbers
			// are accepted.
			result.Add("IGSName", new PropertyMetadata<IGNSSAntennaInfo, string>("IGSName", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false));
			result.Add("SerialNumber", new PropertyMetadata<IGNSSAntennaInfo, string>("SerialNumber", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false));
			// HorizontalOffset is recorded as a Distance measure with a strictly positive checked
			// constraint, matching the check the setter enforces; zero or a negative value does
			// not satisfy it.
			result.Add("HorizontalOffset", new PropertyMetadata<IGNSSAntennaInfo, double>("HorizontalOffset", new Distance(), new CheckedConstraints<double>(new Alrinor.Sprout.Model.Constraints.ICheckableConstraint<double>[]{new StrictlyPositiveConstraint<double>()}), EnforcedConstraints<double>.Empty, false));
			return result;
		}
	}
}
