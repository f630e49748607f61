namespace Alrinor.Sprout.Dom.Adjustment {
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Model.Measures;
    using Alrinor.Sprout.Utility;
    using System;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using System.Runtime.CompilerServices;
    using System.CodeDom.Compiler;

    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class AdjustmentParameterMetadata : MetadataObject {
        
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);

        private static EqualsBuilder<IAdjustmentParameter> EqualsBuilder;

        static AdjustmentParameterMetadata() {
            var b = Expression.Parameter(typeof(IAdjustmentParameter), "x");
            EqualsBuilder = new EqualsBuilder<IAdjustmentParameter>()
                .Include(Expression.Lambda<Func<IAdjustmentParameter, KnownStationStochasticsKind>>(Expression.Property(b, typeof(IAdjustmentParameter).GetMethod("get_KnownStationStochasticsKind")), b))
                .Include(Expression.Lambda<Func<IAdjustmentParameter, System.Int32>>(Expression.Property(b, typeof(IAdjustmentParameter).GetMethod("get_MaxIterationCount")), b))
                .Include(Expression.Lambda<Func<IAdjustmentParameter, System.Double>>(Expression.Property(b, typeof(IAdjustmentParameter).GetMethod("get_IterationCriteria")), b))
                .Include(Expression.Lambda<Func<IAdjustmentParameter, DimensionKind>>(Expression.Property(b, typeof(IAdjustmentParameter).GetMethod("get_DimensionKind")), b))
                .Include(Expression.Lambda<Func<IAdjustmentParameter, AposterioriUsage>>(Expression.Property(b, typeof(IAdjustmentParameter).GetMethod("get_AposterioriUsage")), b))
                .Include(Expression.Lambda<Func<IAdjustmentParameter, System.Double>>(Expression.Property(b, typeof(IAdjustmentParameter).GetMethod("get_AprioriGNSS")), b))
                .Include(Expression.Lambda<Func<IAdjustmentParameter, LevelOfSignificance>>(Expression.Property(b, typeof(IAdjustmentParameter).GetMethod("get_LevelOfSignificance")), b))
                .Include(Expression.Lambda<Func<IAdjustmentParameter, PowerOfTest>>(Expression.Property(b, typeof(IAdjustmentParameter).GetMethod("get_PowerOfTest")), b))
                .Include(Expression.Lambda<Func<IAdjustmentParameter, LevelOfConfidence1D>>(Expression.Property(b, typeof(IAdjustmentParameter).GetMethod("get_LevelOfConfidence1D")), b))
                .Include(Expression.Lambda<Func<IAdjustmentParameter, LevelOfConfidence2D>>(Expression.Property(b, typeof(IAdjustmentParameter).GetMethod("get_LevelOfConfidence2D")), b))
                .Compile();

        }

        public override System.Collections.Generic.IDictionary<System.String, IPropertyMetadata> Properties {
            get { return properties.Value; }
        }

        public override System.Type DomType {
            get { return typeof(AdjustmentParameter); }
        }
        public override System.Type InterfaceType {
            get { return typeof(IAdjustmentParameter); }
        }

        public static bool AreEqual(IAdjustmentParameter a, IAdjustmentParameter b) {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }
        public override bool AreInterfaceEqual(object a, object b) {
            return AdjustmentParameterMetadata.AreEqual(a as IAdjustmentParameter, b as IAdjustmentParameter);
        }
        private static Dictionary<string, IPropertyMetadata> CreateProperties() {
            Dictionary<string, IPropertyMetadata> properties = new Dictionary<string, IPropertyMetadata>();
            
            properties.Add(nameof(IAdjustmentParameter.KnownStationStochasticsKind), new PropertyMetadata<IAdjustmentParameter, KnownStationStochasticsKind>(nameof(IAdjustmentParameter.KnownStationStochasticsKind),

            null,
            CheckedConstraints<KnownStationStochasticsKind>.Empty,
            EnforcedConstraints<KnownStationStochasticsKind>.Empty,

            false));
            
            properties.Add(nameof(IAdjustmentParameter.MaxIterationCount), new PropertyMetadata<IAdjustmentParameter, System.Int32>(nameof(IAdjustmentParameter.MaxIterationCount),

            null,
            CheckedConstraints<System.Int32>.Empty,
            new EnforcedConstraints<System.Int32>(
                new IntegerWrapConstraint(0, 9)),
            false));
            
            properties.Add(nameof(IAdjustmentParameter.IterationCriteria), new PropertyMetadata<IAdjustmentParameter, System.Double>(nameof(IAdjustmentParameter.IterationCriteria),

            null,
            CheckedConstraints<System.Double>.Empty,
            new EnforcedConstraints<System.Double>(
                new DoubleWrapConstraint(0.0001, 1.0)),
            false));
            
            properties.Add(nameof(IAdjustmentParameter.DimensionKind), new PropertyMetadata<IAdjustmentParameter, DimensionKind>(nameof(IAdjustmentParameter.DimensionKind),

            null,
            CheckedConstraints<DimensionKind>.Empty,
            EnforcedConstraints<DimensionKind>.Empty,

            false));
            
            properties.Add(nameof(IAdjustmentParameter.AposterioriUsage), new PropertyMetadata<IAdjustmentParameter, AposterioriUsage>(nameof(IAdjustmentParameter.AposterioriUsage),
                
            null,
            CheckedConstraints<AposterioriUsage>.Empty,
            EnforcedConstraints<AposterioriUsage>.Empty,

            false));
            
            properties.Add(nameof(IAdjustmentParameter.AprioriGNSS), new PropertyMetadata<IAdjustmentParameter, System.Double>(nameof(IAdjustmentParameter.AprioriGNSS),

            new Distance(),
            new CheckedConstraints<System.Double>(
                new PositiveConstraint<System.Double>(),
                new IsGreaterEqualConstraint<System.Double>(0.001),
                new IsLessEqualConstraint<System.Double>(1000.0)),
            EnforcedConstraints<System.Double>.Empty,

            false));
            
            properties.Add(nameof(IAdjustmentParameter.LevelOfSignificance), new PropertyMetadata<IAdjustmentParameter, LevelOfSignificance>(nameof(IAdjustmentParameter.LevelOfSignificance),

            null,
            CheckedConstraints<LevelOfSignificance>.Empty,
            EnforcedConstraints<LevelOfSignificance>.Empty,

            false));
            
            properties.Add(nameof(IAdjustmentParameter.PowerOfTest), new PropertyMetadata<IAdjustmentParameter, PowerOfTest>(nameof(IAdjustmentParameter.PowerOfTest),
                
            null,
            CheckedConstraints<PowerOfTest>.Empty,
            EnforcedConstraints<PowerOfTest>.Empty,

            false));
            
            properties.Add(nameof(IAdjustmentParameter.CoordinateSystemParameter), new PropertyMetadata<IAdjustmentParameter, ICoordinateSystemParameter>(nameof(IAdjustmentParameter.CoordinateSystemParameter),

                
            null,
            CheckedConstraints<ICoordinateSystemParameter>.Empty,
            EnforcedConstraints<ICoordinateSystemParameter>.Empty,

            false));
                        
            properties.Add(nameof(IAdjustmentParameter.TerrestrialParameter), new PropertyMetadata<IAdjustmentParameter, ITerrestrialParameter>(nameof(IAdjustmentParameter.TerrestrialParameter),

                
            null,
            CheckedConstraints<ITerrestrialParameter>.Empty,
            EnforcedConstraints<ITerrestrialParameter>.Empty,

            false));
            
            properties.Add(nameof(IAdjustmentParameter.StandardDeviation), new PropertyMetadata<IAdjustmentParameter, IStandardDeviation>(nameof(IAdjustmentParameter.StandardDeviation),

                
            null,
            CheckedConstraints<IStandardDeviation>.Empty,
            EnforcedConstraints<IStandardDeviation>.Empty,

            false));
            
            properties.Add(nameof(IAdjustmentParameter.CentringAndHeightError), new PropertyMetadata<IAdjustmentParameter, ICentringAndHeightError>(nameof(IAdjustmentParameter.CentringAndHeightError),

                
            null,
            CheckedConstraints<ICentringAndHeightError>.Empty,
            EnforcedConstraints<ICentringAndHeightError>.Empty,

            false));
            
            properties.Add(nameof(IAdjustmentParameter.LevelOfConfidence1D), new PropertyMetadata<IAdjustmentParameter, LevelOfConfidence1D>(nameof(IAdjustmentParameter.LevelOfConfidence1D),

            null,
            CheckedConstraints<LevelOfConfidence1D>.Empty,
            EnforcedConstraints<LevelOfConfidence1D>.Empty,

            false));
            
            properties.Add(nameof(IAdjustmentParameter.LevelOfConfidence2D), new PropertyMetadata<IAdjustmentParameter, LevelOfConfidence2D>(nameof(IAdjustmentParameter.LevelOfConfidence2D),

            null,
            CheckedConstraints<LevelOfConfidence2D>.Empty,
            EnforcedConstraints<LevelOfConfidence2D>.Empty,

            false));
            
            return properties;
        }

    }
}
