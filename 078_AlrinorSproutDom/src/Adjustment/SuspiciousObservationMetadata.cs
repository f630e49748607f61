namespace Alrinor.Sprout.Dom.Adjustment
{
    using System;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Model.Measures;

    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class SuspiciousObservationMetadata : MetadataObject
    {
        private static Lazy<IDictionary<String, IPropertyMetadata>> properties;
        private static EqualsBuilder<ISuspiciousObservation> EqualsBuilder;

        static SuspiciousObservationMetadata()
        {
            properties = new Lazy<IDictionary<String, IPropertyMetadata>>(CreateProperties);

            var ex0 = Expression.Parameter(typeof (ISuspiciousObservation), "x0");
            EqualsBuilder = new EqualsBuilder<ISuspiciousObservation>()
                .Include(Expression.Lambda<Func<ISuspiciousObservation, PreAnalysisKind>>(Expression.Property(ex0, typeof (ISuspiciousObservation).GetMethod("get_PreAnalysisKind", new Type[]{})), ex0))
                .Include(Expression.Lambda<Func<ISuspiciousObservation, String>>(Expression.Property(ex0, typeof (ISuspiciousObservation).GetMethod("get_SourcePointId", new Type[]{})), ex0))
                .Include(Expression.Lambda<Func<ISuspiciousObservation, String>>(Expression.Property(ex0, typeof (ISuspiciousObservation).GetMethod("get_TargetPointId", new Type[]{})), ex0))
                .Include(Expression.Lambda<Func<ISuspiciousObservation, ObservationKind>>(Expression.Property(ex0, typeof (ISuspiciousObservation).GetMethod("get_ObservationKind", new Type[]{})), ex0))
                .Include(Expression.Lambda<Func<ISuspiciousObservation, Double>>(Expression.Property(ex0, typeof (ISuspiciousObservation).GetMethod("get_Reading", new Type[]{})), ex0))
                .Include(Expression.Lambda<Func<ISuspiciousObservation, Double>>(Expression.Property(ex0, typeof (ISuspiciousObservation).GetMethod("get_Reduced", new Type[]{})), ex0))
                .Include(Expression.Lambda<Func<ISuspiciousObservation, Double>>(Expression.Property(ex0, typeof (ISuspiciousObservation).GetMethod("get_Error", new Type[]{})), ex0))
                .Include(Expression.Lambda<Func<ISuspiciousObservation, Double>>(Expression.Property(ex0, typeof (ISuspiciousObservation).GetMethod("get_Factor", new Type[]{})), ex0))
                .Include(Expression.Lambda<Func<ISuspiciousObservation, String>>(Expression.Property(ex0, typeof (ISuspiciousObservation).GetMethod("get_WTestRejected", new Type[]{})), ex0))
                .Include(Expression.Lambda<Func<ISuspiciousObservation, Boolean>>(Expression.Property(ex0, typeof (ISuspiciousObservation).GetMethod("get_IsErrorHighlyProbable", new Type[]{})), ex0))
                .Include(Expression.Lambda<Func<ISuspiciousObservation, IMeasurement>>(Expression.Property(ex0, typeof (ISuspiciousObservation).GetMethod("get_Measurement", new Type[]{})), ex0))
                .Compile();
        }

        public override IDictionary<String, IPropertyMetadata> Properties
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
                return typeof (SuspiciousObservation);
            }
        }

        public override Type InterfaceType
        {
            get
            {
                return typeof (ISuspiciousObservation);
            }
        }

        public static Boolean AreEqual(ISuspiciousObservation a, ISuspiciousObservation b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        public override Boolean AreInterfaceEqual(Object a, Object b)
        {
            return AreEqual(a as ISuspiciousObservation, b as ISuspiciousObservation);
        }

        private static Dictionary<String, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<String, IPropertyMetadata>
            {
                { "PreAnalysisKind", new PropertyMetadata<ISuspiciousObservation, PreAnalysisKind>("PreAnalysisKind", null, CheckedConstraints<PreAnalysisKind>.Empty, EnforcedConstraints<PreAnalysisKind>.Empty, false) },
                { "SourcePointId", new PropertyMetadata<ISuspiciousObservation, String>("SourcePointId", null, CheckedConstraints<String>.Empty, EnforcedConstraints<String>.Empty, false) },
                { "TargetPointId", new PropertyMetadata<ISuspiciousObservation, String>("TargetPointId", null, CheckedConstraints<String>.Empty, EnforcedConstraints<String>.Empty, false) },
                { "ObservationKind", new PropertyMetadata<ISuspiciousObservation, ObservationKind>("ObservationKind", null, CheckedConstraints<ObservationKind>.Empty, EnforcedConstraints<ObservationKind>.Empty, false) },
                { "Reading", new PropertyMetadata<ISuspiciousObservation, Double>("Reading", null, CheckedConstraints<Double>.Empty, EnforcedConstraints<Double>.Empty, false) },
                { "Reduced", new PropertyMetadata<ISuspiciousObservation, Double>("Reduced", null, CheckedConstraints<Double>.Empty, EnforcedConstraints<Double>.Empty, false) },
                { "Error", new PropertyMetadata<ISuspiciousObservation, Double>("Error", null, CheckedConstraints<Double>.Empty, EnforcedConstraints<Double>.Empty, false) },
                { "Factor", new PropertyMetadata<ISuspiciousObservation, Double>("Factor", null, CheckedConstraints<Double>.Empty, EnforcedConstraints<Double>.Empty, false) },
                { "WTestRejected", new PropertyMetadata<ISuspiciousObservation, String>("WTestRejected", null, CheckedConstraints<String>.Empty, EnforcedConstraints<String>.Empty, false) },
                { "IsErrorHighlyProbable", new PropertyMetadata<ISuspiciousObservation, Boolean>("IsErrorHighlyProbable", null, CheckedConstraints<Boolean>.Empty, EnforcedConstraints<Boolean>.Empty, false) },
                { "Measurement", new PropertyMetadata<ISuspiciousObservation, IMeasurement>("Measurement", null, CheckedConstraints<IMeasurement>.Empty, EnforcedConstraints<IMeasurement>.Empty, false) },
            };
        }
    } // class SuspiciousObservationMetadata
} // namespace Alrinor.Sprout.Dom.Adjustment
