using System;
using System.CodeDom.Compiler;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.Serialization;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Adjustment
{
    /// <content>
    /// This is the <c>StandardDeviation</c> domain class implementation.
    /// </content>
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(StandardDeviationMetadata))]
    public sealed class StandardDeviation : DomainObject, IStandardDeviation, IMetadataProvider, IEquatable<IStandardDeviation>, IEquatable<StandardDeviation>
    {
        #region -- CREATE SINGLETON METHODS AND INDEXERS -- 

        /// <summary>
        /// The default constructor initializes all properties with their default values.
        /// </summary>
        public StandardDeviation()
        {
            absoluteStandardDeviationDirection = 2.42406840554768e-05d;
            absoluteStandardDeviationDistance = 0.01d;
            absoluteStandardDeviationZenithAngle = 4.84813681109536e-05d;
            absoluteStandardDeviationGNSSBaseline = 0.005d;
            relativeStandardDeviationGNSSBaseline = 1.0d;

        }

        /// <summary>
        /// This constructor is preparing the copy constructor that creates a mutable type
        /// for the given <paramref name="other"/> instance.
        /// </summary>
        /// <param name="other">The <see cref="StandardDeviation"/> that is cloned (must not be <c>null</c>).</param>
        public StandardDeviation(StandardDeviation other)
        {
            absoluteStandardDeviationDirection = 2.42406840554768e-05d;
            absoluteStandardDeviationDistance = 0.01d;
            absoluteStandardDeviationZenithAngle = 4.84813681109536e-05d;
            absoluteStandardDeviationGNSSBaseline = 0.005d;
            relativeStandardDeviationGNSSBaseline = 1.0d;
            CloneFrom(other);
        }

        #endregion

        #region -- AbsoluteStandardDeviationDirection --

        /// <summary>
        /// The absolute standard deviation of a direction in radians.
        /// </summary>
        [DataMember(Name = "asddir")]
        private double absoluteStandardDeviationDirection;

        /// <summary>
        /// Gets the absolute value of the standard deviation of a direction in radians.
        /// </summary>
        public double AbsoluteStandardDeviationDirection
        {
            get => absoluteStandardDeviationDirection;
            set
            {
                ThrowIfReadOnly();
                PositiveConstraint<double>.ThrowIfNotSatisfied(value);
                IsGreaterEqualConstraint<double>.ThrowIfNotSatisfied(value, 0.0d);
                IsLessEqualConstraint<double>.ThrowIfNotSatisfied(value, 0.017453292519943295d);
                absoluteStandardDeviationDirection = value;
            }
        }

        #endregion

        #region -- AbsoluteStandardDeviationDistance --

        /// <summary>
        /// The absolute standard deviation of a distance in meter.
        /// </summary>
        [DataMember(Name = "asdd")]
        private double absoluteStandardDeviationDistance;

        /// <summary>
        /// Gets the absolute value of the standard deviation of a distance in meter.
        /// </summary>
        public double AbsoluteStandardDeviationDistance
        {
            get => absoluteStandardDeviationDistance;
            set
            {
                ThrowIfReadOnly();
                PositiveConstraint<double>.ThrowIfNotSatisfied(value);
                IsGreaterEqualConstraint<double>.ThrowIfNotSatisfied(value, 0.0d);
                IsLessEqualConstraint<double>.ThrowIfNotSatisfied(value, 1.0d);
                absoluteStandardDeviationDistance = value;
            }
        }

        #endregion

        #region -- RelativeStandardDeviationDistance --

        /// <summary>
        /// The relative standard deviation of a distance in percent.
        /// </summary>
        [DataMember(Name = "rsdd")]
        private double relativeStandardDeviationDistance;

        /// <summary>
        /// Gets the relative value of the standard deviation of a distance in percent.
        /// </summary>
        public double RelativeStandardDeviationDistance
        {
            get => relativeStandardDeviationDistance;
            set
            {
                ThrowIfReadOnly();
                PositiveConstraint<double>.ThrowIfNotSatisfied(value);
                IsGreaterEqualConstraint<double>.ThrowIfNotSatisfied(value, 0.0d);
                IsLessEqualConstraint<double>.ThrowIfNotSatisfied(value, 100.0d);
                relativeStandardDeviationDistance = value;
            }
        }

        #endregion

        #region -- AbsoluteStandardDeviationZenithAngle --

        /// <summary>
        /// The absolute standard deviation of a zenith angle in radians.
        /// </summary>
        [DataMember(Name = "asdz")]
        private double absoluteStandardDeviationZenithAngle;

        /// <summary>
        /// Gets the absolute value of the standard deviation of a zenith angle in radians.
        /// </summary>
        public double AbsoluteStandardDeviationZenithAngle
        {
            get => absoluteStandardDeviationZenithAngle;
            set
            {
                ThrowIfReadOnly();
                PositiveConstraint<double>.ThrowIfNotSatisfied(value);
                IsGreaterEqualConstraint<double>.ThrowIfNotSatisfied(value, 0.0d);
                IsLessEqualConstraint<double>.ThrowIfNotSatisfied(value, 0.017453292519943295d);
                absoluteStandardDeviationZenithAngle = value;
            }
        }

        #endregion

        #region -- TPSStandardDeviationUsage --

        /// <summary>
        /// The standard deviation usage of TPS measurements.
        /// </summary>
        [DataMember(Name = "tpssdu")]
        private StandardDeviationUsage tPSStandardDeviationUsage;

        /// <summary>
        /// Gets how the standard deviation of TPS measurements is used.
        /// </summary>
        public StandardDeviationUsage TPSStandardDeviationUsage
        {
            get => tPSStandardDeviationUsage;
            set
            {
                ThrowIfReadOnly();
                tPSStandardDeviationUsage = value;
            }
        }

        #endregion

        #region -- AbsoluteStandardDeviationGNSSBaseline --

        /// <summary>
        /// The absolute standard deviation of a GNSS baseline in meter.
        /// </summary>
        [DataMember(Name = "asgnssbl")]
        private double absoluteStandardDeviationGNSSBaseline;

        /// <summary>
        /// Gets the absolute value of the standard deviation of a GNSS baseline in meter.
        /// </summary>
        public double AbsoluteStandardDeviationGNSSBaseline
        {
            get => absoluteStandardDeviationGNSSBaseline;
            set
            {
                ThrowIfReadOnly();
                PositiveConstraint<double>.ThrowIfNotSatisfied(value);
                IsGreaterEqualConstraint<double>.ThrowIfNotSatisfied(value, 0.0d);
                IsLessEqualConstraint<double>.ThrowIfNotSatisfied(value, 1.0d);
                absoluteStandardDeviationGNSSBaseline = value;
            }
        }
        #endregion

        #region -- RelativeStandardDeviationGNSSBaseline --

        /// <summary>
        /// The relative standard deviation of a GNSS baseline in percent.
        /// </summary>
        [DataMember(Name = "rsgnssbl")]
        private double relativeStandardDeviationGNSSBaseline;

        /// <summary>
        /// Gets the relative value of the standard deviation of a GNSS baseline in percent.
        /// </summary>
        public double RelativeStandardDeviationGNSSBaseline
        {
            get => relativeStandardDeviationGNSSBaseline;
            set
            {
                ThrowIfReadOnly();
                PositiveConstraint<double>.ThrowIfNotSatisfied(value);
                IsGreaterEqualConstraint<double>.ThrowIfNotSatisfied(value, 0.0d);
                IsLessEqualConstraint<double>.ThrowIfNotSatisfied(value, 100.0d);
                relativeStandardDeviationGNSSBaseline = value;
            }
        }
        #endregion

        #region -- GNSSStandardDeviationUsage --

        /// <summary>
        /// The standard deviation usage of GNSS Baselines.
        /// </summary>
        [DataMember(Name = "gnsssdu")]
        private StandardDeviationUsage gNSSStandardDeviationUsage;

        /// <summary>
        /// Gets how the standard deviation of GNSS Baselines is used.
        /// </summary>
        public StandardDeviationUsage GNSSStandardDeviationUsage
        {
            get => gNSSStandardDeviationUsage;
            set
            {
                ThrowIfReadOnly();
                gNSSStandardDeviationUsage = value;
            }
        }

        #endregion

        #region -- AbsoluteStandardDeviationLevelledHeightDifference --

        /// <summary>
        /// The absolute standard deviation of a levelled height difference in mm/kilometre double run.
        /// </summary>
        [DataMember(Name = "asdlhd")]
        private double absoluteStandardDeviationLevelledHeightDifference;

        /// <summary>
        /// Gets the absolute value of the standard deviation of a levelled height difference in mm/kilometre double run.
        /// </summary>
        public double AbsoluteStandardDeviationLevelledHeightDifference
        {
            get => absoluteStandardDeviationLevelledHeightDifference;
            set
            {
                ThrowIfReadOnly();
                PositiveConstraint<double>.ThrowIfNotSatisfied(value);
                IsGreaterEqualConstraint<double>.ThrowIfNotSatisfied(value, 0.0d);
                IsLessEqualConstraint<double>.ThrowIfNotSatisfied(value, 5.0d);
                absoluteStandardDeviationLevelledHeightDifference = value;
            }
        }
        #endregion

        #region -- RelativeStandardDeviationLevelledHeightDifference --

        /// <summary>
        /// The relative standard deviation of a levelled height difference in percent.
        /// </summary>
        [DataMember(Name = "rsdlhd")]
        private double relativeStandardDeviationLevelledHeightDifference;

        /// <summary>
        /// Gets the relative value of the standard deviation of a levelled height difference in percent.
        /// </summary>
        public double RelativeStandardDeviationLevelledHeightDifference
        {
            get => relativeStandardDeviationLevelledHeightDifference;
            set
            {
                ThrowIfReadOnly();
                PositiveConstraint<double>.ThrowIfNotSatisfied(value);
                IsGreaterEqualConstraint<double>.ThrowIfNotSatisfied(value, 0.0d);
                IsLessEqualConstraint<double>.ThrowIfNotSatisfied(value, 10.0d);
                relativeStandardDeviationLevelledHeightDifference = value;
            }
        }
        #endregion

        #region -- LevelStandardDeviationUsage --

        /// <summary>
        /// The standard deviation usage of Levels.
        /// </summary>
        [DataMember(Name = "lsdu")]
        private StandardDeviationUsage levelStandardDeviationUsage;

        /// <summary>
        /// Gets how the standard deviation of Levels is used.
        /// </summary>
        public StandardDeviationUsage LevelStandardDeviationUsage
        {
            get => levelStandardDeviationUsage;
            set
            {
                ThrowIfReadOnly();
                levelStandardDeviationUsage = value;
            }
        }

        #endregion

        #region EqualsBuilder 
        private static EqualsBuilder<StandardDeviation> EqualsBuilder;
        #endregion EqualsBuilder 

        #region HashCodeBuilder 
        private static HashCodeBuilder<StandardDeviation> HashCodeBuilder;
        #endregion HashCodeBuilder         

        static StandardDeviation()
        {
            EqualsBuilder<StandardDeviation> equalsBuilder = new EqualsBuilder<StandardDeviation>();
            ParameterExpression instanceExpression = Expression.Parameter(typeof(StandardDeviation), "instance");
            equalsBuilder = equalsBuilder.Include(Expression.Lambda<Func<StandardDeviation, double>>(Expression.Property(instanceExpression, typeof(StandardDeviation).GetMethod("get_" + nameof(AbsoluteStandardDeviationDirection))), instanceExpression));
            instanceExpression = Expression.Parameter(typeof(StandardDeviation), "instance");
            equalsBuilder = equalsBuilder.Include(Expression.Lambda<Func<StandardDeviation, double>>(Expression.Property(instanceExpression, typeof(StandardDeviation).GetMethod("get_" + nameof(AbsoluteStandardDeviationDistance))), instanceExpression));
            instanceExpression = Expression.Parameter(typeof(StandardDeviation), "instance");
            equalsBuilder = equalsBuilder.Include(Expression.Lambda<Func<StandardDeviation, double>>(Expression.Property(instanceExpression, typeof(StandardDeviation).GetMethod("get_" + nameof(RelativeStandardDeviationDistance))), instanceExpression));
            instanceExpression = Expression.Parameter(typeof(StandardDeviation), "instance");
            equalsBuilder = equalsBuilder.Include(Expression.Lambda<Func<StandardDeviation, double>>(Expression.Property(instanceExpression, typeof(StandardDeviation).GetMethod("get_" + nameof(AbsoluteStandardDeviationZenithAngle))), instanceExpression));
            instanceExpression = Expression.Parameter(typeof(StandardDeviation), "instance");
            equalsBuilder = equalsBuilder.Include(Expression.Lambda<Func<StandardDeviation, StandardDeviationUsage>>(Expression.Property(instanceExpression, typeof(StandardDeviation).GetMethod("get_" + nameof(TPSStandardDeviationUsage))), instanceExpression));
            instanceExpression = Expression.Parameter(typeof(StandardDeviation), "instance");
            equalsBuilder = equalsBuilder.Include(Expression.Lambda<Func<StandardDeviation, double>>(Expression.Property(instanceExpression, typeof(StandardDeviation).GetMethod("get_" + nameof(AbsoluteStandardDeviationGNSSBaseline))), instanceExpression));
            instanceExpression = Expression.Parameter(typeof(StandardDeviation), "instance");
            equalsBuilder = equalsBuilder.Include(Expression.Lambda<Func<StandardDeviation, double>>(Expression.Property(instanceExpression, typeof(StandardDeviation).GetMethod("get_" + nameof(RelativeStandardDeviationGNSSBaseline))), instanceExpression));
            instanceExpression = Expression.Parameter(typeof(StandardDeviation), "instance");
            equalsBuilder = equalsBuilder.Include(Expression.Lambda<Func<StandardDeviation, StandardDeviationUsage>>(Expression.Property(instanceExpression, typeof(StandardDeviation).GetMethod("get_" + nameof(GNSSStandardDeviationUsage))), instanceExpression));
            instanceExpression = Expression.Parameter(typeof(StandardDeviation), "instance");
            equalsBuilder = equalsBuilder.Include(Expression.Lambda<Func<StandardDeviation, double>>(Expression.Property(instanceExpression, typeof(StandardDeviation).GetMethod("get_" + nameof(AbsoluteStandardDeviationLevelledHeightDifference))), instanceExpression));
            instanceExpression = Expression.Parameter(typeof(StandardDeviation), "instance");
            equalsBuilder = equalsBuilder.Include(Expression.Lambda<Func<StandardDeviation, double>>(Expression.Property(instanceExpression, typeof(StandardDeviation).GetMethod("get_" + nameof(RelativeStandardDeviationLevelledHeightDifference))), instanceExpression));
            instanceExpression = Expression.Parameter(typeof(StandardDeviation), "instance");
            EqualsBuilder = equalsBuilder.Include(Expression.Lambda<Func<StandardDeviation, StandardDeviationUsage>>(Expression.Property(instanceExpression, typeof(StandardDeviation).GetMethod("get_" + nameof(LevelStandardDeviationUsage))), instanceExpression)).Compile();

            HashCodeBuilder<StandardDeviation> hashCodeBuilder = new HashCodeBuilder<StandardDeviation>();
            instanceExpression = Expression.Parameter(typeof(StandardDeviation), "instance");
            hashCodeBuilder = hashCodeBuilder.Include(Expression.Lambda<Func<StandardDeviation, double>>(Expression.Property(instanceExpression, typeof(StandardDeviation).GetMethod("get_" + nameof(AbsoluteStandardDeviationDirection))), instanceExpression));
            instanceExpression = Expression.Parameter(typeof(StandardDeviation), "instance");
            hashCodeBuilder = hashCodeBuilder.Include(Expression.Lambda<Func<StandardDeviation, double>>(Expression.Property(instanceExpression, typeof(StandardDeviation).GetMethod("get_" + nameof(AbsoluteStandardDeviationDistance))), instanceExpression));
            instanceExpression = Expression.Parameter(typeof(StandardDeviation), "instance");
            hashCodeBuilder = hashCodeBuilder.Include(Expression.Lambda<Func<StandardDeviation, double>>(Expression.Property(instanceExpression, typeof(StandardDeviation).GetMethod("get_" + nameof(RelativeStandardDeviationDistance))), instanceExpression));
            instanceExpression = Expression.Parameter(typeof(StandardDeviation), "instance");
            hashCodeBuilder = hashCodeBuilder.Include(Expression.Lambda<Func<StandardDeviation, double>>(Expression.Property(instanceExpression, typeof(StandardDeviation).GetMethod("get_" + nameof(AbsoluteStandardDeviationZenithAngle))), instanceExpression));
            instanceExpression = Expression.Parameter(typeof(StandardDeviation), "instance");
            hashCodeBuilder = hashCodeBuilder.Include(Expression.Lambda<Func<StandardDeviation, StandardDeviationUsage>>(Expression.Property(instanceExpression, typeof(StandardDeviation).GetMethod("get_" + nameof(TPSStandardDeviationUsage))), instanceExpression));
            instanceExpression = Expression.Parameter(typeof(StandardDeviation), "instance");
            hashCodeBuilder = hashCodeBuilder.Include(Expression.Lambda<Func<StandardDeviation, double>>(Expression.Property(instanceExpression, typeof(StandardDeviation).GetMethod("get_" + nameof(AbsoluteStandardDeviationGNSSBaseline))), instanceExpression));
            instanceExpression = Expression.Parameter(typeof(StandardDeviation), "instance");
            hashCodeBuilder = hashCodeBuilder.Include(Expression.Lambda<Func<StandardDeviation, double>>(Expression.Property(instanceExpression, typeof(StandardDeviation).GetMethod("get_" + nameof(RelativeStandardDeviationGNSSBaseline))), instanceExpression));
            instanceExpression = Expression.Parameter(typeof(StandardDeviation), "instance");
            hashCodeBuilder = hashCodeBuilder.Include(Expression.Lambda<Func<StandardDeviation, StandardDeviationUsage>>(Expression.Property(instanceExpression, typeof(StandardDeviation).GetMethod("get_" + nameof(GNSSStandardDeviationUsage))), instanceExpression));
            instanceExpression = Expression.Parameter(typeof(StandardDeviation), "instance");
            hashCodeBuilder = hashCodeBuilder.Include(Expression.Lambda<Func<StandardDeviation, double>>(Expression.Property(instanceExpression, typeof(StandardDeviation).GetMethod("get_" + nameof(AbsoluteStandardDeviationLevelledHeightDifference))), instanceExpression));
            instanceExpression = Expression.Parameter(typeof(StandardDeviation), "instance");
            hashCodeBuilder = hashCodeBuilder.Include(Expression.Lambda<Func<StandardDeviation, double>>(Expression.Property(instanceExpression, typeof(StandardDeviation).GetMethod("get_" + nameof(RelativeStandardDeviationLevelledHeightDifference))), instanceExpression));
            instanceExpression = Expression.Parameter(typeof(StandardDeviation), "instance");
            HashCodeBuilder = hashCodeBuilder.Include(Expression.Lambda<Func<StandardDeviation, StandardDeviationUsage>>(Expression.Property(instanceExpression, typeof(StandardDeviation).GetMethod("get_" + nameof(LevelStandardDeviationUsage))), instanceExpression)).Compile();
        }

        #region -- SINGLETON METHODS -- 

        /// <see cref="IEquatable{T}"/>
        public bool Equals(StandardDeviation other)
        {
            if (ReferenceEquals(null, other))
                return false;
            if (other.GetType() != GetType())
                return false;
            return EqualsBuilder.AreEqual(this, other);
        }

        /// <see cref="object.Equals(object)"/>
        public override bool Equals(object obj)
        {
            return Equals(obj as StandardDeviation);
        }

        /// <see cref="IEquatable{T}"/>
        public bool Equals(IStandardDeviation other)
        {
            return StandardDeviationMetadata.AreEqual(this, other);
        }

        /// <see cref="Object.GetHashCode()"/>
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, GetType().GetHashCode());
        }

        /// <see cref="IDomainObject{T}.AsReadOnly()"/>
        public StandardDeviation AsReadOnly()
        {
            if (IsConstant == false)
                MakeReadOnly();
            return this;
        }

        /// <see cref="IDomainObject{T}.CreateWritableClone()"/>
        public StandardDeviation CreateWritableClone()
        {
            return new StandardDeviation(this);
        }

        /// <see cref="DomainObject.MakeConstant()"/>
        public StandardDeviation AsConstant()
        {
            if (IsConstant != false) return this;
            MakeConstant();
            return this;
        }       
        #endregion
    }
}
