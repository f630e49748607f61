namespace Alrinor.Sprout.Dom.Persistence.Settings
{
	using System;
	using System.CodeDom.Compiler;
	using System.Collections.Generic;
	using Alrinor.Sprout.Math;
	using Alrinor.Sprout.Math.Units;
	using Alrinor.Sprout.Model;
	using Alrinor.Sprout.Model.Constraints;
	using Alrinor.Sprout.Persistence.Contracts;
	using Alrinor.Sprout.Utility;
	using Alrinor.Sprout.Media;

	/// <summary>
	/// <para>
	/// An implementation of the metadata for the <see cref="IUnitSettings"/> interface.
	/// </para>
	/// <para>
	/// In the persistence space this unit settings interface contains information
	/// about the measurement units used within the 3D model.
	/// </para>
	/// </summary>
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[Serializable]
	public sealed class UnitSettingsMetadata : MetadataObject
	{
		/// <summary>
		/// A lazily loaded map that maps property names onto <see cref="IPropertyMetadata"/> objects.
		/// </summary>
		private static readonly Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);

		/// <summary>
		/// An <see cref="EqualsBuilder{TInterface}"/> object containing our statically compiled equals logic.
		/// </summary>
		private static readonly EqualsBuilder<IUnitSettings> EqualsBuilder = new EqualsBuilder<IUnitSettings>()
			.Include((IUnitSettings t) => t.AngularUnit)
			.Include((IUnitSettings t) => t.AngularUnitPrecision)
			.Include((IUnitSettings t) => t.AreaUnit)
			.Include((IUnitSettings t) => t.AreaUnitPrecision)
			.Include((IUnitSettings t) => t.DateFormat)
			.Include((IUnitSettings t) => t.DistanceUnit)
			.Include((IUnitSettings t) => t.DistanceUnitPrecision)
			.Include((IUnitSettings t) => t.LatLongUnit)
			.Include((IUnitSettings t) => t.LatLongUnitPrecision)
			.Include((IUnitSettings t) => t.PressureUnit)
			.Include((IUnitSettings t) => t.PressureUnitPrecision)
			.Include((IUnitSettings t) => t.TemperatureUnit)
			.Include((IUnitSettings t) => t.TemperatureUnitPrecision)
			.Include((IUnitSettings t) => t.VolumeUnit)
			.Include((IUnitSettings t) => t.VolumeUnitPrecision)
			.Include((IUnitSettings t) => t.GradeUnit)
			.Include((IUnitSettings t) => t.GradeUnitPrecision)
			.Include((IUnitSettings t) => t.SlopeUnit)
			.Include((IUnitSettings t) => t.SlopeUnitPrecision)
			.Compile();
		
		/// <summary>
		/// The properties of this meta data.
		/// </summary>
		public override IDictionary<string, IPropertyMetadata> Properties
		{
			get { return properties.Value; }
		}
		
		/// <summary>
		/// The type of the DOM object.
		/// </summary>
		public override Type DomType
		{
			get { return typeof(UnitSettings); }
		}
		
		/// <summary>
		/// The type of the interface.
		/// </summary>
		public override Type InterfaceType
		{
			get { return typeof(IUnitSettings); }
		}
		
		/// <summary>
		/// Compares the two values to see if they are equal. This uses the embedded equals builder to
		/// determine equality.
		/// </summary>
		/// <param name="a">One value to test for equality.</param>
		/// <param name="b">The other value to test for equality.</param>
		/// <returns><c>true</c> if the two parameters are equal to each other.</returns>
		public static bool AreEqual(IUnitSettings a, IUnitSettings b) { return EqualsBuilder.AreInterfaceEqual(a, b); }
		
		/// <summary>
		/// Gets an equality comparison for two interface object.
		///
		/// This is a faster version of Equals since it directly compares fields by either using
		/// an EqualityComparer for the value or by comparing object references in the case of
		/// children.
		/// </summary>
		/// <param name="a">The first object to test for equality.</param>
		/// <param name="b">The second object to test for equality.</param>
		/// <returns><c>true</c> if the two object are equal to each other.</returns>
		public override bool AreInterfaceEqual(object a, object b) { return AreEqual(a as IUnitSettings, b as IUnitSettings); }
		
		/// <summary>
		/// A static method that creates the property metadata map.
		/// </summary>
		/// <returns>A populated dictionary map of all property metadata.</returns>
		private static Dictionary<string, IPropertyMetadata> CreateProperties()
		{
			Dictionary<string, IPropertyMetadata> newProperties = new Dictionary<string, IPropertyMetadata>();
			newProperties.Add("AngularUnit", new PropertyMetadata<IUnitSettings, AngularUnit>("AngularUnit", null, CheckedConstraints<AngularUnit>.Empty, EnforcedConstraints<AngularUnit>.Empty, false));
			newProperties.Add("AngularUnitPrecision", new PropertyMetadata<IUnitSettings, int>("AngularUnitPrecision", null, CheckedConstraints<int>.Empty, EnforcedConstraints<int>.Empty, false));
			newProperties.Add("AreaUnit", new PropertyMetadata<IUnitSettings, AreaUnit>("AreaUnit", null, CheckedConstraints<AreaUnit>.Empty, EnforcedConstraints<AreaUnit>.Empty, false));
			newProperties.Add("AreaUnitPrecision", new PropertyMetadata<IUnitSettings, int>("AreaUnitPrecision", null, CheckedConstraints<int>.Empty, EnforcedConstraints<int>.Empty, false));
			newProperties.Add("DateFormat", new PropertyMetadata<IUnitSettings, string>("DateFormat", null, new CheckedConstraints<string>(new NotNullConstraint(), new NotEmptyConstraint()), EnforcedConstraints<string>.Empty, false));
			newProperties.Add("DistanceUnit", new PropertyMetadata<IUnitSettings, LinearUnit>("DistanceUnit", null, CheckedConstraints<LinearUnit>.Empty, EnforcedConstraints<LinearUnit>.Empty, false));
			newProperties.Add("DistanceUnitPrecision", new PropertyMetadata<IUnitSettings, int>("DistanceUnitPrecision", null, CheckedConstraints<int>.Empty, EnforcedConstraints<int>.Empty, false));
			newProperties.Add("LatLongUnit", new PropertyMetadata<IUnitSettings, AngularUnit>("LatLongUnit", null, CheckedConstraints<AngularUnit>.Empty, EnforcedConstraints<AngularUnit>.Empty, false));
			newProperties.Add("LatLongUnitPrecision", new PropertyMetadata<IUnitSettings, int>("LatLongUnitPrecision", null, CheckedConstraints<int>.Empty, EnforcedConstraints<int>.Empty, false));
			newProperties.Add("PressureUnit", new PropertyMetadata<IUnitSettings, PressureUnit>("PressureUnit", null, CheckedConstraints<PressureUnit>.Empty, EnforcedConstraints<PressureUnit>.Empty, false));
			newProperties.Add("PressureUnitPrecision", new PropertyMetadata<IUnitSettings, int>("PressureUnitPrecision", null, CheckedConstraints<int>.Empty, EnforcedConstraints<int>.Empty, false));
			newProperties.Add("TemperatureUnit", new PropertyMetadata<IUnitSettings, TemperatureUnit>("TemperatureUnit", null, CheckedConstraints<TemperatureUnit>.Empty, EnforcedConstraints<TemperatureUnit>.Empty, false));
			newProperties.Add("TemperatureUnitPrecision", new PropertyMetadata<IUnitSettings, int>("TemperatureUnitPrecision", null, CheckedConstraints<int>.Empty, EnforcedConstraints<int>.Empty, false));
			newProperties.Add("VolumeUnit", new PropertyMetadata<IUnitSettings, VolumeUnit>("VolumeUnit", null, CheckedConstraints<VolumeUnit>.Empty, EnforcedConstraints<VolumeUnit>.Empty, false));
			newProperties.Add("VolumeUnitPrecision", new PropertyMetadata<IUnitSettings, int>("VolumeUnitPrecision", null, CheckedConstraints<int>.Empty, EnforcedConstraints<int>.Empty, false));
			newProperties.Add("GradeUnit", new PropertyMetadata<IUnitSettings, SlopeUnit>("GradeUnit", null, CheckedConstraints<SlopeUnit>.Empty, EnforcedConstraints<SlopeUnit>.Empty, false));
			newProperties.Add("GradeUnitPrecision", new PropertyMetadata<IUnitSettings, int>("GradeUnitPrecision", null, CheckedConstraints<int>.Empty, EnforcedConstraints<int>.Empty, false));
			newProperties.Add("SlopeUnit", new PropertyMetadata<IUnitSettings, SlopeUnit>("SlopeUnit", null, CheckedConstraints<SlopeUnit>.Empty, EnforcedConstraints<SlopeUnit>.Empty, false));
			newProperties.Add("SlopeUnitPrecision", new PropertyMetadata<IUnitSettings, int>("SlopeUnitPrecision", null, CheckedConstraints<int>.Empty, EnforcedConstraints<int>.Empty, false));
			return newProperties;
		}
	}
}
