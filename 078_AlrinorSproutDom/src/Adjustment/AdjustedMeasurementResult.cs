using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Runtime.Serialization;

using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Adjustment
{
    /// <summary>
    /// Generated type: AdjustedMeasurementResult.
    /// </summary>
    [MetadataType(typeof(AdjustedMeasurementResultMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [Serializable]
    public sealed partial class AdjustedMeasurementResult : DomainObject,
        IAdjustedMeasurementResult,
        IMetadataProvider,
        IEquatable<IAdjustedMeasurementResult>,
        IEquatable<AdjustedMeasurementResult>
    {
        private static readonly EqualsBuilder<AdjustedMeasurementResult> EqualsBuilder;
        private static readonly HashCodeBuilder<AdjustedMeasurementResult> HashCodeBuilder;

        [DataMember(Name = "r")] private string result;
        [DataMember(Name = "RES")] private Dictionary<ObservationKind, IResidual> residuals;
        [DataMember(Name = "TT")] private ITTest tTest;
        [DataMember(Name = "WT")] private Dictionary<ObservationKind, IWTest> wTests;
        [DataMember(Name = "sdahz")] private double standardDeviationAdjustedHz;
        [DataMember(Name = "sdahd")] private double standardDeviationAdjustedHorizontalDistance;
        [DataMember(Name = "sdasd")] private double standardDeviationAdjustedSlopeDistance;
        [DataMember(Name = "sdava")] private double standardDeviationAdjustedVerticalAngle;
        [DataMember(Name = "sdadx")] private double standardDeviationAdjustedDX;
        [DataMember(Name = "sdady")] private double standardDeviationAdjustedDY;
        [DataMember(Name = "sdadz")] private double standardDeviationAdjustedDZ;
        [DataMember(Name = "sdalhd")] private double standardDeviationAdjustedLevelledHeightDifference;
        [DataMember(Name = "sdathd")] private double standardDeviationAdjustedTrigonometricHeightDifference;
        [DataMember(Name = "reea")] private double relativeErrorEllipseMajorRadius;
        [DataMember(Name = "reeb")] private double relativeErrorEllipseMinorRadius;
        [DataMember(Name = "reeh")] private double relativeErrorEllipseStandardDeviationHeight;
        [DataMember(Name = "reeph")] private double relativeErrorEllipsePhi;
        [DataMember(Name = "reeps")] private double relativeErrorEllipsePsi;

        static AdjustedMeasurementResult()
        {
            EqualsBuilder = new EqualsBuilder<AdjustedMeasurementResult>().Compile();
            HashCodeBuilder = new HashCodeBuilder<AdjustedMeasurementResult>().Compile();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AdjustedMeasurementResult"/> class.
        /// </summary>
        public AdjustedMeasurementResult()
        {
            standardDeviationAdjustedHz = double.NaN;
            standardDeviationAdjustedHorizontalDistance = double.NaN;
            standardDeviationAdjustedSlopeDistance = double.NaN;
            standardDeviationAdjustedVerticalAngle = double.NaN;
            standardDeviationAdjustedDX = double.NaN;
            standardDeviationAdjustedDY = double.NaN;
            standardDeviationAdjustedDZ = double.NaN;
            standardDeviationAdjustedLevelledHeightDifference = double.NaN;
            standardDeviationAdjustedTrigonometricHeightDifference = double.NaN;
            relativeErrorEllipseMajorRadius = double.NaN;
            relativeErrorEllipseMinorRadius = double.NaN;
            relativeErrorEllipseStandardDeviationHeight = double.NaN;
            relativeErrorEllipsePhi = double.NaN;
            relativeErrorEllipsePsi = double.NaN;
        }

        /// <summary>
        /// Gets or sets the result.
        /// </summary>
        public string Result
        {
            get { return result; }
            set
            {
                ThrowIfReadOnly();
                result = value;
            }
        }

        /// <summary>
        /// Gets or sets the residuals.
        /// </summary>
        public Dictionary<ObservationKind, IResidual> Residuals
        {
            get { return residuals; }
            set
            {
                ThrowIfReadOnly();
                residuals = value;
            }
        }

        /// <summary>
        /// Gets or sets the t test.
        /// </summary>
        public ITTest TTest
        {
            get { return tTest; }
            set
            {
                ThrowIfReadOnly();
                tTest = value;
            }
        }

        /// <summary>
        /// Gets or sets the w tests.
        /// </summary>
        public Dictionary<ObservationKind, IWTest> WTests
        {
            get { return wTests; }
            set
            {
                ThrowIfReadOnly();
                wTests = value;
            }
        }

        /// <summary>
        /// Gets or sets the standard deviation adjusted hz.
        /// </summary>
        public double StandardDeviationAdjustedHz
        {
            get { return standardDeviationAdjustedHz; }
            set
            {
                ThrowIfReadOnly();
                standardDeviationAdjustedHz = value;
            }
        }

        /// <summary>
        /// Gets or sets the standard deviation adjusted horizontal distance.
        /// </summary>
        public double StandardDeviationAdjustedHorizontalDistance
        {
            get { return standardDeviationAdjustedHorizontalDistance; }
            set
            {
                ThrowIfReadOnly();
                standardDeviationAdjustedHorizontalDistance = value;
            }
        }

        /// <summary>
        /// Gets or sets the standard deviation adjusted slope distance.
        /// </summary>
        public double StandardDeviationAdjustedSlopeDistance
        {
            get { return standardDeviationAdjustedSlopeDistance; }
            set
            {
                ThrowIfReadOnly();
                standardDeviationAdjustedSlopeDistance = value;
            }
        }

        /// <summary>
        /// Gets or sets the standard deviation adjusted vertical angle.
        /// </summary>
        public double StandardDeviationAdjustedVerticalAngle
        {
            get { return standardDeviationAdjustedVerticalAngle; }
            set
            {
                ThrowIfReadOnly();
                standardDeviationAdjustedVerticalAngle = value;
            }
        }

        /// <summary>
        /// Gets or sets the standard deviation adjusted DX.
        /// </summary>
        public double StandardDeviationAdjustedDX
        {
            get { return standardDeviationAdjustedDX; }
            set
            {
                ThrowIfReadOnly();
                standardDeviationAdjustedDX = value;
            }
        }

        /// <summary>
        /// Gets or sets the standard deviation adjusted DY.
        /// </summary>
        public double StandardDeviationAdjustedDY
        {
            get { return standardDeviationAdjustedDY; }
            set
            {
                ThrowIfReadOnly();
                standardDeviationAdjustedDY = value;
            }
        }

        /// <summary>
        /// Gets or sets the standard deviation adjusted DZ.
        /// </summary>
        public double StandardDeviationAdjustedDZ
        {
            get { return standardDeviationAdjustedDZ; }
            set
            {
                ThrowIfReadOnly();
                standardDeviationAdjustedDZ = value;
            }
        }

        /// <summary>
        /// Gets or sets the standard deviation adjusted levelled height difference.
        /// </summary>
        public double StandardDeviationAdjustedLevelledHeightDifference
        {
            get { return standardDeviationAdjustedLevelledHeightDifference; }
            set
            {
                ThrowIfReadOnly();
                standardDeviationAdjustedLevelledHeightDifference = value;
            }
        }

        /// <summary>
        /// Gets or sets the standard deviation adjusted trigonometric height difference.
        /// </summary>
        public double StandardDeviationAdjustedTrigonometricHeightDifference
        {
            get { return standardDeviationAdjustedTrigonometricHeightDifference; }
            set
            {
                ThrowIfReadOnly();
                standardDeviationAdjustedTrigonometricHeightDifference = value;
            }
        }

        /// <summary>
        /// Gets or sets the relative error ellipse attribute 'MajorRadius'.
        /// </summary>
        public double RelativeErrorEllipseMajorRadius
        {
            get { return relativeErrorEllipseMajorRadius; }
            set
            {
                ThrowIfReadOnly();
                relativeErrorEllipseMajorRadius = value;
            }
        }

        /// <summary>
        /// Gets or sets the relative error ellipse attribute 'MinorRadius'.
        /// </summary>
        public double RelativeErrorEllipseMinorRadius
        {
            get { return relativeErrorEllipseMinorRadius; }
            set
            {
                ThrowIfReadOnly();
                relativeErrorEllipseMinorRadius = value;
            }
        }

        /// <summary>
        /// Gets or sets the relative error ellipse attribute 'StandardDeviationHeight'.
        /// </summary>
        public double RelativeErrorEllipseStandardDeviationHeight
        {
            get { return relativeErrorEllipseStandardDeviationHeight; }
            set
            {
                ThrowIfReadOnly();
                relativeErrorEllipseStandardDeviationHeight = value;
            }
        }

        /// <summary>
        /// Gets or sets the relative error ellipse attribute 'Phi'.
        /// </summary>
        public double RelativeErrorEllipsePhi
        {
            get { return relativeErrorEllipsePhi; }
            set
            {
                ThrowIfReadOnly();
                relativeErrorEllipsePhi = value;
            }
        }

        /// <summary>
        /// Gets or sets the relative error ellipse attribute 'Psi'.
        /// </summary>
        public double RelativeErrorEllipsePsi
        {
            get { return relativeErrorEllipsePsi; }
            set
            {
                ThrowIfReadOnly();
                relativeErrorEllipsePsi = value;
            }
        }


        /// <summary>
        /// Returns a value indicating whether this instance is equal to a specified object.
        /// </summary>
        /// <param name="other">The object to compare with this instance.</param>
        /// <returns>
        /// true if <paramref name="other"/> has the same value as this instance; otherwise, false.
        /// </returns>
        public bool Equals(AdjustedMeasurementResult other)
        {
            if (other == null)
                return false;

            if (other.GetType() != GetType())
                return false;

            return EqualsBuilder.AreEqual(this, other);
        }

        /// <summary>
        /// Returns a value indicating whether this instance is equal to a specified object.
        /// </summary>
        /// <param name="obj">The object to compare with this instance.</param>
        /// <returns>
        /// true if <paramref name="obj"/> is an instance of AdjustedMeasurementResult and has the same
        /// value as this instance; otherwise, false.
        /// </returns>
        public override bool Equals(object obj)
        {
            return Equals(obj as AdjustedMeasurementResult);
        }

        /// <summary>
        /// Returns a value indicating whether this instance is equal to a specified instance.
        /// </summary>
        /// <param name="other">The instance to compare with this instance.</param>
        /// <returns>
        /// true if <paramref name="other"/> has the same value as this instance; otherwise, false.
        /// </returns>
        public bool Equals(IAdjustedMeasurementResult other)
        {
            return AdjustedMeasurementResultMetadata.AreEqual(this, other);
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.</returns>
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, GetType().GetHashCode());
        }

        /// <summary>
        /// For internal use only.
        /// </summary>
        public AdjustedMeasurementResult AsReadOnly()
        {
            MakeReadOnly();
            return this;
        }

        /// <summary>
        /// For internal use only.
        /// </summary>
        public AdjustedMeasurementResult AsConstant()
        {
            MakeConstant();
            return this;
        }

        public AdjustedMeasurementResult(AdjustedMeasurementResult other)
            : this()
        {
            this.CloneFrom(other);
        }

        /// <summary>
        /// Creates a writable, deep copy of this instance.
        /// </summary>
        /// <returns>A writable, deep copy of this instance.</returns>
        public AdjustedMeasurementResult CreateWritableClone()
        {
            return new AdjustedMeasurementResult(this);
        }
    }
}
