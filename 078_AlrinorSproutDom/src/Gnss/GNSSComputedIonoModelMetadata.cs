using System;
using System.Collections.Generic;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Math.Units;

// ReSharper disable ValueParameterNotUsed
// ReSharper disable RedundantNameQualifier
// ReSharper disable PartialMethodWithSinglePart
// ReSharper disable UnusedMember.Local
// ReSharper disable RedundantUsingDirective
// ReSharper disable ArrangeObjectCreationWhenTypeEvident
// ReSharper disable RedundantCast
// ReSharper disable RedundantExtendsListEntry
// ReSharper disable PartialMethodWithSinglePart
// ReSharper disable UnusedParameter.Local
// ReSharper disable JoinDeclarationAndInitializer
// ReSharper disable CheckNamespace
// ReSharper disable RedundantUsingDirective
// ReSharper disable RedundantNameQualifier
// ReSharper disable RedundantStringFormatCall
// ReSharper disable RedundantCast
// ReSharper disable UnusedMember.Local
// ReSharper disable InconsistentNaming
// ReSharper disable RedundantExtendsListEntry
namespace Alrinor.Sprout.Dom.Gnss
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[global::System.SerializableAttribute]
	public sealed class GNSSComputedIonoModelMetadata : Alrinor.Sprout.Model.MetadataObject
	{

	/***********************************************************************
         * Fields.
         **********************************************************************/
	
		private static System.Lazy<System.Collections.Generic.IDictionary<string, Alrinor.Sprout.Model.IPropertyMetadata>> properties;

		/// <summary>Used by <see cref="AreEqual(Dom.Gnss.IGNSSComputedIonoModel,Dom.Gnss.IGNSSComputedIonoModel)"/></summary>
        private static EqualsBuilder<Dom.Gnss.IGNSSComputedIonoModel> EqualsBuilder;

	/***********************************************************************
         * Constructors.
         **********************************************************************/

		static GNSSComputedIonoModelMetadata()
		{
			var builder = new EqualsBuilder<Dom.Gnss.IGNSSComputedIonoModel>();

			builder = builder.Include(a => a.OriginLatitude);
			builder = builder.Include(a => a.OriginLongitude);
			builder = builder.Include(a => a.OriginTime);
			builder = builder.Include(a => a.SelectedEpoch);
			builder = builder.Include(a => a.SelectedValidity);
			builder = builder.Include(a => a.UsedEpoch);
			builder = builder.Include(a => a.UsedValidity);
			builder = builder.Include(a => a.Coefficients);
			EqualsBuilder = builder.Compile();

			properties = new System.Lazy<System.Collections.Generic.IDictionary<string, Alrinor.Sprout.Model.IPropertyMetadata>>(CreateProperties);

		}
		
	/***********************************************************************
         * Properties.
         **********************************************************************/
		
		public override System.Collections.Generic.IDictionary<string, Alrinor.Sprout.Model.IPropertyMetadata> Properties { get { return properties.Value; } }
		
		public override System.Type DomType { get { return typeof(Dom.Gnss.GNSSComputedIonoModel); } }
		
		public override System.Type InterfaceType { get { return typeof(Dom.Gnss.IGNSSComputedIonoModel); } }

	/***********************************************************************
         * Functions.
         **********************************************************************/

		/// <summary>
        ///     Determines whether the specified instances of Dom.Gnss.IGNSSComputedIonoModel are considered equal.
        /// </summary>
        /// <param name="a">The first instance to compare.</param>
        /// <param name="b">The second instance to compare.</param>
        /// <returns>True if the objects are considered equal; false otherwise.</returns>
        public static bool AreEqual(Dom.Gnss.IGNSSComputedIonoModel a, Dom.Gnss.IGNSSComputedIonoModel b)
        {
			return EqualsBuilder.AreInterfaceEqual(a, b);
		}
		
		public override bool AreInterfaceEqual(object a, object b)
		{
			return AreEqual(a as Dom.Gnss.IGNSSComputedIonoModel, b as Dom.Gnss.IGNSSComputedIonoModel);
		}

		private static Dictionary<string, Alrinor.Sprout.Model.IPropertyMetadata> CreateProperties()
		{
			return new Dictionary<string, Alrinor.Sprout.Model.IPropertyMetadata>()
			{
				{
					"OriginLatitude",
					new Alrinor.Sprout.Model.PropertyMetadata<Dom.Gnss.IGNSSComputedIonoModel, double>
					(
						name: "OriginLatitude",
						measure: new Alrinor.Sprout.Model.Measures.Latitude(),
						checkedConstraints: CheckedConstraints<double>.Empty,
						enforcedConstraints: EnforcedConstraints<double>.Empty
						)
				},
				{
					"OriginLongitude",
					new Alrinor.Sprout.Model.PropertyMetadata<Dom.Gnss.IGNSSComputedIonoModel, double>
					(
						name: "OriginLongitude",
						measure: new Alrinor.Sprout.Model.Measures.Longitude(),
						checkedConstraints: CheckedConstraints<double>.Empty,
						enforcedConstraints: EnforcedConstraints<double>.Empty
						)
				},
				{
					"OriginTime",
					new Alrinor.Sprout.Model.PropertyMetadata<Dom.Gnss.IGNSSComputedIonoModel, Alrinor.Sprout.Math.Units.GPSTime>
					(
						name: "OriginTime",
						measure: new Alrinor.Sprout.Model.Measures.GPSTime(),
						checkedConstraints: CheckedConstraints<Alrinor.Sprout.Math.Units.GPSTime>.Empty,
						enforcedConstraints: EnforcedConstraints<Alrinor.Sprout.Math.Units.GPSTime>.Empty
						)
				},
				{
					"SelectedEpoch",
					new Alrinor.Sprout.Model.PropertyMetadata<Dom.Gnss.IGNSSComputedIonoModel, Alrinor.Sprout.Math.Units.GPSTime>
					(
						name: "SelectedEpoch",
						measure: new Alrinor.Sprout.Model.Measures.GPSTime(),
						checkedConstraints: CheckedConstraints<Alrinor.Sprout.Math.Units.GPSTime>.Empty,
						enforcedConstraints: EnforcedConstraints<Alrinor.Sprout.Math.Units.GPSTime>.Empty
						)
				},
				{
					"SelectedValidity",
					new Alrinor.Sprout.Model.PropertyMetadata<Dom.Gnss.IGNSSComputedIonoModel, System.TimeSpan>
					(
						name: "SelectedValidity",
						measure: new Alrinor.Sprout.Model.Measures.TimeSpan(Alrinor.Sprout.Model.Measures.TimeSpanFormat.msec),
						checkedConstraints: CheckedConstraints<System.TimeSpan>.Empty,
						enforcedConstraints: EnforcedConstraints<System.TimeSpan>.Empty
						)
				},
				{
					"UsedEpoch",
					new Alrinor.Sprout.Model.PropertyMetadata<Dom.Gnss.IGNSSComputedIonoModel, Alrinor.Sprout.Math.Units.GPSTime>
					(
						name: "UsedEpoch",
						measure: new Alrinor.Sprout.Model.Measures.GPSTime(),
						checkedConstraints: CheckedConstraints<Alrinor.Sprout.Math.Units.GPSTime>.Empty,
						enforcedConstraints: EnforcedConstraints<Alrinor.Sprout.Math.Units.GPSTime>.Empty
						)
				},
				{
					"UsedValidity",
					new Alrinor.Sprout.Model.PropertyMetadata<Dom.Gnss.IGNSSComputedIonoModel, System.TimeSpan>
					(
						name: "UsedValidity",
						measure: new Alrinor.Sprout.Model.Measures.TimeSpan(Alrinor.Sprout.Model.Measures.TimeSpanFormat.msec),
						checkedConstraints: CheckedConstraints<System.TimeSpan>.Empty,
						enforcedConstraints: EnforcedConstraints<System.TimeSpan>.Empty
						)
				},
				{
					"Coefficients",
					new Alrinor.Sprout.Model.PropertyMetadata<Dom.Gnss.IGNSSComputedIonoModel, System.Collections.Generic.List<Dom.Gnss.GNSSIonoCoefficient>>
					(
						name: "Coefficients",
						measure: null,
						checkedConstraints: CheckedConstraints<System.Collections.Generic.List<Dom.Gnss.GNSSIonoCoefficient>>.Empty,
						enforcedConstraints: EnforcedConstraints<System.Collections.Generic.List<Dom.Gnss.GNSSIonoCoefficient>>.Empty
						)
				},
			};
		}
	}
}
// ReSharper restore ValueParameterNotUsed
// ReSharper restore RedundantNameQualifier
// ReSharper restore PartialMethodWithSinglePart
// ReSharper restore UnusedMember.Local
// ReSharper restore RedundantUsingDirective
// ReSharper restore ArrangeObjectCreationWhenTypeEvident
// ReSharper restore RedundantCast
// ReSharper restore PartialMethodWithSinglePart
// ReSharper restore RedundantExtendsListEntry
// ReSharper restore UnusedParameter.Local
// ReSharper restore CheckNamespace
// ReSharper restore RedundantUsingDirective
// ReSharper restore RedundantNameQualifier
// ReSharper restore RedundantStringFormatCall
// ReSharper restore RedundantCast
// ReSharper restore UnusedMember.Local
// ReSharper restore InconsistentNaming
// ReSharper restore RedundantExtendsListEntry
