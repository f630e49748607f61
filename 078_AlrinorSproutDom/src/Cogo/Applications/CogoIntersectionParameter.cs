using System;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Cogo.Applications
{
    /// <summary>
    /// Defines the parameters for the cogo intersection.
    /// </summary>
    [Serializable]
    [MetadataType(typeof(CogoIntersectionParameterMetadata))]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class CogoIntersectionParameter : CogoCalculationParameter, ICogoIntersectionParameter, IEquatable<CogoIntersectionParameter>
    {
        private static readonly EqualsBuilder<CogoIntersectionParameter> EqualsBuilder = new EqualsBuilder<CogoIntersectionParameter>()
            .Include(o => o.Method)
            .Include(o => o.ResultSelectionMethod)
            .Include(o => o.Point1)
            .Include(o => o.Point2)
            .Include(o => o.Point3)
            .Include(o => o.Point4)
            .Include(o => o.Bearing1)
            .Include(o => o.Bearing2)
            .Include(o => o.Distance1)
            .Include(o => o.Distance2)
            .Include(o => o.Offset1)
            .Include(o => o.Offset2)
            .Include(o => o.Measurement1)
            .Include(o => o.Measurement2)
            .Include(o => o.ExtendLine)
            .Compile();
        private static readonly HashCodeBuilder<CogoIntersectionParameter> HashCodeBuilder = new HashCodeBuilder<CogoIntersectionParameter>()
            .Include(o => o.Method)
            .Include(o => o.ResultSelectionMethod)
            .Include(o => o.Point1)
            .Include(o => o.Point2)
            .Include(o => o.Point3)
            .Include(o => o.Point4)
            .Include(o => o.Bearing1)
            .Include(o => o.Bearing2)
            .Include(o => o.Distance1)
            .Include(o => o.Distance2)
            .Include(o => o.Offset1)
            .Include(o => o.Offset2)
            .Include(o => o.Measurement1)
            .Include(o => o.Measurement2)
            .Include(o => o.ExtendLine)
            .Compile();

        /// <summary>
        /// Gets or sets the cogo intersection method.
        /// </summary>
        [DataMember(Name = "mtd")]
        private CogoIntersectionMethod method;

        /// <summary>
        /// Gets or sets the result selection method.
        /// </summary>
        [DataMember(Name = "rsm")]
        private CogoResultSelectionMethod resultSelectionMethod;

        /// <summary>
        /// Gets or sets the point.
        /// </summary>
        [DataMember(Name = "p1")]
        private IPoint3 point1;

        /// <summary>
        /// Gets or sets the point.
        /// </summary>
        [DataMember(Name = "p2")]
        private IPoint3 point2;

        /// <summary>
        /// Gets or sets the point.
        /// </summary>
        [DataMember(Name = "p3")]
        private IPoint3 point3;

        /// <summary>
        /// Gets or sets the point.
        /// </summary>
        [DataMember(Name = "p4")]
        private IPoint3 point4;

        /// <summary>
        /// Gets or sets the bearing.
        /// </summary>
        [DataMember(Name = "b1")]
        private double bearing1;

        /// <summary>
        /// Gets or sets the bearing.
        /// </summary>
        [DataMember(Name = "b2")]
        private double bearing2;

        /// <summary>
        /// Gets or sets the distance.
        /// </summary>
        [DataMember(Name = "d1")]
        private double distance1;

        /// <summary>
        /// Gets or sets the distance.
        /// </summary>
        [DataMember(Name = "d2")]
        private double distance2;

        /// <summary>
        /// Gets or sets the offset.
        /// </summary>
        [DataMember(Name = "o1")]
        private double offset1;

        /// <summary>
        /// Gets or sets the offset.
        /// </summary>
        [DataMember(Name = "o2")]
        private double offset2;

        /// <summary>
        /// Gets or sets the measurement.
        /// </summary>
        [DataMember(Name = "m1")]
        private IMeasurement measurement1;

        /// <summary>
        /// Gets or sets the measurement.
        /// </summary>
        [DataMember(Name = "m2")]
        private IMeasurement measurement2;

        /// <summary>
        /// Gets or sets the extend line.
        /// </summary>
        [DataMember(Name = "el")]
        private bool extendLine;

        /// <summary>
        /// Initializes a new instance of the <see cref="CogoIntersectionParameter"/> class.
        /// </summary>
        public CogoIntersectionParameter()
        {
            method = CogoIntersectionMethod.BearingAndBearing;
            bearing1 = Double.NaN;
            bearing2 = Double.NaN;
            distance1 = Double.NaN;
            distance2 = Double.NaN;
            offset1 = Double.NaN;
            offset2 = Double.NaN;
            extendLine = true;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CogoIntersectionParameter"/> class.
        /// </summary>
        /// <param name="other">
        /// The other instance.
        /// </param>
        public CogoIntersectionParameter(CogoIntersectionParameter other)
        {
            method = CogoIntersectionMethod.BearingAndBearing;
            bearing1 = Double.NaN;
            bearing2 = Double.NaN;
            distance1 = Double.NaN;
            distance2 = Double.NaN;
            offset1 = Double.NaN;
            offset2 = Double.NaN;
            extendLine = true;
            this.CloneFrom(other);
        }

        /// <summary>
        /// Gets or sets the cogo intersection method.
        /// </summary>
        public CogoIntersectionMethod Method
        {
            get
            {
                return this.method;
            }

            set
            {
                this.ThrowIfReadOnly();
                method = value;
            }
        }

        /// <summary>
        /// Gets or sets the result selection method.
        /// </summary>
        public CogoResultSelectionMethod ResultSelectionMethod
        {
            get
            {
                return this.resultSelectionMethod;
            }

            set
            {
                this.ThrowIfReadOnly();
                resultSelectionMethod = value;
            }
        }

        /// <summary>
        /// Gets or sets the point.
        /// </summary>
        public IPoint3 Point1
        {
            get
            {
                return this.point1;
            }

            set
            {
                this.ThrowIfReadOnly();
                point1 = value;
            }
        }

        /// <summary>
        /// Gets or sets the point.
        /// </summary>
        public IPoint3 Point2
        {
            get
            {
                return this.point2;
            }

            set
            {
                this.ThrowIfReadOnly();
                point2 = value;
            }
        }

        /// <summary>
        /// Gets or sets the point.
        /// </summary>
        public IPoint3 Point3
        {
            get
            {
                return this.point3;
            }

            set
            {
                this.ThrowIfReadOnly();
                point3 = value;
            }
        }

        /// <summary>
        /// Gets or sets the point.
        /// </summary>
        public IPoint3 Point4
        {
            get
            {
                return this.point4;
            }

            set
            {
                this.ThrowIfReadOnly();
                point4 = value;
            }
        }

        /// <summary>
        /// Gets or sets the bearing.
        /// </summary>
        public double Bearing1
        {
            get
            {
                return this.bearing1;
            }

            set
            {
                this.ThrowIfReadOnly();
                bearing1 = value;
            }
        }

        /// <summary>
        /// Gets or sets the bearing.
        /// </summary>
        public double Bearing2
        {
            get
            {
                return this.bearing2;
            }

            set
            {
                this.ThrowIfReadOnly();
                bearing2 = value;
            }
        }

        /// <summary>
        /// Gets or sets the distance.
        /// </summary>
        public double Distance1
        {
            get
            {
                return this.distance1;
            }

            set
            {
                this.ThrowIfReadOnly();
                distance1 = value;
            }
        }

        /// <summary>
        /// Gets or sets the distance.
        /// </summary>
        public double Distance2
        {
            get
            {
                return this.distance2;
            }

            set
            {
                this.ThrowIfReadOnly();
                distance2 = value;
            }
        }

        /// <summary>
        /// Gets or sets the offset.
        /// </summary>
        public double Offset1
        {
            get
            {
                return this.offset1;
            }

            set
            {
                this.ThrowIfReadOnly();
                offset1 = value;
            }
        }

        /// <summary>
        /// Gets or sets the offset.
        /// </summary>
        public double Offset2
        {
            get
            {
                return this.offset2;
            }

            set
            {
                this.ThrowIfReadOnly();
                offset2 = value;
            }
        }

        /// <summary>
        /// Gets or sets the measurement.
        /// </summary>
        public IMeasurement Measurement1
        {
            get
            {
                return this.measurement1;
            }

            set
            {
                this.ThrowIfReadOnly();
                measurement1 = value;
            }
        }

        /// <summary>
        /// Gets or sets the measurement.
        /// </summary>
        public IMeasurement Measurement2
        {
            get
            {
                return this.measurement2;
            }

            set
            {
                this.ThrowIfReadOnly();
                measurement2 = value;
            }
        }

        /// <summary>
        /// Gets or sets the extend line.
        /// </summary>
        public bool ExtendLine
        {
            get
            {
                return this.extendLine;
            }

            set
            {
                this.ThrowIfReadOnly();
                extendLine = value;
            }
        }

        #region IEquatable

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="other">
        /// An object to compare with this object.
        /// </param>
        /// <returns>
        /// true if the current object is equal to the other parameter; otherwise, false.
        /// </returns>
        public bool Equals(CogoIntersectionParameter other)
        {
            if (base.Equals((CogoCalculationParameter)other))
            {
                return EqualsBuilder.AreEqual(this, other);
            }

            return false;
        }

        /// <summary>
        /// Indicates whether this instance and a specified object are equal.
        /// </summary>
        /// <returns>
        /// true if obj and this instance are the same type and represent the same value; otherwise, false.
        /// </returns>
        /// <param name="obj">Another object to compare to. </param><filterpriority>2</filterpriority>
        public override bool Equals(object obj)
        {
            return Equals(obj as CogoIntersectionParameter);
        }

        #endregion

        #region IEquatable

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="other">
        /// An object to compare with this object.
        /// </param>
        /// <returns>
        /// true if the current object is equal to the other parameter; otherwise, false.
        /// </returns>
        public bool Equals(ICogoIntersectionParameter other)
        {
            return CogoIntersectionParameterMetadata.AreEqual(this, other);
        }

        #endregion

        /// <summary>
        /// Serves as a hash function for a particular type. 
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object"/>.
        /// </returns>
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }

        /// <summary>
        /// Returns the current instance. For internal purposes only.
        /// </summary>
        /// <returns>
        /// A read-only instance of CogoIntersectionParameter.
        /// </returns>
        public CogoIntersectionParameter AsReadOnly()
        {
            this.MakeReadOnly();
            return this;
        }

        /// <summary>
        /// Returns the current instance. For internal purposes only.
        /// </summary>
        /// <returns>
        /// A constant instance of CogoIntersectionParameter.
        /// </returns>
        public CogoIntersectionParameter AsConstant()
        {
            this.MakeConstant();
            return this;
        }

        /// <summary>
        /// Creates a writable clone of this instance.
        /// </summary>
        /// <returns>
        /// A writable (non-persistent) clone of this instance.
        /// </returns>
        public CogoIntersectionParameter CreateWritableClone()
        {
            return new CogoIntersectionParameter(this);
        }
    }
}
