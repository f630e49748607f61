/*
 * Describes the properties of a level measurement and decides when two level measurements count as
 * equal. The static constructor prepares two things: a lazily built property table and a comparer
 * compiled from a chain of getter expressions on ILevelMeasurement. AreEqual runs that comparer
 * over the level-specific properties first and only then hands off to MeasurementMetadata.AreEqual
 * for the inherited ones. AreInterfaceEqual casts both objects with `as` and passes them to
 * AreEqual. The property table starts from the merged properties of MeasurementMetadata and adds
 * one entry for each level-specific property, together with its measure object and its checked and
 * enforced constraints.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;

using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Geometry;

namespace Alrinor.Sprout.Dom.Level
{
	/// <summary>
	/// Represents the metadata of a LevelMeasurement.
	/// </summary>
	[Serializable, System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	public sealed class LevelMeasurementMetadata : MetadataObject
	{
		//--------------- fields
		private static readonly Lazy<IDictionary<string, IPropertyMetadata>> properties;
		
		/// <summary>
		/// Holds the compiled comparer used by AreEqual. It is assigned only at the very end of the
		/// static constructor, after all eighteen getters have been included.
		/// </summary>
		private static readonly EqualsBuilder<ILevelMeasurement> EqualsBuilder;

		//--------------- static constructor
        static LevelMeasurementMetadata()
        {
			// Lazy defers CreateProperties, and with it the TypeMetadataProvider lookup of the
			// base properties, until Properties is first read. The default Lazy mode runs the
			// factory once even under concurrent first reads.
			properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
				// Include's result is assigned back on every step and the chain continues from it,
				// so the comparer covers exactly the getters passed along this chain.
				var equalsBuilder = new EqualsBuilder<ILevelMeasurement>();
				
				
				// Each lambda has the form p => p.X, and its getter is found by reflection through
				// the accessor name "get_X" with an empty parameter list. If the interface has no
				// such getter, GetMethod returns null and Expression.Property throws. That
				// exception surfaces as a TypeInitializationException the first time this class is
				// touched.
				var parameter = Expression.Parameter(typeof(ILevelMeasurement));
				equalsBuilder = equalsBuilder.Include(Expression.Lambda<Func<ILevelMeasurement, bool>>(Expression.Property(parameter, typeof(ILevelMeasurement).GetMethod("get_IsActive", new Type[] { })), parameter));
				// Every lambda gets its own ParameterExpression, so each expression is
				// self-contained before it is handed to Include.
				parameter = Expression.Parameter(typeof(ILevelMeasurement));
				equalsBuilder = equalsBuilder.Include(Expression.Lambda<Func<ILevelMeasurement, LevelMeasurementKind>>(Expression.Property(parameter, typeof(ILevelMeasurement).GetMethod("get_Kind", new Type[] { })), parameter));
				parameter = Expression.Parameter(typeof(ILevelMeasurement));
				equalsBuilder = equalsBuilder.Include(Expression.Lambda<Func<ILevelMeasurement, LevelMeasurementSourceKind>>(Expression.Property(parameter, typeof(ILevelMeasurement).GetMethod("get_SourceKind", new Type[] { })), parameter));
				parameter = Expression.Parameter(typeof(ILevelMeasurement));
				equalsBuilder = equalsBuilder.Include(Expression.Lambda<Func<ILevelMeasurement, LevelMeasureMode>>(Expression.Property(parameter, typeof(ILevelMeasurement).GetMethod("get_Mode", new Type[] { })), parameter));
				parameter = Expression.Parameter(typeof(ILevelMeasurement));
				equalsBuilder = equalsBuilder.Include(Expression.Lambda<Func<ILevelMeasurement, double>>(Expression.Property(parameter, typeof(ILevelMeasurement).GetMethod("get_StaffReading", new Type[] { })), parameter));
				parameter = Expression.Parameter(typeof(ILevelMeasurement));
				equalsBuilder = equalsBuilder.Include(Expression.Lambda<Func<ILevelMeasurement, double>>(Expression.Property(parameter, typeof(ILevelMeasurement).GetMethod("get_HorizontalDistance", new Type[] { })), parameter));
				parameter = Expression.Parameter(typeof(ILevelMeasurement));
				equalsBuilder = equalsBuilder.Include(Expression.Lambda<Func<ILevelMeasurement, double>>(Expression.Property(parameter, typeof(ILevelMeasurement).GetMethod("get_Azimuth", new Type[] { })), parameter));
				parameter = Expression.Parameter(typeof(ILevelMeasurement));
				// Offset is interface-typed, as are SetoutResult and StaffCorrection further down.
				// How such values are compared is decided by EqualsBuilder, not here.
				equalsBuilder = equalsBuilder.Include(Expression.Lambda<Func<ILevelMeasurement, IOffset>>(Expression.Property(parameter, typeof(ILevelMeasurement).GetMethod("get_Offset", new Type[] { })), parameter));
				parameter = Expression.Parameter(typeof(ILevelMeasurement));
				equalsBuilder = equalsBuilder.Include(Expression.Lambda<Func<ILevelMeasurement, double>>(Expression.Property(parameter, typeof(ILevelMeasurement).GetMethod("get_SequentialHeightDifference", new Type[] { })), parameter));
				parameter = Expression.Parameter(typeof(ILevelMeasurement));
				equalsBuilder = equalsBuilder.Include(Expression.Lambda<Func<ILevelMeasurement, ILevelSetoutResult>>(Expression.Property(parameter, typeof(ILevelMeasurement).GetMethod("get_SetoutResult", new Type[] { })), parameter));
				parameter = Expression.Parameter(typeof(ILevelMeasurement));
				equalsBuilder = equalsBuilder.Include(Expression.Lambda<Func<ILevelMeasurement, double>>(Expression.Property(parameter, typeof(ILevelMeasurement).GetMethod("get_HeightSpread", new Type[] { })), parameter));
				parameter = Expression.Parameter(typeof(ILevelMeasurement));
				equalsBuilder = equalsBuilder.Include(Expression.Lambda<Func<ILevelMeasurement, double>>(Expression.Property(parameter, typeof(ILevelMeasurement).GetMethod("get_StandardDeviation", new Type[] { })), parameter));
				parameter = Expression.Parameter(typeof(ILevelMeasurement));
				equalsBuilder = equalsBuilder.Include(Expression.Lambda<Func<ILevelMeasurement, double>>(Expression.Property(parameter, typeof(ILevelMeasurement).GetMethod("get_MeanStandardDeviation", new Type[] { })), parameter));
				parameter = Expression.Parameter(typeof(ILevelMeasurement));
				equalsBuilder = equalsBuilder.Include(Expression.Lambda<Func<ILevelMeasurement, int>>(Expression.Property(parameter, typeof(ILevelMeasurement).GetMethod("get_NumberOfMeasurements", new Type[] { })), parameter));
				parameter = Expression.Parameter(typeof(ILevelMeasurement));
				// Description is the only string-typed property in the chain.
				equalsBuilder = equalsBuilder.Include(Expression.Lambda<Func<ILevelMeasurement, string>>(Expression.Property(parameter, typeof(ILevelMeasurement).GetMethod("get_Description", new Type[] { })), parameter));
				parameter = Expression.Parameter(typeof(ILevelMeasurement));
				equalsBuilder = equalsBuilder.Include(Expression.Lambda<Func<ILevelMeasurement, bool>>(Expression.Property(parameter, typeof(ILevelMeasurement).GetMethod("get_ApplyEarthCurvatureCorrection", new Type[] { })), parameter));
				parameter = Expression.Parameter(typeof(ILevelMeasurement));
				equalsBuilder = equalsBuilder.Include(Expression.Lambda<Func<ILevelMeasurement, ILevelStaffCorrection>>(Expression.Property(parameter, typeof(ILevelMeasurement).GetMethod("get_StaffCorrection", new Type[] { })), parameter));
				parameter = Expression.Parameter(typeof(ILevelMeasurement));
				// The eighteenth and last getter closes the chain, and Compile turns the
				// accumulated builder into the stored comparer. These eighteen getters appear in
				// the same order as the eighteen entries added in CreateProperties, so the
				// comparer and the property table describe the same set.
				EqualsBuilder = equalsBuilder.Include(Expression.Lambda<Func<ILevelMeasurement, bool>>(Expression.Property(parameter, typeof(ILevelMeasurement).GetMethod("get_UpsideDownStaff", new Type[] { })), parameter)).Compile();
		}

		//--------------- properties
		
		/// <summary>
		/// Returns the property metadata.
		/// </summary>
		public override IDictionary<string, IPropertyMetadata> Properties
			{ get => properties.Value; }
		
		/// <summary>
		/// Gets the runtime type of the metadata.
		/// </summary>
		public override Type DomType
			{ get => typeof(LevelMeasurement); }
		
		/// <summary>
		/// Gets the interface type the metadata.
		/// </summary>
		public override Type InterfaceType
			{ get => typeof(ILevelMeasurement); }
		
		/// <summary>
		/// Indicates that the specified object instances are equal.
		/// </summary>
		/// <param name="a">First object instance.</param>
		/// <param name="b">Second object instance.</param>
		public static bool AreEqual(ILevelMeasurement a, ILevelMeasurement b)
		{
			// The level-specific comparison runs first, so the base comparison is skipped as soon
			// as any of the eighteen properties differ.
			if (!EqualsBuilder.AreInterfaceEqual(a, b))
				return false;
			
			// Reached only when every level-specific property matched. The inherited measurement
			// properties then decide the result.
			return MeasurementMetadata.AreEqual(a, b);
		}
		
		/// <summary>
		/// Indicates that the specified object instances are equal.
		/// </summary>
		/// <param name="a">First object instance.</param>
		/// <param name="b">Second object instance.</param>
		public override bool AreInterfaceEqual(object a, object b)
			=>  AreEqual(a as ILevelMeasurement, b as ILevelMeasurement);

		//--------------- methods
		//		create properties
		[SuppressMessage("Sonar Code Analysis", "S1192:String literals should not be duplicated", Justification = "Readability")]
		private static Dictionary<string, IPropertyMetadata> CreateProperties()
		{
			// The Dictionary constructor copies the merged base properties into a new table, so
			// the additions below do not touch the provider's dictionary. Add throws
			// ArgumentException on a duplicate key, so a level property sharing a name with a base
			// property would fail on the first Properties read.
			var ret = new Dictionary<string, IPropertyMetadata>(
					TypeMetadataProvider.Instance.GetMergedProperties(typeof(MeasurementMetadata)));

			// Each entry passes, in order, the property name, a measure object (null when none
			// applies), the checked constraints, the enforced constraints and a default value.
			ret.Add("IsActive", new PropertyMetadata<ILevelMeasurement, bool>("IsActive", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, default));
			ret.Add("Kind", new PropertyMetadata<ILevelMeasurement, LevelMeasurementKind>("Kind", null, CheckedConstraints<LevelMeasurementKind>.Empty, EnforcedConstraints<LevelMeasurementKind>.Empty, default));
			ret.Add("SourceKind", new PropertyMetadata<ILevelMeasurement, LevelMeasurementSourceKind>("SourceKind", null, CheckedConstraints<LevelMeasurementSourceKind>.Empty, EnforcedConstraints<LevelMeasurementSourceKind>.Empty, default));
			ret.Add("Mode", new PropertyMetadata<ILevelMeasurement, LevelMeasureMode>("Mode", null, CheckedConstraints<LevelMeasureMode>.Empty, EnforcedConstraints<LevelMeasureMode>.Empty, default));
			// StaffReading carries a Distance measure, as do HorizontalDistance,
			// SequentialHeightDifference and HeightSpread.
			ret.Add("StaffReading", new PropertyMetadata<ILevelMeasurement, double>("StaffReading", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, default));
			// HorizontalDistance is the only property with a checked constraint, which is a
			// PositiveConstraint.
			ret.Add("HorizontalDistance", new PropertyMetadata<ILevelMeasurement, double>("HorizontalDistance", new Distance(), new CheckedConstraints<double>(new PositiveConstraint<double>()), EnforcedConstraints<double>.Empty, default));
			// Azimuth is the only property with a Direction measure and the only one with an
			// enforced constraint. That constraint is a DoubleWrapConstraint bounded by 0 and 2π
			// (about 6.283).
			ret.Add("Azimuth", new PropertyMetadata<ILevelMeasurement, double>("Azimuth", new Direction(), CheckedConstraints<double>.Empty, new EnforcedConstraints<double>(new DoubleWrapConstraint(0, System.Math.PI * 2)), default));
			ret.Add("Offset", new PropertyMetadata<ILevelMeasurement, IOffset>("Offset", null, CheckedConstraints<IOffset>.Empty, EnforcedConstraints<IOffset>.Empty, default));
			ret.Add("SequentialHeightDifference", new PropertyMetadata<ILevelMeasurement, double>("SequentialHeightDifference", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, default));
			ret.Add("SetoutResult", new PropertyMetadata<ILevelMeasurement, ILevelSetoutResult>("SetoutResult", null, CheckedConstraints<ILevelSetoutResult>.Empty, EnforcedConstraints<ILevelSetoutResult>.Empty, default));
			ret.Add("HeightSpread", new PropertyMetadata<ILevelMeasurement, double>("HeightSpread", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, default));
			// StandardDeviation and MeanStandardDeviation are doubles but, unlike the
			// distance-valued properties above, have no measure object.
			ret.Add("StandardDeviation", new PropertyMetadata<ILevelMeasurement, double>("StandardDeviation", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, default));
			ret.Add("MeanStandardDeviation", new PropertyMetadata<ILevelMeasurement, double>("MeanStandardDeviation", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, default));
			// NumberOfMeasurements is the only int-typed entry, and it has no constraints.
			ret.Add("NumberOfMeasurements", new PropertyMetadata<ILevelMeasurement, int>("NumberOfMeasurements", null, CheckedConstraints<int>.Empty, EnforcedConstraints<int>.Empty, default));
			ret.Add("Description", new PropertyMetadata<ILevelMeasurement, string>("Description", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, default));
			ret.Add("ApplyEarthCurvatureCorrection", new PropertyMetadata<ILevelMeasurement, bool>("ApplyEarthCurvatureCorrection", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, default));
			// StaffCorrection, like Offset and SetoutResult, stores an interface-typed value with
			// no measure and no constraints.
			ret.Add("StaffCorrection", new PropertyMetadata<ILevelMeasurement, ILevelStaffCorrection>("StaffCorrection", null, CheckedConstraints<ILevelStaffCorrection>.Empty, EnforcedConstraints<ILevelStaffCorrection>.Empty, default));
			ret.Add("UpsideDownStaff", new PropertyMetadata<ILevelMeasurement, bool>("UpsideDownStaff", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, default));
			// The table holds the inherited entries plus these eighteen. The Lazy wrapper returns
			// this same instance on every later Properties read.
			return ret;
		}
	}
}
