using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq.Expressions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Stakeout.Applications
{
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class RoadCrownSurveyResultMetadata : MetadataObject
    {
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);

        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get
            {
                return properties.Value;
            }
        }

        public override Type DomType
        {
            get { return typeof(RoadCrownSurveyResult); }
        }

        public override Type InterfaceType
        {
            get { return typeof(IRoadCrownSurveyResult); }
        }

        #region equality stuff

        private static EqualsBuilder<IRoadCrownSurveyResult> EqualsBuilder = new EqualsBuilder<IRoadCrownSurveyResult>()
            .Include((IRoadCrownSurveyResult o) => o.ActiveSurfaceGrade)
            .Include((IRoadCrownSurveyResult o) => o.DeltaHeightLeftStringline)
            .Include((IRoadCrownSurveyResult o) => o.DeltaHeightRightStringline)
            .Include((IRoadCrownSurveyResult o) => o.DeltaHeightMiddleStringline)
            .Include((IRoadCrownSurveyResult o) => o.DeltaHeightLeftSurfaceGrade)
            .Include((IRoadCrownSurveyResult o) => o.DeltaHeightRightSurfaceGrade)
            .Include((IRoadCrownSurveyResult o) => o.OffsetLeftStringline)
            .Include((IRoadCrownSurveyResult o) => o.OffsetRightStringline)
            .Include((IRoadCrownSurveyResult o) => o.OffsetMiddleStringline)
            .Include((IRoadCrownSurveyResult o) => o.LeftSurfaceGradeRatio)
            .Include((IRoadCrownSurveyResult o) => o.RightSurfaceGradeRatio)
            .Include((IRoadCrownSurveyResult o) => o.LeftSurfaceGradeWidth)
            .Include((IRoadCrownSurveyResult o) => o.RightSurfaceGradeWidth)
            .Include((IRoadCrownSurveyResult o) => o.DeltaHeightCrown)
            .Include((IRoadCrownSurveyResult o) => o.DeltaHeightRight)
            .Include((IRoadCrownSurveyResult o) => o.DeltaHeightLeft)
            .Compile();

        public static bool AreEqual (IRoadCrownSurveyResult a, IRoadCrownSurveyResult b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b) && RoadSurveyResultMetadata.AreEqual (a, b);
        }

        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as IRoadCrownSurveyResult, b as IRoadCrownSurveyResult);
        }

        #endregion

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(new[] { typeof(IRoadSurveyResult) }))
                    {
                        {"ActiveSurfaceGrade", new PropertyMetadata<IRoadCrownSurveyResult, SurfaceGradeKind>("ActiveSurfaceGrade", default(MeasureBase), Model.Constraints.CheckedConstraints<SurfaceGradeKind>.Empty, Model.Constraints.EnforcedConstraints<SurfaceGradeKind>.Empty, default(Boolean))},
                        {"DeltaHeightLeftStringline", new PropertyMetadata<IRoadCrownSurveyResult, double>("DeltaHeightLeftStringline", new Distance(), Model.Constraints.CheckedConstraints<double>.Empty, Model.Constraints.EnforcedConstraints<double>.Empty, default(Boolean))},
                        {"DeltaHeightRightStringline", new PropertyMetadata<IRoadCrownSurveyResult, double>("DeltaHeightRightStringline", new Distance(), Model.Constraints.CheckedConstraints<double>.Empty, Model.Constraints.EnforcedConstraints<double>.Empty, default(Boolean))},
                        {"DeltaHeightMiddleStringline", new PropertyMetadata<IRoadCrownSurveyResult, double>("DeltaHeightMiddleStringline", new Distance(), Model.Constraints.CheckedConstraints<double>.Empty, Model.Constraints.EnforcedConstraints<double>.Empty, default(Boolean))},
                        {"DeltaHeightLeftSurfaceGrade", new PropertyMetadata<IRoadCrownSurveyResult, double>("DeltaHeightLeftSurfaceGrade", new Distance(), Model.Constraints.CheckedConstraints<double>.Empty, Model.Constraints.EnforcedConstraints<double>.Empty, default(Boolean))},
                        {"DeltaHeightRightSurfaceGrade", new PropertyMetadata<IRoadCrownSurveyResult, double>("DeltaHeightRightSurfaceGrade", new Distance(), Model.Constraints.CheckedConstraints<double>.Empty, Model.Constraints.EnforcedConstraints<double>.Empty, default(Boolean))},
                        {"OffsetLeftStringline", new PropertyMetadata<IRoadCrownSurveyResult, double>("OffsetLeftStringline", new Distance(), Model.Constraints.CheckedConstraints<double>.Empty, Model.Constraints.EnforcedConstraints<double>.Empty, default(Boolean))},
                        {"OffsetRightStringline", new PropertyMetadata<IRoadCrownSurveyResult, double>("OffsetRightStringline", new Distance(), Model.Constraints.CheckedConstraints<double>.Empty, Model.Constraints.EnforcedConstraints<double>.Empty, default(Boolean))},
                        {"OffsetMiddleStringline", new PropertyMetadata<IRoadCrownSurveyResult, double>("OffsetMiddleStringline", new Distance(), Model.Constraints.CheckedConstraints<double>.Empty, Model.Constraints.EnforcedConstraints<double>.Empty, default(Boolean))},
                        {"LeftSurfaceGradeRatio", new PropertyMetadata<IRoadCrownSurveyResult, double>("LeftSurfaceGradeRatio", new Percentage(), Model.Constraints.CheckedConstraints<double>.Empty, Model.Constraints.EnforcedConstraints<double>.Empty, default(Boolean))},
                        {"RightSurfaceGradeRatio", new PropertyMetadata<IRoadCrownSurveyResult, double>("RightSurfaceGradeRatio", new Percentage(), Model.Constraints.CheckedConstraints<double>.Empty, Model.Constraints.EnforcedConstraints<double>.Empty, default(Boolean))},
                        {"LeftSurfaceGradeWidth", new PropertyMetadata<IRoadCrownSurveyResult, double>("LeftSurfaceGradeWidth", new Distance(), Model.Constraints.CheckedConstraints<double>.Empty, Model.Constraints.EnforcedConstraints<double>.Empty, default(Boolean))},
                        {"RightSurfaceGradeWidth", new PropertyMetadata<IRoadCrownSurveyResult, double>("RightSurfaceGradeWidth", new Distance(), Model.Constraints.CheckedConstraints<double>.Empty, Model.Constraints.EnforcedConstraints<double>.Empty, default(Boolean))},
                        {"DeltaHeightCrown", new PropertyMetadata<IRoadCrownSurveyResult, double>("DeltaHeightCrown", new Distance(), Model.Constraints.CheckedConstraints<double>.Empty, Model.Constraints.EnforcedConstraints<double>.Empty, default(Boolean))},
                        {"DeltaHeightRight", new PropertyMetadata<IRoadCrownSurveyResult, double>("DeltaHeightRight", new Distance(), Model.Constraints.CheckedConstraints<double>.Empty, Model.Constraints.EnforcedConstraints<double>.Empty, default(Boolean))},
                        {"DeltaHeightLeft", new PropertyMetadata<IRoadCrownSurveyResult, double>("DeltaHeightLeft", new Distance(), Model.Constraints.CheckedConstraints<double>.Empty, Model.Constraints.EnforcedConstraints<double>.Empty, default(Boolean))}
                    };
        }
    }
}
