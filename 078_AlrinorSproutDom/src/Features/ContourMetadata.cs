using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Features
{
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class ContourMetadata : MetadataObject
    {
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties;
        private static EqualsBuilder<IContour> EqualsBuilder;

        static ContourMetadata()
        {
            EqualsBuilder = new EqualsBuilder<IContour>()
                .Include(x => x.ContourKind)
                .Include(x => x.DateTime)
                .Include(x => x.Level)
                .Include(x => x.LayerSource)
                .Compile();
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
        }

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
                return typeof(Contour);
            }
        }

        public override Type InterfaceType
        {
            get
            {
                return typeof(IContour);
            }
        }

        public static bool AreEqual(IContour a, IContour b)
        {
            if (!EqualsBuilder.AreInterfaceEqual(a, b))
            {
                return false;
            }
            return FeatureMetadata.AreEqual(a, b);
        }

        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as IContour, b as IContour);
        }

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(new Type[] { typeof(IFeature) }))
            {
                {
                    "ContourKind",
                    new PropertyMetadata<IContour, ContourKind>("ContourKind", (MeasureBase)null, CheckedConstraints<ContourKind>.Empty, EnforcedConstraints<ContourKind>.Empty, false)
                },
                {
                    "Level",
                    new PropertyMetadata<IContour, double>("Level", (MeasureBase)null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false)
                },
                {
                    "ContourLines",
                    new PropertyMetadata<IContour, List<ICurve>>("ContourLines", (MeasureBase)null, CheckedConstraints<List<ICurve>>.Empty, EnforcedConstraints<List<ICurve>>.Empty, false)
                }
            };
        }
    }
}
