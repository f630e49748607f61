using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;

namespace Alrinor.Sprout.Dom.CoordinateSystems.Transformations
{
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class TwostepMetadata : MetadataObject
    {
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties;
        private static Alrinor.Sprout.Utility.EqualsBuilder<ITwostep> EqualsBuilder;

        static TwostepMetadata()
        {
            EqualsBuilder = new Alrinor.Sprout.Utility.EqualsBuilder<ITwostep>()
                .Include<ITransformationParam>(x => x.PositionTransformation)
                .Include<ITransformationParam>(x => x.HeightTransformation)
                .Include<HeightKind>(x => x.HeightKind)
                .Include<IEllipsoid>(x => x.Ellipsoid)
                .Include<IHelmert3D>(x => x.DatumTransformation)
                .Include<IProjectionParam>(x => x.Projection)
                .Compile();
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
        }

        public TwostepMetadata()
        {
        }

        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get { return properties.Value; }
        }

        public override Type DomType
        {
            get { return typeof(Twostep); }
        }

        public override Type InterfaceType
        {
            get { return typeof(ITwostep); }
        }

        public static bool AreEqual(ITwostep a, ITwostep b)
        {
            if (!EqualsBuilder.AreInterfaceEqual(a, b))
            {
                return false;
            }
            return TransformationParamMetadata.AreEqual(a, b);
        }

        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as ITwostep, b as ITwostep);
        }

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>(
                TypeMetadataProvider.Instance.GetMergedProperties(new Type[] { typeof(ITransformationParam) }))
            {
                { "PositionTransformation", new PropertyMetadata<ITwostep, ITransformationParam>("PositionTransformation", (MeasureBase)null, CheckedConstraints<ITransformationParam>.Empty, EnforcedConstraints<ITransformationParam>.Empty, false) },
                { "HeightTransformation", new PropertyMetadata<ITwostep, ITransformationParam>("HeightTransformation", (MeasureBase)null, CheckedConstraints<ITransformationParam>.Empty, EnforcedConstraints<ITransformationParam>.Empty, false) },
                { "HeightKind", new PropertyMetadata<ITwostep, HeightKind>("HeightKind", (MeasureBase)null, CheckedConstraints<HeightKind>.Empty, EnforcedConstraints<HeightKind>.Empty, false) },
                { "Ellipsoid", new PropertyMetadata<ITwostep, IEllipsoid>("Ellipsoid", (MeasureBase)null, CheckedConstraints<IEllipsoid>.Empty, EnforcedConstraints<IEllipsoid>.Empty, false) },
                { "DatumTransformation", new PropertyMetadata<ITwostep, IHelmert3D>("DatumTransformation", (MeasureBase)null, CheckedConstraints<IHelmert3D>.Empty, EnforcedConstraints<IHelmert3D>.Empty, false) },
                { "OriginalDatumTransformationName", new PropertyMetadata<ITwostep, string>("OriginalDatumTransformationName", (MeasureBase)null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false) },
                { "Projection", new PropertyMetadata<ITwostep, IProjectionParam>("Projection", (MeasureBase)null, CheckedConstraints<IProjectionParam>.Empty, EnforcedConstraints<IProjectionParam>.Empty, false) },
                { "OriginalProjectionName", new PropertyMetadata<ITwostep, string>("OriginalProjectionName", (MeasureBase)null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false) }
            };
        }
    }
}
