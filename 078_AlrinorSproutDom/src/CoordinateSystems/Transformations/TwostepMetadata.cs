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
                { "Property1", new PropertyMetadata<ITwostep, ITransformationParam>("Property1", (MeasureBase)null, CheckedConstraints<ITransformationParam>.Empty, EnforcedConstraints<ITransformationParam>.Empty, false) },
                { "Property2", new PropertyMetadata<ITwostep, ITransformationParam>("Property2", (MeasureBase)null, CheckedConstraints<ITransformationParam>.Empty, EnforcedConstraints<ITransformationParam>.Empty, false) },
                { "Property3", new PropertyMetadata<ITwostep, HeightKind>("Property3", (MeasureBase)null, CheckedConstraints<HeightKind>.Empty, EnforcedConstraints<HeightKind>.Empty, false) },
                { "Property4", new PropertyMetadata<ITwostep, IEllipsoid>("Property4", (MeasureBase)null, CheckedConstraints<IEllipsoid>.Empty, EnforcedConstraints<IEllipsoid>.Empty, false) },
                { "Property5", new PropertyMetadata<ITwostep, IHelmert3D>("Property5", (MeasureBase)null, CheckedConstraints<IHelmert3D>.Empty, EnforcedConstraints<IHelmert3D>.Empty, false) },
                { "Property6", new PropertyMetadata<ITwostep, string>("Property6", (MeasureBase)null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false) },
                { "Property7", new PropertyMetadata<ITwostep, IProjectionParam>("Property7", (MeasureBase)null, CheckedConstraints<IProjectionParam>.Empty, EnforcedConstraints<IProjectionParam>.Empty, false) },
                { "Property8", new PropertyMetadata<ITwostep, string>("Property8", (MeasureBase)null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false) }
            };
        }
    }
}
