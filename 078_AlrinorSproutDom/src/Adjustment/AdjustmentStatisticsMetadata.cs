using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Adjustment
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [Serializable]
    public sealed class AdjustmentStatisticsMetadata : MetadataObject
    {
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties;
        private static EqualsBuilder<IAdjustmentStatistics> EqualsBuilder;

        static AdjustmentStatisticsMetadata()
        {
            properties = new Lazy<IDictionary<String, IPropertyMetadata>>(CreateProperties);
            var equalsBuilder = new EqualsBuilder<IAdjustmentStatistics>();

            var parameter = Expression.Parameter(typeof(IAdjustmentStatistics), "value");
            equalsBuilder = equalsBuilder.Include(Expression.Lambda<Func<IAdjustmentStatistics, long>>(Expression.Property(parameter, typeof(IAdjustmentStatistics).GetMethod("get_NumberOfComputedIterations", new Type[] { })), parameter));

            parameter = Expression.Parameter(typeof(IAdjustmentStatistics), "value");
            equalsBuilder = equalsBuilder.Include(Expression.Lambda<Func<IAdjustmentStatistics, double>>(Expression.Property(parameter, typeof(IAdjustmentStatistics).GetMethod("get_MaxCoordinateCorrectionOfLastIteration", new Type[] { })), parameter));

            parameter = Expression.Parameter(typeof(IAdjustmentStatistics), "value");
            equalsBuilder = equalsBuilder.Include(Expression.Lambda<Func<IAdjustmentStatistics, long>>(Expression.Property(parameter, typeof(IAdjustmentStatistics).GetMethod("get_NumberOfKnownStations", new Type[] { })), parameter));

            parameter = Expression.Parameter(typeof(IAdjustmentStatistics), "value");
            equalsBuilder = equalsBuilder.Include(Expression.Lambda<Func<IAdjustmentStatistics, long>>(Expression.Property(parameter, typeof(IAdjustmentStatistics).GetMethod("get_NumberOfUnknownStations", new Type[] { })), parameter));

            parameter = Expression.Parameter(typeof(IAdjustmentStatistics), "value");
            equalsBuilder = equalsBuilder.Include(Expression.Lambda<Func<IAdjustmentStatistics, long>>(Expression.Property(parameter, typeof(IAdjustmentStatistics).GetMethod("get_NumberOfStationsTotal", new Type[] { })), parameter));

            parameter = Expression.Parameter(typeof(IAdjustmentStatistics), "value");
            equalsBuilder = equalsBuilder.Include(Expression.Lambda<Func<IAdjustmentStatistics, long>>(Expression.Property(parameter, typeof(IAdjustmentStatistics).GetMethod("get_NumberOfDirectionObservations", new Type[] { })), parameter));

            parameter = Expression.Parameter(typeof(IAdjustmentStatistics), "value");
            equalsBuilder = equalsBuilder.Include(Expression.Lambda<Func<IAdjustmentStatistics, long>>(Expression.Property(parameter, typeof(IAdjustmentStatistics).GetMethod("get_NumberOfDistanceObservations", new Type[] { })), parameter));

            parameter = Expression.Parameter(typeof(IAdjustmentStatistics), "value");
            equalsBuilder = equalsBuilder.Include(Expression.Lambda<Func<IAdjustmentStatistics, long>>(Expression.Property(parameter, typeof(IAdjustmentStatistics).GetMethod("get_NumberOfLevelledHeightDifferenceObservations", new Type[] { })), parameter));

            parameter = Expression.Parameter(typeof(IAdjustmentStatistics), "value");
            equalsBuilder = equalsBuilder.Include(Expression.Lambda<Func<IAdjustmentStatistics, long>>(Expression.Property(parameter, typeof(IAdjustmentStatistics).GetMethod("get_NumberOfTrigonometricHeightDifferenceObservations", new Type[] { })), parameter));

            parameter = Expression.Parameter(typeof(IAdjustmentStatistics), "value");
            equalsBuilder = equalsBuilder.Include(Expression.Lambda<Func<IAdjustmentStatistics, long>>(Expression.Property(parameter, typeof(IAdjustmentStatistics).GetMethod("get_NumberOfZenithAngleObservations", new Type[] { })), parameter));

            parameter = Expression.Parameter(typeof(IAdjustmentStatistics), "value");
            equalsBuilder = equalsBuilder.Include(Expression.Lambda<Func<IAdjustmentStatistics, long>>(Expression.Property(parameter, typeof(IAdjustmentStatistics).GetMethod("get_NumberOfGNSSCoordinateDifferencesObservations", new Type[] { })), parameter));

            parameter = Expression.Parameter(typeof(IAdjustmentStatistics), "value");
            equalsBuilder = equalsBuilder.Include(Expression.Lambda<Func<IAdjustmentStatistics, long>>(Expression.Property(parameter, typeof(IAdjustmentStatistics).GetMethod("get_NumberOfCoordinateObservations", new Type[] { })), parameter));

            parameter = Expression.Parameter(typeof(IAdjustmentStatistics), "value");
            equalsBuilder = equalsBuilder.Include(Expression.Lambda<Func<IAdjustmentStatistics, long>>(Expression.Property(parameter, typeof(IAdjustmentStatistics).GetMethod("get_NumberOfObservationsTotal", new Type[] { })), parameter));

            parameter = Expression.Parameter(typeof(IAdjustmentStatistics), "value");
            equalsBuilder = equalsBuilder.Include(Expression.Lambda<Func<IAdjustmentStatistics, long>>(Expression.Property(parameter, typeof(IAdjustmentStatistics).GetMethod("get_NumberOfUnknownCoordinates", new Type[] { })), parameter));

            parameter = Expression.Parameter(typeof(IAdjustmentStatistics), "value");
            equalsBuilder = equalsBuilder.Include(Expression.Lambda<Func<IAdjustmentStatistics, long>>(Expression.Property(parameter, typeof(IAdjustmentStatistics).GetMethod("get_NumberOfUnknownOrientations", new Type[] { })), parameter));

            parameter = Expression.Parameter(typeof(IAdjustmentStatistics), "value");
            equalsBuilder = equalsBuilder.Include(Expression.Lambda<Func<IAdjustmentStatistics, long>>(Expression.Property(parameter, typeof(IAdjustmentStatistics).GetMethod("get_NumberOfUnknownScaleFactors", new Type[] { })), parameter));

            parameter = Expression.Parameter(typeof(IAdjustmentStatistics), "value");
            equalsBuilder = equalsBuilder.Include(Expression.Lambda<Func<IAdjustmentStatistics, long>>(Expression.Property(parameter, typeof(IAdjustmentStatistics).GetMethod("get_NumberOfUnknownRefractionCoefficients", new Type[] { })), parameter));

            parameter = Expression.Parameter(typeof(IAdjustmentStatistics), "value");
            equalsBuilder = equalsBuilder.Include(Expression.Lambda<Func<IAdjustmentStatistics, long>>(Expression.Property(parameter, typeof(IAdjustmentStatistics).GetMethod("get_NumberOfUnknownGNSSTransformationParameters", new Type[] { })), parameter));

            parameter = Expression.Parameter(typeof(IAdjustmentStatistics), "value");
            equalsBuilder = equalsBuilder.Include(Expression.Lambda<Func<IAdjustmentStatistics, long>>(Expression.Property(parameter, typeof(IAdjustmentStatistics).GetMethod("get_NumberOfUnknownAdditionalTransformationParameters", new Type[] { })), parameter));

            parameter = Expression.Parameter(typeof(IAdjustmentStatistics), "value");
            equalsBuilder = equalsBuilder.Include(Expression.Lambda<Func<IAdjustmentStatistics, long>>(Expression.Property(parameter, typeof(IAdjustmentStatistics).GetMethod("get_NumberOfUnknownsTotal", new Type[] { })), parameter));

            parameter = Expression.Parameter(typeof(IAdjustmentStatistics), "value");
            equalsBuilder = equalsBuilder.Include(Expression.Lambda<Func<IAdjustmentStatistics, long>>(Expression.Property(parameter, typeof(IAdjustmentStatistics).GetMethod("get_NumberOfInnerConstraints", new Type[] { })), parameter));

            parameter = Expression.Parameter(typeof(IAdjustmentStatistics), "value");
            equalsBuilder = equalsBuilder.Include(Expression.Lambda<Func<IAdjustmentStatistics, long>>(Expression.Property(parameter, typeof(IAdjustmentStatistics).GetMethod("get_DegreeOfFreedom", new Type[] { })), parameter));

            parameter = Expression.Parameter(typeof(IAdjustmentStatistics), "value");
            equalsBuilder = equalsBuilder.Include(Expression.Lambda<Func<IAdjustmentStatistics, double>>(Expression.Property(parameter, typeof(IAdjustmentStatistics).GetMethod("get_FTestValue", new Type[] { })), parameter));

            parameter = Expression.Parameter(typeof(IAdjustmentStatistics), "value");
            equalsBuilder = equalsBuilder.Include(Expression.Lambda<Func<IAdjustmentStatistics, double>>(Expression.Property(parameter, typeof(IAdjustmentStatistics).GetMethod("get_WTestLimit", new Type[] { })), parameter));

            parameter = Expression.Parameter(typeof(IAdjustmentStatistics), "value");
            equalsBuilder = equalsBuilder.Include(Expression.Lambda<Func<IAdjustmentStatistics, double>>(Expression.Property(parameter, typeof(IAdjustmentStatistics).GetMethod("get_TTest2DLimit", new Type[] { })), parameter));

            parameter = Expression.Parameter(typeof(IAdjustmentStatistics), "value");
            equalsBuilder = equalsBuilder.Include(Expression.Lambda<Func<IAdjustmentStatistics, double>>(Expression.Property(parameter, typeof(IAdjustmentStatistics).GetMethod("get_TTest3DLimit", new Type[] { })), parameter));

            parameter = Expression.Parameter(typeof(IAdjustmentStatistics), "value");
            equalsBuilder = equalsBuilder.Include(Expression.Lambda<Func<IAdjustmentStatistics, double>>(Expression.Property(parameter, typeof(IAdjustmentStatistics).GetMethod("get_FTestLimit", new Type[] { })), parameter));

            parameter = Expression.Parameter(typeof(IAdjustmentStatistics), "value");
            equalsBuilder = equalsBuilder.Include(Expression.Lambda<Func<IAdjustmentStatistics, double>>(Expression.Property(parameter, typeof(IAdjustmentStatistics).GetMethod("get_FTestMultiDimensional", new Type[] { })), parameter));

            parameter = Expression.Parameter(typeof(IAdjustmentStatistics), "value");
            equalsBuilder = equalsBuilder.Include(Expression.Lambda<Func<IAdjustmentStatistics, double>>(Expression.Property(parameter, typeof(IAdjustmentStatistics).GetMethod("get_ChiSquareLowerLimit", new Type[] { })), parameter));

            parameter = Expression.Parameter(typeof(IAdjustmentStatistics), "value");
            equalsBuilder = equalsBuilder.Include(Expression.Lambda<Func<IAdjustmentStatistics, double>>(Expression.Property(parameter, typeof(IAdjustmentStatistics).GetMethod("get_ChiSquareUpperLimit", new Type[] { })), parameter));

            parameter = Expression.Parameter(typeof(IAdjustmentStatistics), "value");
            equalsBuilder = equalsBuilder.Include(Expression.Lambda<Func<IAdjustmentStatistics, double>>(Expression.Property(parameter, typeof(IAdjustmentStatistics).GetMethod("get_LevelOfConfidence1DScaleFactor", new Type[] { })), parameter));

            parameter = Expression.Parameter(typeof(IAdjustmentStatistics), "value");
            EqualsBuilder = equalsBuilder.Include(Expression.Lambda<Func<IAdjustmentStatistics, double>>(Expression.Property(parameter, typeof(IAdjustmentStatistics).GetMethod("get_LevelOfConfidence2DScaleFactor", new Type[] { })), parameter)).Compile();
        }

        /// <inheritdoc/>
        public override System.Collections.Generic.IDictionary<string, Model.IPropertyMetadata> Properties
        {
            get
            {
                return properties.Value;
            }
        }

        /// <inheritdoc/>
        public override Type DomType
        {
            get { return typeof(AdjustmentStatistics); }
        }

        /// <inheritdoc />
        public override Type InterfaceType
        {
            get { return typeof(IAdjustmentStatistics); }
        }

        public static bool AreEqual(IAdjustmentStatistics a, IAdjustmentStatistics b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        /// <inheritdoc />
        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as IAdjustmentStatistics, b as IAdjustmentStatistics);
        }

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>
			{{"NumberOfComputedIterations", new Model.PropertyMetadata<IAdjustmentStatistics, long>("NumberOfComputedIterations", 
				null, 
				CheckedConstraints<long>.Empty, 
				EnforcedConstraints<long>.Empty, 
				false) }, 
{"MaxCoordinateCorrectionOfLastIteration", new Model.PropertyMetadata<IAdjustmentStatistics, double>("MaxCoordinateCorrectionOfLastIteration", 
				null, 
				CheckedConstraints<double>.Empty, 
				EnforcedConstraints<double>.Empty, 
				false) }, 
{"NumberOfKnownStations", new Model.PropertyMetadata<IAdjustmentStatistics, long>("NumberOfKnownStations", 
				null, 
				CheckedConstraints<long>.Empty, 
				EnforcedConstraints<long>.Empty, 
				false) }, 
{"NumberOfUnknownStations", new Model.PropertyMetadata<IAdjustmentStatistics, long>("NumberOfUnknownStations", 
				null, 
				CheckedConstraints<long>.Empty, 
				EnforcedConstraints<long>.Empty, 
				false) }, 
{"NumberOfStationsTotal", new Model.PropertyMetadata<IAdjustmentStatistics, long>("NumberOfStationsTotal", 
				null, 
				CheckedConstraints<long>.Empty, 
				EnforcedConstraints<long>.Empty, 
				false) }, 
{"NumberOfDirectionObservations", new Model.PropertyMetadata<IAdjustmentStatistics, long>("NumberOfDirectionObservations", 
				null, 
				CheckedConstraints<long>.Empty, 
				EnforcedConstraints<long>.Empty, 
				false) }, 
{"NumberOfDistanceObservations", new Model.PropertyMetadata<IAdjustmentStatistics, long>("NumberOfDistanceObservations", 
				null, 
				CheckedConstraints<long>.Empty, 
				EnforcedConstraints<long>.Empty, 
				false) }, 
{"NumberOfLevelledHeightDifferenceObservations", new Model.PropertyMetadata<IAdjustmentStatistics, long>("NumberOfLevelledHeightDifferenceObservations", 
				null, 
				CheckedConstraints<long>.Empty, 
				EnforcedConstraints<long>.Empty, 
				false) }, 
{"NumberOfTrigonometricHeightDifferenceObservations", new Model.PropertyMetadata<IAdjustmentStatistics, long>("NumberOfTrigonometricHeightDifferenceObservations", 
				null, 
				CheckedConstraints<long>.Empty, 
				EnforcedConstraints<long>.Empty, 
				false) }, 
{"NumberOfZenithAngleObservations", new Model.PropertyMetadata<IAdjustmentStatistics, long>("NumberOfZenithAngleObservations", 
				null, 
				CheckedConstraints<long>.Empty, 
				EnforcedConstraints<long>.Empty, 
				false) }, 
{"NumberOfGNSSCoordinateDifferencesObservations", new Model.PropertyMetadata<IAdjustmentStatistics, long>("NumberOfGNSSCoordinateDifferencesObservations", 
				null, 
				CheckedConstraints<long>.Empty, 
				EnforcedConstraints<long>.Empty, 
				false) }, 
{"NumberOfCoordinateObservations", new Model.PropertyMetadata<IAdjustmentStatistics, long>("NumberOfCoordinateObservations", 
				null, 
				CheckedConstraints<long>.Empty, 
				EnforcedConstraints<long>.Empty, 
				false) }, 
{"NumberOfObservationsTotal", new Model.PropertyMetadata<IAdjustmentStatistics, long>("NumberOfObservationsTotal", 
				null, 
				CheckedConstraints<long>.Empty, 
				EnforcedConstraints<long>.Empty, 
				false) }, 
{"NumberOfUnknownCoordinates", new Model.PropertyMetadata<IAdjustmentStatistics, long>("NumberOfUnknownCoordinates", 
				null, 
				CheckedConstraints<long>.Empty, 
				EnforcedConstraints<long>.Empty, 
				false) }, 
{"NumberOfUnknownOrientations", new Model.PropertyMetadata<IAdjustmentStatistics, long>("NumberOfUnknownOrientations", 
				null, 
				CheckedConstraints<long>.Empty, 
				EnforcedConstraints<long>.Empty, 
				false) }, 
{"NumberOfUnknownScaleFactors", new Model.PropertyMetadata<IAdjustmentStatistics, long>("NumberOfUnknownScaleFactors", 
				null, 
				CheckedConstraints<long>.Empty, 
				EnforcedConstraints<long>.Empty, 
				false) }, 
{"NumberOfUnknownRefractionCoefficients", new Model.PropertyMetadata<IAdjustmentStatistics, long>("NumberOfUnknownRefractionCoefficients", 
				null, 
				CheckedConstraints<long>.Empty, 
				EnforcedConstraints<long>.Empty, 
				false) }, 
{"NumberOfUnknownGNSSTransformationParameters", new Model.PropertyMetadata<IAdjustmentStatistics, long>("NumberOfUnknownGNSSTransformationParameters", 
				null, 
				CheckedConstraints<long>.Empty, 
				EnforcedConstraints<long>.Empty, 
				false) }, 
{"NumberOfUnknownAdditionalTransformationParameters", new Model.PropertyMetadata<IAdjustmentStatistics, long>("NumberOfUnknownAdditionalTransformationParameters", 
				null, 
				CheckedConstraints<long>.Empty, 
				EnforcedConstraints<long>.Empty, 
				false) }, 
{"NumberOfUnknownsTotal", new Model.PropertyMetadata<IAdjustmentStatistics, long>("NumberOfUnknownsTotal", 
				null, 
				CheckedConstraints<long>.Empty, 
				EnforcedConstraints<long>.Empty, 
				false) }, 
{"NumberOfInnerConstraints", new Model.PropertyMetadata<IAdjustmentStatistics, long>("NumberOfInnerConstraints", 
				null, 
				CheckedConstraints<long>.Empty, 
				EnforcedConstraints<long>.Empty, 
				false) }, 
{"DegreeOfFreedom", new Model.PropertyMetadata<IAdjustmentStatistics, long>("DegreeOfFreedom", 
				null, 
				CheckedConstraints<long>.Empty, 
				EnforcedConstraints<long>.Empty, 
				false) }, 
{"FTestValue", new Model.PropertyMetadata<IAdjustmentStatistics, double>("FTestValue", 
				null, 
				CheckedConstraints<double>.Empty, 
				EnforcedConstraints<double>.Empty, 
				false) }, 
{"WTestLimit", new Model.PropertyMetadata<IAdjustmentStatistics, double>("WTestLimit", 
				null, 
				CheckedConstraints<double>.Empty, 
				EnforcedConstraints<double>.Empty, 
				false) }, 
{"TTest2DLimit", new Model.PropertyMetadata<IAdjustmentStatistics, double>("TTest2DLimit", 
				null, 
				CheckedConstraints<double>.Empty, 
				EnforcedConstraints<double>.Empty, 
				false) }, 
{"TTest3DLimit", new Model.PropertyMetadata<IAdjustmentStatistics, double>("TTest3DLimit", 
				null, 
				CheckedConstraints<double>.Empty, 
				EnforcedConstraints<double>.Empty, 
				false) }, 
{"FTestLimit", new Model.PropertyMetadata<IAdjustmentStatistics, double>("FTestLimit", 
				null, 
				CheckedConstraints<double>.Empty, 
				EnforcedConstraints<double>.Empty, 
				false) }, 
{"FTestMultiDimensional", new Model.PropertyMetadata<IAdjustmentStatistics, double>("FTestMultiDimensional", 
				null, 
				CheckedConstraints<double>.Empty, 
				EnforcedConstraints<double>.Empty, 
				false) }, 
{"ChiSquareLowerLimit", new Model.PropertyMetadata<IAdjustmentStatistics, double>("ChiSquareLowerLimit", 
				null, 
				CheckedConstraints<double>.Empty, 
				EnforcedConstraints<double>.Empty, 
				false) }, 
{"ChiSquareUpperLimit", new Model.PropertyMetadata<IAdjustmentStatistics, double>("ChiSquareUpperLimit", 
				null, 
				CheckedConstraints<double>.Empty, 
				EnforcedConstraints<double>.Empty, 
				false) }, 
{"LevelOfConfidence1DScaleFactor", new Model.PropertyMetadata<IAdjustmentStatistics, double>("LevelOfConfidence1DScaleFactor", 
				null, 
				CheckedConstraints<double>.Empty, 
				EnforcedConstraints<double>.Empty, 
				false) }, 
{"LevelOfConfidence2DScaleFactor", new Model.PropertyMetadata<IAdjustmentStatistics, double>("LevelOfConfidence2DScaleFactor", 
				null, 
				CheckedConstraints<double>.Empty, 
				EnforcedConstraints<double>.Empty, 
				false) }};
        }
    }
}
