namespace Alrinor.Sprout.Dom.CoordinateSystems.Transformations
{
    #region Using Directives

    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq.Expressions;

    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Model.Measures;
    using Alrinor.Sprout.Utility;

    #endregion

    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling"), Serializable()]
    public sealed class AffineCollocation3DMetadata: MetadataObject
    {
        #region Private Fields

        private static Lazy<IDictionary<string, IPropertyMetadata>> properties;
        private static EqualsBuilder<IAffineCollocation3D> EqualsBuilder;

        #endregion

        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get
            {
                return properties.Value;
            }
        }

        public override Type DomType
        {
            get
            {
                return typeof(AffineCollocation3D);
            }
        }

        public override Type InterfaceType
        {
            get
            {
                return typeof(IAffineCollocation3D);
            }
        }

        static AffineCollocation3DMetadata()
        {
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
            EqualsBuilder = new EqualsBuilder<IAffineCollocation3D>().Include(it => it.HeightKind).Include(it => it.Phi0).Include(it => it.Lambda0).Include(it => it.Translation).Include(it => it.A).Include(it => it.B).Include(it => it.SigPosition).Include(it => it.SigHeight).Include(it => it.CharacteristicDistance).Include(it => it.ObservationCount).Include(it => it.PositionCount).Compile();
        }

        public static bool AreEqual(IAffineCollocation3D a, IAffineCollocation3D b)
        {
            if (!EqualsBuilder.AreInterfaceEqual(a, b))
                return false;


            return TransformationParamMetadata.AreEqual(a, b);
        }

        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as IAffineCollocation3D, b as IAffineCollocation3D);
        }
        static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(new[] { typeof(ITransformationParam) })) {
        { "HeightKind", new PropertyMetadata<IAffineCollocation3D, HeightKind>("HeightKind", null, CheckedConstraints<HeightKind>.Empty, EnforcedConstraints<HeightKind>.Empty, false) },
        { "Phi0", new PropertyMetadata<IAffineCollocation3D, double>("Phi0", new Latitude(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
        { "Lambda0", new PropertyMetadata<IAffineCollocation3D, double>("Lambda0", new Longitude(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
        { "Translation", new PropertyMetadata<IAffineCollocation3D, Sprout.Math.Vector3D>("Translation", null, CheckedConstraints<Sprout.Math.Vector3D>.Empty, EnforcedConstraints<Sprout.Math.Vector3D>.Empty, false) },
        { "A", new PropertyMetadata<IAffineCollocation3D, Sprout.Math.Matrix3D>("A", null, CheckedConstraints<Sprout.Math.Matrix3D>.Empty, EnforcedConstraints<Sprout.Math.Matrix3D>.Empty, false) },
        { "B", new PropertyMetadata<IAffineCollocation3D, Sprout.Math.Vector3D>("B", null, CheckedConstraints<Sprout.Math.Vector3D>.Empty, EnforcedConstraints<Sprout.Math.Vector3D>.Empty, false) },
        { "SigPosition", new PropertyMetadata<IAffineCollocation3D, double>("SigPosition", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
        { "SigHeight", new PropertyMetadata<IAffineCollocation3D, double>("SigHeight", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
        { "CharacteristicDistance", new PropertyMetadata<IAffineCollocation3D, double>("CharacteristicDistance", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
        { "ObservationCount", new PropertyMetadata<IAffineCollocation3D, int>("ObservationCount", null, CheckedConstraints<int>.Empty, EnforcedConstraints<int>.Empty, false) },
        { "PositionCount", new PropertyMetadata<IAffineCollocation3D, int>("PositionCount", null, CheckedConstraints<int>.Empty, EnforcedConstraints<int>.Empty, false) }
        };
        }
    }
}
