namespace Alrinor.Sprout.Dom.Averaging
{
    using System;
    using Alrinor.Sprout.Dom.Properties;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Model.Measures;
    using Alrinor.Sprout.Utility;

    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class AveragePointMetadata : MetadataObject
    {
        private static readonly Lazy<IDictionary<string, IPropertyMetadata>> properties;

        private static readonly EqualsBuilder<IAveragePoint> EqualsBuilder;

        static AveragePointMetadata()
        {
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
            var equalsBuilder = new EqualsBuilder<IAveragePoint>();
            ParameterExpression instanceExpression = (ParameterExpression)Expression.Parameter(typeof(IAveragePoint), Resources.AveragePoint);

            EqualsBuilder = equalsBuilder.Include<ITechnicalPoint>(Expression.Lambda<Func<IAveragePoint, ITechnicalPoint>>(Expression.Property(instanceExpression, typeof(IAveragePoint).GetMethod("get_TechnicalPoint")), new ParameterExpression[]{ instanceExpression })).Include<IPosition>(Expression.Lambda<Func<IAveragePoint, IPosition>>(Expression.Property(instanceExpression, typeof(IAveragePoint).GetMethod("get_HomogenizedPosition")), new ParameterExpression[]{ instanceExpression })).Include<double>(Expression.Lambda<Func<IAveragePoint, double>>(Expression.Property(instanceExpression, typeof(IAveragePoint).GetMethod("get_DX")), new ParameterExpression[]{ instanceExpression })).Include<double>(Expression.Lambda<Func<IAveragePoint, double>>(Expression.Property(instanceExpression, typeof(IAveragePoint).GetMethod("get_DY")), new ParameterExpression[]{ instanceExpression })).Include<double>(Expression.Lambda<Func<IAveragePoint, double>>(Expression.Property(instanceExpression, typeof(IAveragePoint).GetMethod("get_DZ")), new ParameterExpression[]{ instanceExpression })).Include<double>(Expression.Lambda<Func<IAveragePoint, double>>(Expression.Property(instanceExpression, typeof(IAveragePoint).GetMethod("get_HorizontalDistance")), new ParameterExpression[]{ instanceExpression })).Include<double>(Expression.Lambda<Func<IAveragePoint, double>>(Expression.Property(instanceExpression, typeof(IAveragePoint).GetMethod("get_HeightDifference")), new ParameterExpression[]{ instanceExpression })).Include<AveragingUsage>(Expression.Lambda<Func<IAveragePoint, AveragingUsage>>(Expression.Property(instanceExpression, typeof(IAveragePoint).GetMethod("get_AveragingUsage")), new ParameterExpression[]{ instanceExpression })).Include<AveragingStatus>(Expression.Lambda<Func<IAveragePoint, AveragingStatus>>(Expression.Property(instanceExpression, typeof(IAveragePoint).GetMethod("get_AveragingStatus")), new ParameterExpression[]{ instanceExpression })).Compile();
        }

        public AveragePointMetadata()
        {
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
                return typeof(AveragePoint);
            }
        }

        public override Type InterfaceType
        {
            get
            {
                return typeof(IAveragePoint);
            }
        }

        public static bool AreEqual(IAveragePoint a, IAveragePoint b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as IAveragePoint, b as IAveragePoint);
        }

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            var properties = new Dictionary<string, IPropertyMetadata>();
            properties.Add(Resources.TechnicalPoint, new PropertyMetadata<IAveragePoint, ITechnicalPoint>(Resources.TechnicalPoint, (MeasureBase)null, new CheckedConstraints<ITechnicalPoint>(new ICheckableConstraint<ITechnicalPoint>[]{ new NotNullConstraint() }), EnforcedConstraints<ITechnicalPoint>.Empty, false));
            properties.Add(Resources.HomogenizedPosition, new PropertyMetadata<IAveragePoint, IPosition>(Resources.HomogenizedPosition, new Ordinate(), new CheckedConstraints<IPosition>(new ICheckableConstraint<IPosition>[]{ new NotNullConstraint() }), EnforcedConstraints<IPosition>.Empty, false));
            properties.Add(Resources.DX, new PropertyMetadata<IAveragePoint, double>(Resources.DX, (MeasureBase)null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
            properties.Add(Resources.DY, new PropertyMetadata<IAveragePoint, double>(Resources.DY, (MeasureBase)null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
            properties.Add(Resources.DZ, new PropertyMetadata<IAveragePoint, double>(Resources.DZ, (MeasureBase)null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
            properties.Add(Resources.HorizontalDistance, new PropertyMetadata<IAveragePoint, double>(Resources.HorizontalDistance, new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
            properties.Add(Resources.HeightDifference, new PropertyMetadata<IAveragePoint, double>(Resources.HeightDifference, new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
            properties.Add(Resources.AveragingUsage, new PropertyMetadata<IAveragePoint, AveragingUsage>(Resources.AveragingUsage, (MeasureBase)null, CheckedConstraints<AveragingUsage>.Empty, EnforcedConstraints<AveragingUsage>.Empty, false));
            properties.Add(Resources.AveragingStatus, new PropertyMetadata<IAveragePoint, AveragingStatus>(Resources.AveragingStatus, (MeasureBase)null, CheckedConstraints<AveragingStatus>.Empty, EnforcedConstraints<AveragingStatus>.Empty, false));
            return properties;
        }
    }
}
