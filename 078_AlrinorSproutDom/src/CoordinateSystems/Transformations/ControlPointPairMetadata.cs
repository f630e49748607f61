using System;
using System.Collections.Generic;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.CoordinateSystems.Transformations
{
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class ControlPointPairMetadata : MetadataObject
    {
        private static System.Lazy<IDictionary<string, IPropertyMetadata>> properties;

        /// <summary>
        /// Initializes static members of the <see cref="ControlPointPairMetadata"/> class.
        /// </summary>
        static ControlPointPairMetadata()
        {
            EqualsBuilder =
                    new EqualsBuilder<IControlPointPair>()
                .Include<IControlPoint>(a => a.SourcePoint)
                .Include<IControlPoint>(a => a.DestinationPoint)
                .Include<ControlPointUsage>(a => a.ControlPointUsage)
                .Include<Vector3D>(a => a.DestinationResidual)
                .Compile();

            properties = new System.Lazy<IDictionary<string, IPropertyMetadata>>(() => CreateProperties());
        }

        /// <summary>
        /// Creates the properties dictionary.
        /// </summary>
        /// <returns>The dictionary.</returns>
        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            var result = new Dictionary<string, IPropertyMetadata>();

            var newSourcePoint = new PropertyMetadata<IControlPointPair, IControlPoint>
                (
                "SourcePoint",
                null,
                new CheckedConstraints<IControlPoint>(new NotNullConstraint()),
                EnforcedConstraints<IControlPoint>.Empty,
                false
                );
            result.Add("SourcePoint", newSourcePoint);

            var newDestinationPoint = new PropertyMetadata<IControlPointPair, IControlPoint>
                (
                "DestinationPoint",
                null,
                new CheckedConstraints<IControlPoint>(new NotNullConstraint()),
                EnforcedConstraints<IControlPoint>.Empty,
                false
                );
            result.Add("DestinationPoint", newDestinationPoint);

            var newControlPointUsage = new PropertyMetadata<IControlPointPair, ControlPointUsage>
                (
                "ControlPointUsage",
                null,
                CheckedConstraints<ControlPointUsage>.Empty,
                EnforcedConstraints<ControlPointUsage>.Empty,
                false
                );
            result.Add("ControlPointUsage", newControlPointUsage);

            var newDestinationResidual = new PropertyMetadata<IControlPointPair, Vector3D>
                (
                "DestinationResidual",
                null,
                CheckedConstraints<Vector3D>.Empty,
                EnforcedConstraints<Vector3D>.Empty,
                false
                );
            result.Add("DestinationResidual", newDestinationResidual);

            return result;
        }

        private static EqualsBuilder<IControlPointPair> EqualsBuilder;

        /// <summary>
        /// Determines whether the two instances are equal.
        /// </summary>
        /// <param name="a">The first instance to compare.</param>
        /// <param name="b">The second instance to compare.</param>
        /// <returns>True if the values of all the properties are equal; false otherwise.</returns>
        public static bool AreEqual(IControlPointPair a, IControlPointPair b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        /// <summary>
        /// Determines whether the two instances are equal.
        /// </summary>
        /// <param name="a">The first instance to compare.</param>
        /// <param name="b">The second instance to compare.</param>
        /// <returns>True if the values of all the properties are equal; false otherwise.</returns>
        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as IControlPointPair, b as IControlPointPair);
        }

        /// <summary>
        /// Gets a dictionary containing metadata about all the properties by their names.
        /// </summary>
        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get { return properties.Value; }
        }

        /// <summary>
        /// Gets the concrete type of the object described by this metadata.
        /// </summary>
        public override Type DomType
        {
            get { return typeof(ControlPointPair); }
        }

        /// <summary>
        /// Gets the type of interface of the object described by this metadata.
        /// </summary>
        public override Type InterfaceType
        {
            get { return typeof(IControlPointPair); }
        }
    }
}
