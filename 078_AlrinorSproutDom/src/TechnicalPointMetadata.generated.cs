using System;
using System.Collections.Generic;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom
{
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class TechnicalPointMetadata : MetadataObject
    {
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties =
        new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);

        public override IDictionary<string, IPropertyMetadata> Properties { get { return properties.Value; } }

        public override Type DomType { get { return typeof(TechnicalPoint); } }

        public override Type InterfaceType { get { return typeof(ITechnicalPoint); } }

        public override Type BareType { get { return typeof(TechnicalPoint); } }

        public static bool AreEqual(ITechnicalPoint a, ITechnicalPoint b)
        {
            if (EqualsBuilder.AreInterfaceEqual(a, b))
            {
                return GroupableMetadata.AreEqual(a, b);
            }

            return false;
        }

        public override bool AreInterfaceEqual(Object a, Object b)
        {
            return AreEqual(a as ITechnicalPoint, b as ITechnicalPoint);
        }

        private static EqualsBuilder<ITechnicalPoint> EqualsBuilder;

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            var p = new Dictionary<string, IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(typeof(IGroupable)));

            p.Add("AbstractPoint",
                  new PropertyMetadata<ITechnicalPoint, IAbstractPoint>(
                      "AbstractPoint",
                      null,
                      CheckedConstraints<IAbstractPoint>.Empty,
                      EnforcedConstraints<IAbstractPoint>.Empty,
                      false));

            p.Add("PointRole",
                  new PropertyMetadata<ITechnicalPoint, PointRole>(
                      "PointRole",
                      null,
                      CheckedConstraints<PointRole>.Empty,
                      EnforcedConstraints<PointRole>.Empty,
                      false));

            p.Add("PointFlags",
                  new PropertyMetadata<ITechnicalPoint, TechnicalPointFlags>(
                      "PointFlags",
                      null,
                      CheckedConstraints<TechnicalPointFlags>.Empty,
                      EnforcedConstraints<TechnicalPointFlags>.Empty,
                      false));

            p.Add("DateTime",
                  new PropertyMetadata<ITechnicalPoint, System.DateTime>(
                      "DateTime",
                      new Alrinor.Sprout.Model.Measures.DateTime(Model.Measures.DateTimeFormat.dateAndTime),
                      CheckedConstraints<System.DateTime>.Empty,
                      EnforcedConstraints<System.DateTime>.Empty,
                      false));

            p.Add("Position",
                  new PropertyMetadata<ITechnicalPoint, IPosition>(
                      "Position",
                      new Alrinor.Sprout.Model.Measures.Ordinate(),
                      new CheckedConstraints<IPosition>(
                      new Alrinor.Sprout.Model.Constraints.NotNullConstraint()
                  ),
                      EnforcedConstraints<IPosition>.Empty,
                      false));

            p.Add("AveragingUsage",
                  new PropertyMetadata<ITechnicalPoint, Alrinor.Sprout.Dom.Averaging.AveragingUsage>(
                      "AveragingUsage",
                      null,
                      CheckedConstraints<Alrinor.Sprout.Dom.Averaging.AveragingUsage>.Empty,
                      EnforcedConstraints<Alrinor.Sprout.Dom.Averaging.AveragingUsage>.Empty,
                      false));

            p.Add("Info",
                  new PropertyMetadata<ITechnicalPoint, IPointInfo>(
                      "Info",
                      null,
                      CheckedConstraints<IPointInfo>.Empty,
                      EnforcedConstraints<IPointInfo>.Empty,
                      false));

            p.Add("AdjustedResult",
                  new PropertyMetadata<ITechnicalPoint, Alrinor.Sprout.Dom.Adjustment.IAdjustedPointResult>(
                      "AdjustedResult",
                      null,
                      CheckedConstraints<Alrinor.Sprout.Dom.Adjustment.IAdjustedPointResult>.Empty,
                      EnforcedConstraints<Alrinor.Sprout.Dom.Adjustment.IAdjustedPointResult>.Empty,
                      false));

            p.Add("GNSSProcessingResult",
                  new PropertyMetadata<ITechnicalPoint, Alrinor.Sprout.Dom.Gnss.IGNSSProcessingPointResult>(
                      "GNSSProcessingResult",
                      null,
                      CheckedConstraints<Alrinor.Sprout.Dom.Gnss.IGNSSProcessingPointResult>.Empty,
                      EnforcedConstraints<Alrinor.Sprout.Dom.Gnss.IGNSSProcessingPointResult>.Empty,
                      false));

            p.Add("GNSSPppMeasurementInfo",
                  new PropertyMetadata<ITechnicalPoint, Alrinor.Sprout.Dom.Gnss.IGNSSPppMeasurementInfo>(
                      "GNSSPppMeasurementInfo",
                      null,
                      CheckedConstraints<Alrinor.Sprout.Dom.Gnss.IGNSSPppMeasurementInfo>.Empty,
                      EnforcedConstraints<Alrinor.Sprout.Dom.Gnss.IGNSSPppMeasurementInfo>.Empty,
                      false));

            return p;
        }

        static TechnicalPointMetadata()
        {
            EqualsBuilder = new EqualsBuilder<ITechnicalPoint>()
                .Include(m => m.PointRole)
                .Include(m => m.DateTime)
                .Include(m => m.Position)
                .Include(m => m.AveragingUsage)
                .Compile();
        }
    }
}
