namespace Alrinor.Sprout.Dom.Features
{
    using System;
    using System.Collections.Generic;
    using System.CodeDom.Compiler;
    using System.Linq.Expressions;
    using System.Runtime.Serialization;
    using Alrinor.Sprout.Dom.Coding;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Model.Measures;
    using DateTimeFormat = Alrinor.Sprout.Model.Measures.DateTimeFormat;
    using Alrinor.Sprout.Utility;

    [System.Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class FeatureMetadata : MetadataObject
    {
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(() => CreateProperties());

        private static EqualsBuilder<IFeature> EqualsBuilder =  new EqualsBuilder<IFeature>()
                .Include(x => (IGroupable)x)
                .Compile();

        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get { return properties.Value; }
        }

        public override Type DomType
        {
            get { return typeof(Feature); }
        }

        public override Type InterfaceType
        {
            get { return typeof(IFeature); }
        }

        public override Type BareType
        {
            get { return typeof(Feature); }
        }

        public static bool AreEqual(IFeature a, IFeature b)
        {
            if (!EqualsBuilder.AreInterfaceEqual(a, b))
                return false;
            return GroupableMetadata.AreEqual(a, b);
        }

        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as IFeature, b as IFeature);
        }

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            var properties = new Dictionary<string, IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(typeof(DomainObject)));

            {
                var propertyMetadata = new PropertyMetadata<IFeature, System.DateTime>(
                    name: "DateTime",
                    measure: new Alrinor.Sprout.Model.Measures.DateTime(DateTimeFormat.dateAndTime),
                    checkedConstraints: CheckedConstraints<System.DateTime>.Empty,
                    enforcedConstraints: EnforcedConstraints<System.DateTime>.Empty
                    );

                properties.Add("DateTime", propertyMetadata);
            }
            {
                var propertyMetadata = new PropertyMetadata<IFeature, string>(
                    name: "FeatureId",
                    measure: null,
                    checkedConstraints: CheckedConstraints<string>.Empty,
                    enforcedConstraints: EnforcedConstraints<string>.Empty
                    );

                properties.Add("FeatureId", propertyMetadata);
            }
            {
                var propertyMetadata = new PropertyMetadata<IFeature, IShape>(
                    name: "Shape",
                    measure: null,
                    checkedConstraints: CheckedConstraints<IShape>.Empty,
                    enforcedConstraints: EnforcedConstraints<IShape>.Empty
                    );

                properties.Add("Shape", propertyMetadata);
            }
            {
                var propertyMetadata = new PropertyMetadata<IFeature, ICoordinateReferenceSystem>(
                    name: "CRS",
                    measure: null,
                    checkedConstraints: new CheckedConstraints<ICoordinateReferenceSystem>(
                        constraints: new ICheckableConstraint<ICoordinateReferenceSystem>[] {
              new NotNullConstraint()
                        }),
                    enforcedConstraints: EnforcedConstraints<ICoordinateReferenceSystem>.Empty
                    );

                properties.Add("CRS", propertyMetadata);
            }
            {
                var propertyMetadata = new PropertyMetadata<IFeature, IFeatureStylePicker>(
                    name: "StylePicker",
                    measure: null,
                    checkedConstraints: CheckedConstraints<IFeatureStylePicker>.Empty,
                    enforcedConstraints: EnforcedConstraints<IFeatureStylePicker>.Empty
                    );

                properties.Add("StylePicker", propertyMetadata);
            }
            {
                var propertyMetadata = new PropertyMetadata<IFeature, IFeatureStyle>(
                    name: "Style",
                    measure: null,
                    checkedConstraints: CheckedConstraints<IFeatureStyle>.Empty,
                    enforcedConstraints: EnforcedConstraints<IFeatureStyle>.Empty
                    );

                properties.Add("Style", propertyMetadata);
            }
            {
                var propertyMetadata = new PropertyMetadata<IFeature, List<ICodeInstance>>(
                    name: "CodeInstances",
                    measure: null,
                    checkedConstraints: CheckedConstraints<List<ICodeInstance>>.Empty,
                    enforcedConstraints: EnforcedConstraints<List<ICodeInstance>>.Empty
                    );

                properties.Add("CodeInstances", propertyMetadata);
            }
            {
                var propertyMetadata = new PropertyMetadata<IFeature, ILayer>(
                    name: "Layer",
                    measure: null,
                    checkedConstraints: new CheckedConstraints<ILayer>(
                        constraints: new ICheckableConstraint<ILayer>[] {
              new IsNotOfTypeConstraint(typeof(RootLayer))
                        }),
                    enforcedConstraints: EnforcedConstraints<ILayer>.Empty
                    );

                properties.Add("Layer", propertyMetadata);
            }
            {
                var propertyMetadata = new PropertyMetadata<IFeature, LayerSource>(
                    name: "LayerSource",
                    measure: null,
                    checkedConstraints: CheckedConstraints<LayerSource>.Empty,
                    enforcedConstraints: EnforcedConstraints<LayerSource>.Empty
                    );

                properties.Add("LayerSource", propertyMetadata);
            }

            return properties;
        }
    }
}
