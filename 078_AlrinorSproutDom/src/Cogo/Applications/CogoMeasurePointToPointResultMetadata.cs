namespace Alrinor.Sprout.Dom.Cogo.Applications {
    using System;
    using System.CodeDom.Compiler;

    using System.Collections.Generic;
    using System.Linq.Expressions;

    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Model.Measures;
    using Alrinor.Sprout.Utility;

    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class CogoMeasurePointToPointResultMetadata : MetadataObject {
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties;
        private static EqualsBuilder<ICogoMeasurePointToPointResult> EqualsBuilder;

        static CogoMeasurePointToPointResultMetadata() {
            EqualsBuilder = new EqualsBuilder<ICogoMeasurePointToPointResult>()
                .Include(a => a.Azimuth)
                .Include(a => a.DeltaEasting)
                .Include(a => a.DeltaNorthing)
                .Include(a => a.DeltaHeight)
                .Include(a => a.HeightKind)
                .Include(a => a.SlopeDistance)
                .Include(a => a.HorizontalDistance)
                .Include(a => a.ZenithAngle)
                .Compile();
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
        }

        public override IDictionary<string, IPropertyMetadata> Properties {
            get {
                return CogoMeasurePointToPointResultMetadata.properties.Value;
            }
        }

        public override Type DomType {
            get {
                return typeof(CogoMeasurePointToPointResult);
            }
        }

        public override Type InterfaceType {
            get {
                return typeof(ICogoMeasurePointToPointResult);
            }
        }

        public static bool AreEqual(ICogoMeasurePointToPointResult a, ICogoMeasurePointToPointResult b) {
            if (CogoMeasurePointToPointResultMetadata.EqualsBuilder.AreInterfaceEqual(a, b)) {
                return CogoResultMetadata.AreEqual(a, b);
            }

            return false;
        }

        public override bool AreInterfaceEqual(object a, object b) {
            return AreEqual(a as ICogoMeasurePointToPointResult, b as ICogoMeasurePointToPointResult);
        }

        private static Dictionary<string, IPropertyMetadata> CreateProperties() {
            return new Dictionary<string, IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(new Type[] { typeof(ICogoResult) })) {
                { "Azimuth", new PropertyMetadata<ICogoMeasurePointToPointResult, double>("Azimuth", new Azimuth(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
                { "DeltaEasting", new PropertyMetadata<ICogoMeasurePointToPointResult, double>("DeltaEasting", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
                { "DeltaNorthing", new PropertyMetadata<ICogoMeasurePointToPointResult, double>("DeltaNorthing", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
                { "DeltaHeight", new PropertyMetadata<ICogoMeasurePointToPointResult, double>("DeltaHeight", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
                { "HeightKind", new PropertyMetadata<ICogoMeasurePointToPointResult, HeightKind>("HeightKind", null, CheckedConstraints<HeightKind>.Empty, EnforcedConstraints<HeightKind>.Empty, false) },
                { "SlopeDistance", new PropertyMetadata<ICogoMeasurePointToPointResult, double>("SlopeDistance", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
                { "HorizontalDistance", new PropertyMetadata<ICogoMeasurePointToPointResult, double>("HorizontalDistance", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
                { "ZenithAngle", new PropertyMetadata<ICogoMeasurePointToPointResult, double>("ZenithAngle", new Angle(true), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) }
            };
        }
    }
}
