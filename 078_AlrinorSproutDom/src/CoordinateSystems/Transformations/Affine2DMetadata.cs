namespace Alrinor.Sprout.Dom.CoordinateSystems.Transformations
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Model.Measures;
    using Alrinor.Sprout.Utility;

    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class Affine2DMetadata : MetadataObject
    {
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(() => CreateProperties());

        private static EqualsBuilder<IAffine2D> EqualsBuilder = new EqualsBuilder<IAffine2D>(
            x => x.Barycentre,
            x => x.A,
            x => x.B);

        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get
            {
                return properties.Value;
            }
        }

        public override Type DomType => typeof(Affine2D);

        public override Type InterfaceType => typeof(IAffine2D);

        public static bool AreEqual(IAffine2D a, IAffine2D b)
        {
            return (EqualsBuilder.AreInterfaceEqual(a, b)) ? TransformationParamMetadata.AreEqual(a, b) : false;
        }

        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as IAffine2D, b as IAffine2D);
        }

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(typeof(TransformationParamMetadata)))
            {
                { nameof(IAffine2D.Barycentre), new PropertyMetadata<IAffine2D, Vector2D>(nameof(IAffine2D.Barycentre), null, CheckedConstraints<Vector2D>.Empty, EnforcedConstraints<Vector2D>.Empty, false) },
                { nameof(IAffine2D.A), new PropertyMetadata<IAffine2D, Vector3D>(nameof(IAffine2D.A), null, CheckedConstraints<Vector3D>.Empty, EnforcedConstraints<Vector3D>.Empty, false) },
                { nameof(IAffine2D.B), new PropertyMetadata<IAffine2D, Vector3D>(nameof(IAffine2D.B), null, CheckedConstraints<Vector3D>.Empty, EnforcedConstraints<Vector3D>.Empty, false) },
                { nameof(IAffine2D.StandardDeviationBarycentre), new PropertyMetadata<IAffine2D, Vector2D>(nameof(IAffine2D.StandardDeviationBarycentre), null, CheckedConstraints<Vector2D>.Empty, EnforcedConstraints<Vector2D>.Empty, false) },
                { nameof(IAffine2D.StandardDeviationA), new PropertyMetadata<IAffine2D, Vector3D>(nameof(IAffine2D.StandardDeviationA), null, CheckedConstraints<Vector3D>.Empty, EnforcedConstraints<Vector3D>.Empty, false) },
                { nameof(IAffine2D.StandardDeviationB), new PropertyMetadata<IAffine2D, Vector3D>(nameof(IAffine2D.StandardDeviationB), null, CheckedConstraints<Vector3D>.Empty, EnforcedConstraints<Vector3D>.Empty, false) },
            };
        }

        public Affine2DMetadata()
        {
        }
    }
}
