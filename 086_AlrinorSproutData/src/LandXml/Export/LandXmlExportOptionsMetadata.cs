namespace Alrinor.Sprout.Data.LandXml.Export
{
    using System;
    using System.Linq.Expressions;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;

    using global::Alrinor.Sprout.Model;
    using global::Alrinor.Sprout.Utility;
    using global::Alrinor.Sprout.Model.Constraints;
    using global::Alrinor.Sprout.Model.Measures;

    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.1-SNAPSHOT")]
    public sealed class LandXmlExportOptionsMetadata : SproutMetadataObject
    {
        private static readonly Lazy<IDictionary<string, IPropertyMetadata>> _Properties = new Lazy<IDictionary<string, IPropertyMetadata>>(() =>
        {
            var properties = new Dictionary<string, IPropertyMetadata>();
            properties.Add("AllData",
                           new PropertyMetadata<ILandXmlExportOptions, bool>(
                               "AllData",
                               default(MeasureBase),
                               CheckedConstraints<bool>.Empty,
                               EnforcedConstraints<bool>.Empty,
                               default(bool)));
            properties.Add("PointsLinesAreas",
                           new PropertyMetadata<ILandXmlExportOptions, bool>(
                               "PointsLinesAreas",
                               default(MeasureBase),
                               CheckedConstraints<bool>.Empty,
                               EnforcedConstraints<bool>.Empty,
                               default(bool)));
            properties.Add("TPSData",
                           new PropertyMetadata<ILandXmlExportOptions, bool>(
                               "TPSData",
                               default(MeasureBase),
                               CheckedConstraints<bool>.Empty,
                               EnforcedConstraints<bool>.Empty,
                               default(bool)));
            properties.Add("GNSSData",
                           new PropertyMetadata<ILandXmlExportOptions, bool>(
                               "GNSSData",
                               default(MeasureBase),
                               CheckedConstraints<bool>.Empty,
                               EnforcedConstraints<bool>.Empty,
                               default(bool)));
            properties.Add("Surfaces",
                           new PropertyMetadata<ILandXmlExportOptions, bool>(
                               "Surfaces",
                               default(MeasureBase),
                               CheckedConstraints<bool>.Empty,
                               EnforcedConstraints<bool>.Empty,
                               default(bool)));
            properties.Add("Alignments",
                           new PropertyMetadata<ILandXmlExportOptions, bool>(
                               "Alignments",
                               default(MeasureBase),
                               CheckedConstraints<bool>.Empty,
                               EnforcedConstraints<bool>.Empty,
                               default(bool)));
            return properties;
        });

        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get { return _Properties.Value; }
        }

        public override Type DomType
        {
            get { return typeof(LandXmlExportOptions); }
        }

        public override Type InterfaceType
        {
            get { return typeof(ILandXmlExportOptions); }
        }

        private static readonly EqualsBuilder<ILandXmlExportOptions> _EqualsBuilder
            = new EqualsBuilder<ILandXmlExportOptions>()
              .Include(_ =>  _.AllData)
              .Include(_ =>  _.PointsLinesAreas)
              .Include(_ =>  _.TPSData)
              .Include(_ =>  _.GNSSData)
              .Include(_ =>  _.Surfaces)
              .Include(_ =>  _.Alignments)
              .Compile();
        
        public static bool AreEqual(ILandXmlExportOptions a, ILandXmlExportOptions b)
        {
            return _EqualsBuilder.AreEqual(a, b);
        }

        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as ILandXmlExportOptions, b as ILandXmlExportOptions);
        }
    }
}
