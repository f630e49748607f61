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
                    propertyName: "CreatedDate",
                    measure: new Alrinor.Sprout.Model.Measures.DateTime(DateTimeFormat.DateTime),
                    checkedConstraints: CheckedConstraints<System.DateTime>.Empty,
                    enforcedConstraints: EnforcedConstraints<System.DateTime>.Empty,
                    implicitEnforcement: false);

                properties.Add("CreatedDate", propertyMetadata);
            }
            {
                var propertyMetadata = new PropertyMetadata<IFeature, string>(
                    propertyName: "Label",
                    measure: null,
                    checkedConstraints: CheckedConstraints<string>.Empty,
                    enforcedConstraints: EnforcedConstraints<string>.Empty,
                    implicitEnforcement: false);

                properties.Add("Label", propertyMetadata);
            }
            {
                var propertyMetadata = new PropertyMetadata<IFeature, IShape>(
                    propertyName: "Geometry",
                    measure: null,
                    checkedConstraints: CheckedConstraints<IShape>.Empty,
                    enforcedConstraints: EnforcedConstraints<IShape>.Empty,
                    implicitEnforcement: false);

                properties.Add("Geometry", propertyMetadata);
            }
            {
                var propertyMetadata = new PropertyMetadata<IFeature, ICoordinateReferenceSystem>(
                    propertyName: "CoordinateReferenceSystem",
                    measure: null,
                    checkedConstraints: new CheckedConstraints<ICoordinateReferenceSystem>(
                        constraints: new ICheckableConstraint<ICoordinateReferenceSystem>[] {
              new NotNullConstraint()
                        }),
                    enforcedConstraints: EnforcedConstraints<ICoordinateReferenceSystem>.Empty,
                    implicitEnforcement: false);

                properties.Add("CoordinateReferenceSystem", propertyMetadata);
            }
            {
                var propertyMetadata = new PropertyMetadata<IFeature, IFeatureStylePicker>(
                    propertyName: "FeatureStylePicker",
                    measure: null,
                    checkedConstraints: CheckedConstraints<IFeatureStylePicker>.Empty,
                    enforcedConstraints: EnforcedConstraints<IFeatureStylePicker>.Empty,
                    implicitEnforcement: false);

                properties.Add("FeatureStylePicker", propertyMetadata);
            }
            {
                var propertyMetadata = new PropertyMetadata<IFeature, IFeatureStyle>(
                    propertyName: "FeatureStyle",
                    measure: null,
                    checkedConstraints: CheckedConstraints<IFeatureStyle>.Empty,
                    enforcedConstraints: EnforcedConstraints<IFeatureStyle>.Empty,
                    implicitEnforcement: false);

                properties.Add("FeatureStyle", propertyMetadata);
            }
            {
                var propertyMetadata = new PropertyMetadata<IFeature, List<ICodeInstance>>(
                    propertyName: "Codes",
                    measure: null,
                    checkedConstraints: CheckedConstraints<List<ICodeInstance>>.Empty,
                    enforcedConstraints: EnforcedConstraints<List<ICodeInstance>>.Empty,
                    implicitEnforcement: false);

                properties.Add("Codes", propertyMetadata);
            }
            {
                var propertyMetadata = new PropertyMetadata<IFeature, ILayer>(
                    propertyName: "Layer",
                    measure: null,
                    checkedConstraints: new CheckedConstraints<ILayer>(
                        constraints: new ICheckableConstraint<ILayer>[] {
              new IsNotOfTypeConstraint(typeof(RootLayer))
                        }),
                    enforcedConstraints: EnforcedConstraints<ILayer>.Empty,
                    implicitEnforcement: false);

                properties.Add("Layer", propertyMetadata);
            }
            {
                var propertyMetadata = new PropertyMetadata<IFeature, LayerSource>(
                    propertyName: "LayerSource",
                    measure: null,
                    checkedConstraints: CheckedConstraints<LayerSource>.Empty,
                    enforcedConstraints: EnforcedConstraints<LayerSource>.Empty,
                    implicitEnforcement: false);

                properties.Add("LayerSource", propertyMetadata);
            }

            return properties;
        }
    }
}
