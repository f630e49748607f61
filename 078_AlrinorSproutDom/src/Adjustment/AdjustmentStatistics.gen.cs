using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Model;

/*
 *******************************************************************************
 * WARNING: DO NOT MODIFY THE CONTENTS OF THIS FILE. IT IS GENERATED AUTOMATICALLY BY THE SPROUT TOOLS.
 * ANY CHANGES WILL BE LOST WHEN THE FILE GETS REGENERATED.
 *******************************************************************************
 */
namespace Alrinor.Sprout.Dom.Adjustment
{
    /// <summary>
    /// Empty default implementation of AdjustmentStatistics
    /// </summary>
    [MetadataType(typeof(AdjustmentStatisticsMetadata))]
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class AdjustmentStatistics : DomainObject, IAdjustmentStatistics, IMetadataProvider, IEquatable<IAdjustmentStatistics>, IEquatable<AdjustmentStatistics>
    {
        private static EqualsBuilder<AdjustmentStatistics> EqualsBuilder;
        private static HashCodeBuilder<AdjustmentStatistics> HashCodeBuilder;
        
        // explicit constructors to avoid syntax errors: no explicit constructors found
        #region Model Constructors
        /// <summary>
        /// Default Constructor
        /// </summary>
        public AdjustmentStatistics() : base()
        {
            maxCoordinateCorrectionOfLastIteration = Double.NaN; // nullable:True
            degreeOfFreedom = -1L; // nullable:False
            fTestValue = Double.NaN; // nullable:True
            wTestLimit = Double.NaN; // nullable:True
            tTest2DLimit = Double.NaN; // nullable:True
            tTest3DLimit = Double.NaN; // nullable:True
            fTestLimit = Double.NaN; // nullable:True
            fTestMultiDimensional = Double.NaN; // nullable:True
            chiSquareLowerLimit = Double.NaN; // nullable:True
            chiSquareUpperLimit = Double.NaN; // nullable:True
            levelOfConfidence1DScaleFactor = 1.0d; // nullable:False
            levelOfConfidence2DScaleFactor = 1.0d; // nullable:False
        }
        
        /// <summary>
        /// Clone constructor
        /// </summary>
        public AdjustmentStatistics(AdjustmentStatistics other) : this ()
        {
            this.CloneFrom(other);
        }
        #endregion
        
        #region Property implementations

                /// <summary>
        /// Gets the property NumberOfComputedIterations.
        /// </summary>
        /// <value>The NumberOfComputedIterations.</value>
        [DataMember(Name = "nci")]
        private long numberOfComputedIterations;
        public long NumberOfComputedIterations
        {
            get
            {                
                return this.numberOfComputedIterations;
            }
            set
            {
                this.ThrowIfReadOnly();
                 
                this.numberOfComputedIterations = value;
                 
            }
        }
        /// <summary>
        /// Gets the property MaxCoordinateCorrectionOfLastIteration.
        /// </summary>
        /// <remarks>
        ///  Maximum coordinate corrections in meter.
        /// </remarks>
        /// <value>Maximum coordinate corrections in meter.</value>
        [DataMember(Name = "mccli")]
        private double maxCoordinateCorrectionOfLastIteration;
        public double MaxCoordinateCorrectionOfLastIteration
        {
            get
            {                
                return this.maxCoordinateCorrectionOfLastIteration;
            }
            set
            {
                this.ThrowIfReadOnly();
                 
                this.maxCoordinateCorrectionOfLastIteration = value;
                 
            }
        }
        /// <summary>
        /// Gets the property NumberOfKnownStations.
        /// </summary>
        /// <remarks>
        ///  The number of known stations.
        /// </remarks>
        /// <value>The number of known stations.</value>
        [DataMember(Name = "nks")]
        private long numberOfKnownStations;
        public long NumberOfKnownStations
        {
            get
            {                
                return this.numberOfKnownStations;
            }
            set
            {
                this.ThrowIfReadOnly();
                 
                this.numberOfKnownStations = value;
                 
            }
        }
        /// <summary>
        /// Gets the property NumberOfUnknownStations.
        /// </summary>
        /// <remarks>
        ///  The number of unknown stations.
        /// </remarks>
        /// <value>The number of unknown stations.</value>
        [DataMember(Name = "nus")]
        private long numberOfUnknownStations;
        public long NumberOfUnknownStations
        {
            get
            {                
                return this.numberOfUnknownStations;
            }
            set
            {
                this.ThrowIfReadOnly();
                 
                this.numberOfUnknownStations = value;
                 
            }
        }
        /// <summary>
        /// Gets the property NumberOfStationsTotal.
        /// </summary>
        /// <value>The NumberOfStationsTotal.</value>
        [DataMember(Name = "nst")]
        private long numberOfStationsTotal;
        public long NumberOfStationsTotal
        {
            get
            {                
                return this.numberOfStationsTotal;
            }
            set
            {
                this.ThrowIfReadOnly();
                 
                this.numberOfStationsTotal = value;
                 
            }
        }
        /// <summary>
        /// Gets the property NumberOfDirectionObservations.
        /// </summary>
        /// <remarks>
        ///  The number of direction observations.
        /// </remarks>
        /// <value>The number of direction observations.</value>
        [DataMember(Name = "ndiro")]
        private long numberOfDirectionObservations;
        public long NumberOfDirectionObservations
        {
            get
            {                
                return this.numberOfDirectionObservations;
            }
            set
            {
                this.ThrowIfReadOnly();
                 
                this.numberOfDirectionObservations = value;
                 
            }
        }
        /// <summary>
        /// Gets the property NumberOfDistanceObservations.
        /// </summary>
        /// <remarks>
        ///  The number of distance observations.
        /// </remarks>
        /// <value>The number of distance observations.</value>
        [DataMember(Name = "ndisto")]
        private long numberOfDistanceObservations;
        public long NumberOfDistanceObservations
        {
            get
            {                
                return this.numberOfDistanceObservations;
            }
            set
            {
                this.ThrowIfReadOnly();
                 
                this.numberOfDistanceObservations = value;
                 
            }
        }
        /// <summary>
        /// Gets the property NumberOfLevelledHeightDifferenceObservations.
        /// </summary>
        /// <remarks>
        ///  The number of observed levelled height differences.
        /// </remarks>
        /// <value>The number of observed levelled height differences.</value>
        [DataMember(Name = "nlhdo")]
        private long numberOfLevelledHeightDifferenceObservations;
        public long NumberOfLevelledHeightDifferenceObservations
        {
            get
            {                
                return this.numberOfLevelledHeightDifferenceObservations;
            }
            set
            {
                this.ThrowIfReadOnly();
                 
                this.numberOfLevelledHeightDifferenceObservations = value;
                 
            }
        }
        /// <summary>
        /// Gets the property NumberOfTrigonometricHeightDifferenceObservations.
        /// </summary>
        /// <remarks>
        ///  The number of observed trigonometric height differences.
        /// </remarks>
        /// <value>The number of observed trigonometric height differences.</value>
        [DataMember(Name = "nthdo")]
        private long numberOfTrigonometricHeightDifferenceObservations;
        public long NumberOfTrigonometricHeightDifferenceObservations
        {
            get
            {                
                return this.numberOfTrigonometricHeightDifferenceObservations;
            }
            set
            {
                this.ThrowIfReadOnly();
                 
                this.numberOfTrigonometricHeightDifferenceObservations = value;
                 
            }
        }
        /// <summary>
        /// Gets the property NumberOfZenithAngleObservations.
        /// </summary>
        /// <remarks>
        ///  The number of zenith angle observations.
        /// </remarks>
        /// <value>The number of zenith angle observations.</value>
        [DataMember(Name = "nzao")]
        private long numberOfZenithAngleObservations;
        public long NumberOfZenithAngleObservations
        {
            get
            {                
                return this.numberOfZenithAngleObservations;
            }
            set
            {
                this.ThrowIfReadOnly();
                 
                this.numberOfZenithAngleObservations = value;
                 
            }
        }
        /// <summary>
        /// Gets the property NumberOfGNSSCoordinateDifferencesObservations.
        /// </summary>
        /// <remarks>
        ///  The number of observed GNSS coordinate differences.
        /// </remarks>
        /// <value>The number of observed GNSS coordinate differences.</value>
        [DataMember(Name = "ngnsscdo")]
        private long numberOfGNSSCoordinateDifferencesObservations;
        public long NumberOfGNSSCoordinateDifferencesObservations
        {
            get
            {                
                return this.numberOfGNSSCoordinateDifferencesObservations;
            }
            set
            {
                this.ThrowIfReadOnly();
                 
                this.numberOfGNSSCoordinateDifferencesObservations = value;
                 
            }
        }
        /// <summary>
        /// Gets the property NumberOfCoordinateObservations.
        /// </summary>
        /// <remarks>
        ///  The number of coordinate observations.
        /// </remarks>
        /// <value>The number of coordinate observations.</value>
        [DataMember(Name = "nco")]
        private long numberOfCoordinateObservations;
        public long NumberOfCoordinateObservations
        {
            get
            {                
                return this.numberOfCoordinateObservations;
            }
            set
            {
                this.ThrowIfReadOnly();
                 
                this.numberOfCoordinateObservations = value;
                 
            }
        }
        /// <summary>
        /// Gets the property NumberOfObservationsTotal.
        /// </summary>
        /// <remarks>
        ///  The number of observations total.
        /// </remarks>
        /// <value>The number of observations total.</value>
        [DataMember(Name = "not")]
        private long numberOfObservationsTotal;
        public long NumberOfObservationsTotal
        {
            get
            {                
                return this.numberOfObservationsTotal;
            }
            set
            {
                this.ThrowIfReadOnly();
                 
                this.numberOfObservationsTotal = value;
                 
            }
        }
        /// <summary>
        /// Gets the property NumberOfUnknownCoordinates.
        /// </summary>
        /// <remarks>
        ///  The number of unknown coordinates.
        /// </remarks>
        /// <value>The number of unknown coordinates.</value>
        [DataMember(Name = "nouc")]
        private long numberOfUnknownCoordinates;
        public long NumberOfUnknownCoordinates
        {
            get
            {                
                return this.numberOfUnknownCoordinates;
            }
            set
            {
                this.ThrowIfReadOnly();
                 
                this.numberOfUnknownCoordinates = value;
                 
            }
        }
        /// <summary>
        /// Gets the property NumberOfUnknownOrientations.
        /// </summary>
        /// <remarks>
        ///  The number of unknown orientations.
        /// </remarks>
        /// <value>The number of unknown orientations.</value>
        [DataMember(Name = "nouo")]
        private long numberOfUnknownOrientations;
        public long NumberOfUnknownOrientations
        {
            get
            {                
                return this.numberOfUnknownOrientations;
            }
            set
            {
                this.ThrowIfReadOnly();
                 
                this.numberOfUnknownOrientations = value;
                 
            }
        }
        /// <summary>
        /// Gets the property NumberOfUnknownScaleFactors.
        /// </summary>
        /// <remarks>
        ///  The number of unknown scale factors.
        /// </remarks>
        /// <value>The number of unknown scale factors.</value>
        [DataMember(Name = "nousf")]
        private long numberOfUnknownScaleFactors;
        public long NumberOfUnknownScaleFactors
        {
            get
            {                
                return this.numberOfUnknownScaleFactors;
            }
            set
            {
                this.ThrowIfReadOnly();
                 
                this.numberOfUnknownScaleFactors = value;
                 
            }
        }
        /// <summary>
        /// Gets the property NumberOfUnknownRefractionCoefficients.
        /// </summary>
        /// <remarks>
        ///  The number of unknown refraction coefficient.
        /// </remarks>
        /// <value>The number of unknown refraction coefficient.</value>
        [DataMember(Name = "nourc")]
        private long numberOfUnknownRefractionCoefficients;
        public long NumberOfUnknownRefractionCoefficients
        {
            get
            {                
                return this.numberOfUnknownRefractionCoefficients;
            }
            set
            {
                this.ThrowIfReadOnly();
                 
                this.numberOfUnknownRefractionCoefficients = value;
                 
            }
        }
        /// <summary>
        /// Gets the property NumberOfUnknownGNSSTransformationParameters.
        /// </summary>
        /// <remarks>
        ///  The number of unknown GNSS transformation parameters.
        /// </remarks>
        /// <value>The number of unknown GNSS transformation parameters.</value>
        [DataMember(Name = "nougnsstp")]
        private long numberOfUnknownGNSSTransformationParameters;
        public long NumberOfUnknownGNSSTransformationParameters
        {
            get
            {                
                return this.numberOfUnknownGNSSTransformationParameters;
            }
            set
            {
                this.ThrowIfReadOnly();
                 
                this.numberOfUnknownGNSSTransformationParameters = value;
                 
            }
        }
        /// <summary>
        /// Gets the property NumberOfUnknownAdditionalTransformationParameters.
        /// </summary>
        /// <remarks>
        ///  The number of additional transformation parameters.
        /// </remarks>
        /// <value>The number of additional transformation parameters.</value>
        [DataMember(Name = "nouatp")]
        private long numberOfUnknownAdditionalTransformationParameters;
        public long NumberOfUnknownAdditionalTransformationParameters
        {
            get
            {                
                return this.numberOfUnknownAdditionalTransformationParameters;
            }
            set
            {
                this.ThrowIfReadOnly();
                 
                this.numberOfUnknownAdditionalTransformationParameters = value;
                 
            }
        }
        /// <summary>
        /// Gets the property NumberOfUnknownsTotal.
        /// </summary>
        /// <remarks>
        ///  The number of unknowns total.
        /// </remarks>
        /// <value>The number of unknowns total.</value>
        [DataMember(Name = "nout")]
        private long numberOfUnknownsTotal;
        public long NumberOfUnknownsTotal
        {
            get
            {                
                return this.numberOfUnknownsTotal;
            }
            set
            {
                this.ThrowIfReadOnly();
                 
                this.numberOfUnknownsTotal = value;
                 
            }
        }
        /// <summary>
        /// Gets the property NumberOfInnerConstraints.
        /// </summary>
        /// <remarks>
        ///  Gets the count of coordinates with automatic inner constrained weights
        /// </remarks>
        /// <value>Gets the count of coordinates with automatic inner constrained weights</value>
        [DataMember(Name = "noic")]
        private long numberOfInnerConstraints;
        public long NumberOfInnerConstraints
        {
            get
            {                
                return this.numberOfInnerConstraints;
            }
            set
            {
                this.ThrowIfReadOnly();
                 
                this.numberOfInnerConstraints = value;
                 
            }
        }
        /// <summary>
        /// Gets the property DegreeOfFreedom.
        /// </summary>
        /// <value>The DegreeOfFreedom.</value>
        [DataMember(Name = "dof")]
        private long degreeOfFreedom;
        public long DegreeOfFreedom
        {
            get
            {                
                return this.degreeOfFreedom;
            }
            set
            {
                this.ThrowIfReadOnly();
                 
                this.degreeOfFreedom = value;
                 
            }
        }
        /// <summary>
        /// Gets the property FTestValue.
        /// </summary>
        /// <value>The FTestValue.</value>
        [DataMember(Name = "ftv")]
        private double fTestValue;
        public double FTestValue
        {
            get
            {                
                return this.fTestValue;
            }
            set
            {
                this.ThrowIfReadOnly();
                 
                this.fTestValue = value;
                 
            }
        }
        /// <summary>
        /// Gets the property WTestLimit.
        /// </summary>
        /// <value>The WTestLimit.</value>
        [DataMember(Name = "wtl")]
        private double wTestLimit;
        public double WTestLimit
        {
            get
            {                
                return this.wTestLimit;
            }
            set
            {
                this.ThrowIfReadOnly();
                 
                this.wTestLimit = value;
                 
            }
        }
        /// <summary>
        /// Gets the property TTest2DLimit.
        /// </summary>
        /// <value>The TTest2DLimit.</value>
        [DataMember(Name = "tt2dl")]
        private double tTest2DLimit;
        public double TTest2DLimit
        {
            get
            {                
                return this.tTest2DLimit;
            }
            set
            {
                this.ThrowIfReadOnly();
                 
                this.tTest2DLimit = value;
                 
            }
        }
        /// <summary>
        /// Gets the property TTest3DLimit.
        /// </summary>
        /// <value>The TTest3DLimit.</value>
        [DataMember(Name = "tt3dl")]
        private double tTest3DLimit;
        public double TTest3DLimit
        {
            get
            {                
                return this.tTest3DLimit;
            }
            set
            {
                this.ThrowIfReadOnly();
                 
                this.tTest3DLimit = value;
                 
            }
        }
        /// <summary>
        /// Gets the property FTestLimit.
        /// </summary>
        /// <value>The FTestLimit.</value>
        [DataMember(Name = "ftl")]
        private double fTestLimit;
        public double FTestLimit
        {
            get
            {                
                return this.fTestLimit;
            }
            set
            {
                this.ThrowIfReadOnly();
                 
                this.fTestLimit = value;
                 
            }
        }
        /// <summary>
        /// Gets the property FTestMultiDimensional.
        /// </summary>
        /// <value>Test values of multi-dimensional test (F test)</value>
        [DataMember(Name = "fmd")]
        private double fTestMultiDimensional;
        public double FTestMultiDimensional
        {
            get
            {                
                return this.fTestMultiDimensional;
            }
            set
            {
                this.ThrowIfReadOnly();
                 
                this.fTestMultiDimensional = value;
                 
            }
        }
        /// <summary>
        /// Gets the property ChiSquareLowerLimit.
        /// </summary>
        /// <value>ChiSquareLimit lower value</value>
        [DataMember(Name = "csll")]
        private double chiSquareLowerLimit;
        public double ChiSquareLowerLimit
        {
            get
            {                
                return this.chiSquareLowerLimit;
            }
            set
            {
                this.ThrowIfReadOnly();
                 
                this.chiSquareLowerLimit = value;
                 
            }
        }
        /// <summary>
        /// Gets the property ChiSquareUpperLimit.
        /// </summary>
        /// <value>ChiSquareLimit upper value</value>
        [DataMember(Name = "csul")]
        private double chiSquareUpperLimit;
        public double ChiSquareUpperLimit
        {
            get
            {                
                return this.chiSquareUpperLimit;
            }
            set
            {
                this.ThrowIfReadOnly();
                 
                this.chiSquareUpperLimit = value;
                 
            }
        }
        /// <summary>
        /// Gets the property LevelOfConfidence1DScaleFactor.
        /// </summary>
        /// <remarks>
        ///  Gets the level of confidence 1D scale factor.
        /// </remarks>
        /// <value>Gets the level of confidence 1D scale factor.</value>
        [DataMember(Name = "loc1dm")]
        private double levelOfConfidence1DScaleFactor;
        public double LevelOfConfidence1DScaleFactor
        {
            get
            {                
                return this.levelOfConfidence1DScaleFactor;
            }
            set
            {
                this.ThrowIfReadOnly();
                 
                this.levelOfConfidence1DScaleFactor = value;
                 
            }
        }
        /// <summary>
        /// Gets the property LevelOfConfidence2DScaleFactor.
        /// </summary>
        /// <value>The LevelOfConfidence2DScaleFactor.</value>
        [DataMember(Name = "loc2dm")]
        private double levelOfConfidence2DScaleFactor;
        public double LevelOfConfidence2DScaleFactor
        {
            get
            {                
                return this.levelOfConfidence2DScaleFactor;
            }
            set
            {
                this.ThrowIfReadOnly();
                 
                this.levelOfConfidence2DScaleFactor = value;
                 
            }
        }
        #endregion
        #region IEquatable implementations
        public bool Equals(AdjustmentStatistics other)
        {
            if (other == null)
                return false;
            if (other.GetType() != this.GetType())
                return false;
            return EqualsBuilder.AreEqual(this, other);

        }
        public override bool Equals(object obj)
        {
            return this.Equals(obj as AdjustmentStatistics);
        }
        public bool Equals(IAdjustmentStatistics other)
        {
            return AdjustmentStatisticsMetadata.AreEqual(this, other);
        }
        #endregion
        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>A hash code for this instance.</returns>
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, this.GetType().GetHashCode());
        }

        /// <summary>
        /// Makes this instance becoming read only.
        /// </summary>
        /// <returns>A read only version of this instance.</returns>
        public AdjustmentStatistics AsReadOnly()
        {
            this.MakeReadOnly();
            return this;
        }

        /// <summary>
        /// Makes this instance becoming constant.
        /// </summary>
        /// <returns>A constant readonly instance.</returns>
        public AdjustmentStatistics AsConstant()
        {
            this.MakeConstant();
            return this;
        }

        public AdjustmentStatistics CreateWritableClone()
        {
            return new AdjustmentStatistics(this);
        }

        static AdjustmentStatistics()
        {
            EqualsBuilder = new EqualsBuilder<AdjustmentStatistics>().Include(i => i.NumberOfComputedIterations).Include(i => i.MaxCoordinateCorrectionOfLastIteration).Include(i => i.NumberOfKnownStations).Include(i => i.NumberOfUnknownStations).Include(i => i.NumberOfStationsTotal).Include(i => i.NumberOfDirectionObservations).Include(i => i.NumberOfDistanceObservations).Include(i => i.NumberOfLevelledHeightDifferenceObservations).Include(i => i.NumberOfTrigonometricHeightDifferenceObservations).Include(i => i.NumberOfZenithAngleObservations).Include(i => i.NumberOfGNSSCoordinateDifferencesObservations).Include(i => i.NumberOfCoordinateObservations).Include(i => i.NumberOfObservationsTotal).Include(i => i.NumberOfUnknownCoordinates).Include(i => i.NumberOfUnknownOrientations).Include(i => i.NumberOfUnknownScaleFactors).Include(i => i.NumberOfUnknownRefractionCoefficients).Include(i => i.NumberOfUnknownGNSSTransformationParameters).Include(i => i.NumberOfUnknownAdditionalTransformationParameters).Include(i => i.NumberOfUnknownsTotal).Include(i => i.NumberOfInnerConstraints).Include(i => i.DegreeOfFreedom).Include(i => i.FTestValue).Include(i => i.WTestLimit).Include(i => i.TTest2DLimit).Include(i => i.TTest3DLimit).Include(i => i.FTestLimit).Include(i => i.FTestMultiDimensional).Include(i => i.ChiSquareLowerLimit).Include(i => i.ChiSquareUpperLimit).Include(i => i.LevelOfConfidence1DScaleFactor).Include(i => i.LevelOfConfidence2DScaleFactor).Compile();

            HashCodeBuilder = new HashCodeBuilder<AdjustmentStatistics>().Include(i => i.NumberOfComputedIterations).Include(i => i.MaxCoordinateCorrectionOfLastIteration).Include(i => i.NumberOfKnownStations).Include(i => i.NumberOfUnknownStations).Include(i => i.NumberOfStationsTotal).Include(i => i.NumberOfDirectionObservations).Include(i => i.NumberOfDistanceObservations).Include(i => i.NumberOfLevelledHeightDifferenceObservations).Include(i => i.NumberOfTrigonometricHeightDifferenceObservations).Include(i => i.NumberOfZenithAngleObservations).Include(i => i.NumberOfGNSSCoordinateDifferencesObservations).Include(i => i.NumberOfCoordinateObservations).Include(i => i.NumberOfObservationsTotal).Include(i => i.NumberOfUnknownCoordinates).Include(i => i.NumberOfUnknownOrientations).Include(i => i.NumberOfUnknownScaleFactors).Include(i => i.NumberOfUnknownRefractionCoefficients).Include(i => i.NumberOfUnknownGNSSTransformationParameters).Include(i => i.NumberOfUnknownAdditionalTransformationParameters).Include(i => i.NumberOfUnknownsTotal).Include(i => i.NumberOfInnerConstraints).Include(i => i.DegreeOfFreedom).Include(i => i.FTestValue).Include(i => i.WTestLimit).Include(i => i.TTest2DLimit).Include(i => i.TTest3DLimit).Include(i => i.FTestLimit).Include(i => i.FTestMultiDimensional).Include(i => i.ChiSquareLowerLimit).Include(i => i.ChiSquareUpperLimit).Include(i => i.LevelOfConfidence1DScaleFactor).Include(i => i.LevelOfConfidence2DScaleFactor).Compile();

        }

    }


}
