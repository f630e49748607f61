using System.CodeDom.Compiler;
using System.Collections.Generic;
using System;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Persistence.Settings {
    /// <summary>
    /// Metadata of <see cref="ICutFillMapSettings"/>: its properties, and equality over all of them.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT"), Serializable]
    public sealed class CutFillMapSettingsMetadata : MetadataObject {
        static Lazy<IDictionary<string, IPropertyMetadata>> properties;
        static EqualsBuilder<ICutFillMapSettings> EqualsBuilder;

        static CutFillMapSettingsMetadata() {
            EqualsBuilder = new EqualsBuilder<ICutFillMapSettings>().Include(px => px.CalculationOptions).Include(px => px.DirectionKind).Include(px => px.MaxCutTolerance).Include(px => px.MaxFillTolerance).Include(px => px.MinContourLength).Include(px => px.ContourDecimationTolerance).Include(px => px.ColorMode).Include(px => px.ColorDistributionKind).Include(px => px.ColorRamps).Compile();
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
        }

        public override IDictionary<string, IPropertyMetadata> Properties {
            get {
                return properties.Value;
            }
        }

        public override Type DomType {
            get {
                return typeof(CutFillMapSettings);
            }
        }

        public override Type InterfaceType {
            get {
                return typeof(ICutFillMapSettings);
            }
        }

        public static bool AreEqual(ICutFillMapSettings a, ICutFillMapSettings b) {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        public override bool AreInterfaceEqual(object a, object b) {
            return AreEqual(a as ICutFillMapSettings, b as ICutFillMapSettings);
        }

        private static Dictionary<string, IPropertyMetadata> CreateProperties() {
            return new Dictionary<string, IPropertyMetadata> {
                { "CalculationOptions", new PropertyMetadata<ICutFillMapSettings, CutFillMapCalculationOptions>("CalculationOptions", null, CheckedConstraints<CutFillMapCalculationOptions>.Empty, EnforcedConstraints<CutFillMapCalculationOptions>.Empty) },
                { "DirectionKind", new PropertyMetadata<ICutFillMapSettings, CutFillMapDirectionKind>("DirectionKind", null, CheckedConstraints<CutFillMapDirectionKind>.Empty, EnforcedConstraints<CutFillMapDirectionKind>.Empty) },
                { "MaxCutTolerance", new PropertyMetadata<ICutFillMapSettings, double>("MaxCutTolerance", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty) },
                { "MaxFillTolerance", new PropertyMetadata<ICutFillMapSettings, double>("MaxFillTolerance", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty) },
                { "MinContourLength", new PropertyMetadata<ICutFillMapSettings, double>("MinContourLength", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty) },
                { "ContourDecimationTolerance", new PropertyMetadata<ICutFillMapSettings, double>("ContourDecimationTolerance", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty) },
                { "ColorMode", new PropertyMetadata<ICutFillMapSettings, ColorMode>("ColorMode", null, CheckedConstraints<ColorMode>.Empty, EnforcedConstraints<ColorMode>.Empty) },
                { "ColorDistributionKind", new PropertyMetadata<ICutFillMapSettings, ColorDistributionKind>("ColorDistributionKind", null, CheckedConstraints<ColorDistributionKind>.Empty, EnforcedConstraints<ColorDistributionKind>.Empty) },
                { "ColorRamps", new PropertyMetadata<ICutFillMapSettings, IDictionary<ColorMode, ColorRamp>>("ColorRamps", null, CheckedConstraints<IDictionary<ColorMode, ColorRamp>>.Empty, EnforcedConstraints<IDictionary<ColorMode, ColorRamp>>.Empty) }
            };
        }
    }
}
