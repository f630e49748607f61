namespace Alrinor.Sprout.Dom.Features
{
	using System;
	using System.Collections.Generic;
	using System.CodeDom.Compiler;

	using Alrinor.Sprout.Utility;
	using Alrinor.Sprout.Model;
	using Alrinor.Sprout.Model.Constraints;

	/// <summary>
	/// Metadata for <see cref="IBreakline"/>.
	/// </summary>
	[Serializable]
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	public sealed class BreaklineMetadata : MetadataObject
	{
		private static Lazy<IDictionary<string, IPropertyMetadata>> properties;

		/// <summary>
		/// Initializes the <see cref="BreaklineMetadata"/> class.
		/// </summary>
		static BreaklineMetadata()
		{
			EqualsBuilder = new EqualsBuilder<IBreakline>().Compile();
			properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
		}

		/// <summary>
		/// Gets the dictionary with all known properties
		/// </summary>
		public override IDictionary<string, IPropertyMetadata> Properties
		{
			get { return properties.Value; }
		}

		/// <summary>
		/// Gets the type of the domain object this metadata belongs to.
		/// </summary>
		public override Type DomType
		{
			get { return typeof(Breakline); }
		}

		/// <summary>
		/// Gets the type of the domain object this metadata belongs to.
		/// </summary>
		public override Type InterfaceType
		{
			get { return typeof(IBreakline); }
		}
		
		private static EqualsBuilder<IBreakline> EqualsBuilder;

		/// <summary>
		/// Determines where an instance is equal to another instance, using public properties only.
		/// Features and Geometries are
		/// compared using structural equality!
		/// Thus, Points are only equal iff the coordinates are equal (same for features...)
		/// </summary>
		/// <param name="a">The a.</param>
		/// <param name="b">The b.</param>
		/// <returns>
		///   <c>true</c> if instances are equal; otherwise, <c>false</c>.
		/// </returns>
		public static bool AreEqual(IBreakline a, IBreakline b)
		{
			return EqualsBuilder.AreInterfaceEqual(a, b);
		}

		/// <summary>
		/// Determines where an instance is equal to another instance, using public properties only.
		/// Features and Geometries are
		/// compared using structural equality!
		/// Thus, Points are only equal iff the coordinates are equal (same for features...)
		/// </summary>
		/// <param name="a">The a.</param>
		/// <param name="b">The b.</param>
		/// <returns>
		///   <c>true</c> if instances are equal; otherwise, <c>false</c>.
		/// </returns>
		public override bool AreInterfaceEqual(object a, object b)
		{
			return AreEqual(a as IBreakline, b as IBreakline);
		}

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            var dict = new Dictionary<string, IPropertyMetadata>();
            dict.Add(nameof(IBreakline.Feature), new PropertyMetadata<IBreakline, IFeature>(nameof(IBreakline.Feature), null, new CheckedConstraints<IFeature>(new ICheckableConstraint<IFeature>[] {new NotNullConstraint()}), EnforcedConstraints<IFeature>.Empty, false));
            return dict;
        }
	}
}
