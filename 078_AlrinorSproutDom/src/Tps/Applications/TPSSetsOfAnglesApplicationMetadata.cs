using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;

namespace Alrinor.Sprout.Dom.Tps.Applications
{
    /// <summary>
    /// Metadata for <see cref="ITPSSetsOfAnglesApplication"/>.
    /// Generated from <see cref="TPSSetsOfAnglesApplication"/>
    /// </summary>
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class TPSSetsOfAnglesApplicationMetadata: MetadataObject
    {
        private static readonly Lazy<IDictionary<string, IPropertyMetadata>> properties =
            new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);

        private static readonly Utility.EqualsBuilder<ITPSSetsOfAnglesApplication> EqualsBuilder;

        static TPSSetsOfAnglesApplicationMetadata()
        {
            EqualsBuilder = new Utility.EqualsBuilder<ITPSSetsOfAnglesApplication>()
            .Include(p => p.Name)
	        .Include(p => p.SdAvgHorizontalAngle)
	        .Include(p => p.SdAvgVerticalAngle)
	        .Include(p => p.SdAvgSlopeDistance)
	        .Include(p => p.SdAvgHorizontalDistance)
	        .Include(p => p.SdAvgVerticalDistance)
	        .Include(p => p.SdHorizontalAngle)
	        .Include(p => p.SdVerticalAngle)
	        .Include(p => p.SdSlopeDistance)
	        .Include(p => p.SdHorizontalDistance)
	        .Include(p => p.SdVerticalDistance)
	        .Include(p => p.ReducedOrientation)
	        .Include(p => p.Parameter)
            .Compile();
        }

        /// <summary>
        /// Gets all properties for the type including inherited properties.
        /// </summary>
        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get { return properties.Value; }
        }

        /// <summary>
        /// Gets the <see cref="System.Type"/> that is associated with the current object.
        /// </summary>
        public override Type DomType
        {
            get { return typeof(TPSSetsOfAnglesApplication); }
        }

        /// <summary>
        /// Gets the interface the current metadata applies to.
        /// </summary>
        /// <value>The interface type.</value>
        public override Type InterfaceType
        {
            get { return typeof(ITPSSetsOfAnglesApplication); }
        }

        /// <summary>
        /// Determines whether the specified <see cref="TPSSetsOfAnglesApplication"/>s are same.
        /// </summary>
        /// <param name="a">The first <see cref="TPSSetsOfAnglesApplication"/> to compare.</param>
        /// <param name="b">The second <see cref="TPSSetsOfAnglesApplication"/> to compare.</param>
        /// <returns>true if both instances of <see cref="TPSSetsOfAnglesApplication"/> are same, otherwise false.</returns>
        public static bool AreEqual(ITPSSetsOfAnglesApplication a, ITPSSetsOfAnglesApplication b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b) && ApplicationMetadata.AreEqual(a, b);
        }

        /// <summary>
        /// Determines whether the specified instances of <see cref="TPSSetsOfAnglesApplication"/> are same.
        /// </summary>
        /// <param name="a">The first <see cref="TPSSetsOfAnglesApplication"/> to compare.</param>
        /// <param name="b">The second <see cref="TPSSetsOfAnglesApplication"/> to compare.</param>
        /// <returns>true if both instances of <see cref="TPSSetsOfAnglesApplication"/> are same, otherwise false.</returns>
        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as ITPSSetsOfAnglesApplication, b as ITPSSetsOfAnglesApplication);
        }

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            var properties = new Dictionary<string, IPropertyMetadata>(
                TypeMetadataProvider.Instance.GetMergedProperties(typeof(Application)));

            properties.Add("Name", new PropertyMetadata<ITPSSetsOfAnglesApplication, string>(
                "Name", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false));

            properties.Add("SdAvgHorizontalAngle", new PropertyMetadata<ITPSSetsOfAnglesApplication, double>(
                "SdAvgHorizontalAngle", new Angle(true), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));

            properties.Add("SdAvgVerticalAngle", new PropertyMetadata<ITPSSetsOfAnglesApplication, double>(
                "SdAvgVerticalAngle", new Angle(true), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));

            properties.Add("SdAvgSlopeDistance", new PropertyMetadata<ITPSSetsOfAnglesApplication, double>(
                "SdAvgSlopeDistance", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));

            properties.Add("SdAvgHorizontalDistance", new PropertyMetadata<ITPSSetsOfAnglesApplication, double>(
                "SdAvgHorizontalDistance", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));

            properties.Add("SdAvgVerticalDistance", new PropertyMetadata<ITPSSetsOfAnglesApplication, double>(
                "SdAvgVerticalDistance", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));

            properties.Add("SdHorizontalAngle", new PropertyMetadata<ITPSSetsOfAnglesApplication, double>(
                "SdHorizontalAngle", new Angle(true), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));

            properties.Add("SdVerticalAngle", new PropertyMetadata<ITPSSetsOfAnglesApplication, double>(
                "SdVerticalAngle", new Angle(true), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));

            properties.Add("SdSlopeDistance", new PropertyMetadata<ITPSSetsOfAnglesApplication, double>(
                "SdSlopeDistance", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));

            properties.Add("SdHorizontalDistance", new PropertyMetadata<ITPSSetsOfAnglesApplication, double>(
                "SdHorizontalDistance", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));

            properties.Add("SdVerticalDistance", new PropertyMetadata<ITPSSetsOfAnglesApplication, double>(
                "SdVerticalDistance", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));

            properties.Add("ReducedOrientation", new PropertyMetadata<ITPSSetsOfAnglesApplication, double>(
                "ReducedOrientation", new Angle(false), CheckedConstraints<double>.Empty, new EnforcedConstraints<double>(
                    new DoubleWrapConstraint(-2*System.Math.PI, 2*System.Math.PI)), false));

            properties.Add("Parameter", new PropertyMetadata<ITPSSetsOfAnglesApplication, ITPSSetsOfAnglesParameter>(
                "Parameter", null, CheckedConstraints<ITPSSetsOfAnglesParameter>.Empty, EnforcedConstraints<ITPSSetsOfAnglesParameter>.Empty, false));

            properties.Add("Sets", new PropertyMetadata<ITPSSetsOfAnglesApplication, List<ITPSSetsOfAngles>>(
                "Sets", null, CheckedConstraints<List<ITPSSetsOfAngles>>.Empty, EnforcedConstraints<List<ITPSSetsOfAngles>>.Empty, false));

            properties.Add("Targets", new PropertyMetadata<ITPSSetsOfAnglesApplication, List<ITPSSetsOfAnglesTarget>>(
                "Targets", null, CheckedConstraints<List<ITPSSetsOfAnglesTarget>>.Empty, EnforcedConstraints<List<ITPSSetsOfAnglesTarget>>.Empty, false));

            return properties;
        }
    }
}
