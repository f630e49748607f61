using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Adjustment
{
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class CoordinateSystemParameterMetadata : MetadataObject
    {
        static Lazy<IDictionary<string, IPropertyMetadata>> properties;

        static EqualsBuilder<ICoordinateSystemParameter> EqualsBuilder;

        static CoordinateSystemParameterMetadata()
        {
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
            EqualsBuilder = new EqualsBuilder<ICoordinateSystemParameter>().Compile();
        }

        /// <summary><seealso cref="ICoordinateSystemParameter"/> metadata object.</summary>
        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get { return properties.Value; }
        }
        /// <summary><seealso cref="CoordinateSystemParameter"/> type.</summary>
        public override Type DomType
        {
            get { return typeof(CoordinateSystemParameter); }
        }
        /// <summary><seealso cref="ICoordinateSystemParameter"/> type.</summary>
        public override Type InterfaceType
        {
            get { return typeof(ICoordinateSystemParameter); }
        }

        /// <summary>Determines whether the specified <see cref="CoordinateSystemParameter"/> instances are considered equal by the <seealso cref="EqualsBuilder"/>.</summary>
        public static bool AreEqual(ICoordinateSystemParameter a, ICoordinateSystemParameter b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        /// <inheritdoc cref="Alrinor.Sprout.Model.MetadataObject.AreInterfaceEqual(object, object)" />
        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as ICoordinateSystemParameter, b as ICoordinateSystemParameter);
        }

        static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            Dictionary<string, IPropertyMetadata> result = new Dictionary<string, IPropertyMetadata>();
            result.Add("CoordinateReferenceSystem", new PropertyMetadata<ICoordinateSystemParameter, ICoordinateReferenceSystem>("CoordinateReferenceSystem", null, CheckedConstraints<ICoordinateReferenceSystem>.Empty, EnforcedConstraints<ICoordinateReferenceSystem>.Empty, false));
            result.Add("Ellipsoid", new PropertyMetadata<ICoordinateSystemParameter, IEllipsoid>("Ellipsoid", null, CheckedConstraints<IEllipsoid>.Empty, EnforcedConstraints<IEllipsoid>.Empty, false));
            result.Add("MapProjectionScale", new PropertyMetadata<ICoordinateSystemParameter, double>("MapProjectionScale", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
            result.Add("MapProjectionScaleUsage", new PropertyMetadata<ICoordinateSystemParameter, ParameterUsage>("MapProjectionScaleUsage", null, CheckedConstraints<ParameterUsage>.Empty, EnforcedConstraints<ParameterUsage>.Empty, false));
            result.Add("VerticalPositionValue", new PropertyMetadata<ICoordinateSystemParameter, double>("VerticalPositionValue", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
            result.Add("VerticalPositionUsage", new PropertyMetadata<ICoordinateSystemParameter, ParameterUsage>("VerticalPositionUsage", null, CheckedConstraints<ParameterUsage>.Empty, EnforcedConstraints<ParameterUsage>.Empty, false));
            result.Add("NorthPositionValue", new PropertyMetadata<ICoordinateSystemParameter, double>("NorthPositionValue", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
            result.Add("NorthPositionUsage", new PropertyMetadata<ICoordinateSystemParameter, ParameterUsage>("NorthPositionUsage", null, CheckedConstraints<ParameterUsage>.Empty, EnforcedConstraints<ParameterUsage>.Empty, false));
            result.Add("EastPositionValue", new PropertyMetadata<ICoordinateSystemParameter, double>("EastPositionValue", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
            result.Add("EastPositionUsage", new PropertyMetadata<ICoordinateSystemParameter, ParameterUsage>("EastPositionUsage", null, CheckedConstraints<ParameterUsage>.Empty, EnforcedConstraints<ParameterUsage>.Empty, false));
            result.Add("CentralMeridianValue", new PropertyMetadata<ICoordinateSystemParameter, double>("CentralMeridianValue", new Angle(true), CheckedConstraints<double>.Empty, new EnforcedConstraints<double>(new DoubleWrapConstraint(-2.0 * System.Math.PI, 2.0 * System.Math.PI)), false));
            result.Add("CentralMeridianUsage", new PropertyMetadata<ICoordinateSystemParameter, ParameterUsage>("CentralMeridianUsage", null, CheckedConstraints<ParameterUsage>.Empty, EnforcedConstraints<ParameterUsage>.Empty, false));
            result.Add("UtmZoneNumberValue", new PropertyMetadata<ICoordinateSystemParameter, double>("UtmZoneNumberValue", new Angle(true), CheckedConstraints<double>.Empty, new EnforcedConstraints<double>(new DoubleWrapConstraint(-2.0 * System.Math.PI, 2.0 * System.Math.PI)), false));
            result.Add("UtmZoneNumberUsage", new PropertyMetadata<ICoordinateSystemParameter, ParameterUsage>("UtmZoneNumberUsage", null, CheckedConstraints<ParameterUsage>.Empty, EnforcedConstraints<ParameterUsage>.Empty, false));
            result.Add("RotationValue", new PropertyMetadata<ICoordinateSystemParameter, double>("RotationValue", new Angle(true), CheckedConstraints<double>.Empty, new EnforcedConstraints<double>(new DoubleWrapConstraint(-2.0 * System.Math.PI, 2.0 * System.Math.PI)), false));
            result.Add("RotationUsage", new PropertyMetadata<ICoordinateSystemParameter, ParameterUsage>("RotationUsage", null, CheckedConstraints<ParameterUsage>.Empty, EnforcedConstraints<ParameterUsage>.Empty, false));
            result.Add("DeltaScale", new PropertyMetadata<ICoordinateSystemParameter, double>("DeltaScale", new Scale(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
            result.Add("DeltaScaleScaleUsage", new PropertyMetadata<ICoordinateSystemParameter, ParameterUsage>("DeltaScaleScaleUsage", null, CheckedConstraints<ParameterUsage>.Empty, EnforcedConstraints<ParameterUsage>.Empty, false));
			return result;
		}
    }
}
