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
            result.Add("CRS", new PropertyMetadata<ICoordinateSystemParameter, ICoordinateReferenceSystem>("CRS", null, CheckedConstraints<ICoordinateReferenceSystem>.Empty, EnforcedConstraints<ICoordinateReferenceSystem>.Empty, false));
            result.Add("LocalEllipsoid", new PropertyMetadata<ICoordinateSystemParameter, IEllipsoid>("LocalEllipsoid", null, CheckedConstraints<IEllipsoid>.Empty, EnforcedConstraints<IEllipsoid>.Empty, false));
            result.Add("ShiftZ", new PropertyMetadata<ICoordinateSystemParameter, double>("ShiftZ", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
            result.Add("ShiftZUsage", new PropertyMetadata<ICoordinateSystemParameter, ParameterUsage>("ShiftZUsage", null, CheckedConstraints<ParameterUsage>.Empty, EnforcedConstraints<ParameterUsage>.Empty, false));
            result.Add("ShiftY", new PropertyMetadata<ICoordinateSystemParameter, double>("ShiftY", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
            result.Add("ShiftYUsage", new PropertyMetadata<ICoordinateSystemParameter, ParameterUsage>("ShiftYUsage", null, CheckedConstraints<ParameterUsage>.Empty, EnforcedConstraints<ParameterUsage>.Empty, false));
            result.Add("ShiftX", new PropertyMetadata<ICoordinateSystemParameter, double>("ShiftX", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
            result.Add("ShiftXUsage", new PropertyMetadata<ICoordinateSystemParameter, ParameterUsage>("ShiftXUsage", null, CheckedConstraints<ParameterUsage>.Empty, EnforcedConstraints<ParameterUsage>.Empty, false));
            result.Add("RotationX", new PropertyMetadata<ICoordinateSystemParameter, double>("RotationX", new Angle(true), CheckedConstraints<double>.Empty, new EnforcedConstraints<double>(new DoubleWrapConstraint(-2.0 * System.Math.PI, 2.0 * System.Math.PI)), false));
            result.Add("RotationXUsage", new PropertyMetadata<ICoordinateSystemParameter, ParameterUsage>("RotationXUsage", null, CheckedConstraints<ParameterUsage>.Empty, EnforcedConstraints<ParameterUsage>.Empty, false));
            result.Add("RotationY", new PropertyMetadata<ICoordinateSystemParameter, double>("RotationY", new Angle(true), CheckedConstraints<double>.Empty, new EnforcedConstraints<double>(new DoubleWrapConstraint(-2.0 * System.Math.PI, 2.0 * System.Math.PI)), false));
            result.Add("RotationYUsage", new PropertyMetadata<ICoordinateSystemParameter, ParameterUsage>("RotationYUsage", null, CheckedConstraints<ParameterUsage>.Empty, EnforcedConstraints<ParameterUsage>.Empty, false));
            result.Add("RotationZ", new PropertyMetadata<ICoordinateSystemParameter, double>("RotationZ", new Angle(true), CheckedConstraints<double>.Empty, new EnforcedConstraints<double>(new DoubleWrapConstraint(-2.0 * System.Math.PI, 2.0 * System.Math.PI)), false));
            result.Add("RotationZUsage", new PropertyMetadata<ICoordinateSystemParameter, ParameterUsage>("RotationZUsage", null, CheckedConstraints<ParameterUsage>.Empty, EnforcedConstraints<ParameterUsage>.Empty, false));
            result.Add("ScaleFactor", new PropertyMetadata<ICoordinateSystemParameter, double>("ScaleFactor", new Scale(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
            result.Add("ScaleFactorUsage", new PropertyMetadata<ICoordinateSystemParameter, ParameterUsage>("ScaleFactorUsage", null, CheckedConstraints<ParameterUsage>.Empty, EnforcedConstraints<ParameterUsage>.Empty, false));
			return result;
		}
    }
}
