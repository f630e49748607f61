namespace Alrinor.Sprout.Dom.Imaging.Applications
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;

    /// <summary>
    /// Represents a stereo pair, an image+position observation pair.
    /// </summary>
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(StereoPairMetadata))]
    public sealed class StereoPair : DomainObject, IStereoPair, IMetadataProvider, IEquatable<IStereoPair>, IEquatable<StereoPair>
    {
        /// <summary>
        /// The <see cref="EqualsBuilder{StereoPair}"/> for comparing instances of <see cref="StereoPair"/>.
        /// </summary>
        private static EqualsBuilder<StereoPair> EqualsBuilder;

        /// <summary>
        /// The <see cref="HashCodeBuilder{StereoPair}"/> to use when computing hash codes for <see cref="StereoPair"/>.
        /// </summary>
        private static HashCodeBuilder<StereoPair> HashCodeBuilder;
        [System.Runtime.Serialization.DataMemberAttribute(Name = "TP")]

        /// <summary>
        /// Gets or sets the 2.5D triangulated point.
        /// </summary>
        private ITechnicalPoint technicalPoint;
        [System.Runtime.Serialization.DataMemberAttribute(Name = "a")]

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="StereoPair" /> is active, i.e. whether it is used during triangulation and bundle adjustment.
        /// </summary>
        bool isActive;
        [System.Runtime.Serialization.DataMemberAttribute(Name = "IO")]

        /// <summary>
        /// Gets the enumeration of observations of the <c>TechnicalPoint</c> in stereo pair images.
        /// </summary>
        List<IImageObservation> imageObservations;
        [System.Runtime.Serialization.DataMemberAttribute(Name = "cpe")]

        /// <summary>
        /// Vector error of the calculated point coordinates against control point coordinates.
        /// </summary>
        Vector3D controlPointError;
        [System.Runtime.Serialization.DataMemberAttribute(Name = "mre")]

        /// <summary>
        /// Average reprojection error of a triangulated point into two images.
        /// </summary>
        double meanReprojectionError;

        /// <summary>
        /// Add an image observation.
        /// </summary>
        /// <param name="imageObservation"> The image observation. </param>
        public void Add(IImageObservation imageObservation)
        {
            if (imageObservation == null)
            {
                throw new ArgumentNullException("imageObservation");
            }

            this.imageObservations.Add(imageObservation);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StereoPair"/> class.
        /// </summary>
        public StereoPair()
        {
            this.imageObservations = new List<IImageObservation>();
            this.controlPointError = Vector3D.NaN;
            this.meanReprojectionError = double.NaN;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StereoPair"/> class by copying values from an existing instance.
        /// </summary>
        /// <param name="other">The object to copy.</param>
        public StereoPair(StereoPair other)
        {
            this.imageObservations = new List<IImageObservation>();
            this.controlPointError = Vector3D.NaN;
            this.meanReprojectionError = double.NaN;

            this.CloneFrom(other);
        }

        /// <summary>
        /// Gets or sets the 2.5D triangulated point.
        /// </summary>
        public ITechnicalPoint TechnicalPoint
        {
            get
            {
                return this.technicalPoint;
            }

            set
            {
                this.ThrowIfReadOnly();
                this.technicalPoint = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="StereoPair" /> is active, i.e. whether it is used during triangulation and bundle adjustment.
        /// </summary>
        public bool IsActive
        {
            get
            {
                return this.isActive;
            }

            set
            {
                this.ThrowIfReadOnly();
                this.isActive = value;
            }
        }

        /// <summary>
        /// Gets the enumeration of observations of the <c>TechnicalPoint</c> in stereo pair images.
        /// </summary>
        public List<IImageObservation> ImageObservations 
        {
            get
            {
                return this.imageObservations;
            }

            private set
            {
                this.ThrowIfReadOnly();
                this.imageObservations = value;
            }
        }

        /// <summary>
        /// Gets or sets the vector error of the calculated point coordinates against control point coordinates.
        /// </summary>
        public Vector3D ControlPointError
        {
            get
            {
                return this.controlPointError;
            }

            set
            {
                this.ThrowIfReadOnly();
                this.controlPointError = value;
            }
        }

        /// <summary>
        /// Gets or sets the average reprojection error of a triangulated point into two images.
        /// </summary>
        public double MeanReprojectionError
        {
            get
            {
                return this.meanReprojectionError;
            }

            set
            {
                this.ThrowIfReadOnly();
                this.meanReprojectionError = value;
            }
        }

        /// <summary>
        /// Returns true if the two objects should be treated as equal.
        /// </summary>
        /// <param name="other"> The object to compare against. </param>
        public bool Equals(StereoPair other)
        {
            return other != null && other.GetType() == GetType() && EqualsBuilder.AreEqual(this, other);
        }

        /// <summary>
        /// Returns true if the two objects should be treated as equal.
        /// </summary>
        /// <param name="obj"> The object to compare against. </param>
        public override bool Equals(object obj)
        {
            return this.Equals(obj as StereoPair);
        }

        /// <summary>
        /// Returns true if the two objects should be treated as equal.
        /// </summary>
        /// <param name="other"> The object to compare against. </param>
        public bool Equals(IStereoPair other)
        {
            return StereoPairMetadata.AreEqual(this, other);
        }

        /// <summary>
        /// Returns a computed hash code for the object based on its values.
        /// </summary>
        public override int GetHashCode()
        {
            return StereoPair.HashCodeBuilder.ComputeHashCode(this, this.GetType().GetHashCode());
        }

        /// <summary>
        /// Forces the instance to be read-only.
        /// </summary>
        public StereoPair AsReadOnly()
        {
            this.MakeReadOnly();
            return this;
        }

        /// <summary>
        /// Forces the instance to be constant.
        /// </summary>
        public StereoPair AsConstant()
        {
            this.MakeConstant();
            return this;
        }

        /// <summary>
        /// Creates a new writable clone of this instance.
        /// </summary>
        /// <returns>A copy of this instance that is writable.</returns>
        public StereoPair CreateWritableClone()
        {
            return new StereoPair(this);
        }

        static StereoPair()
        {
            {
                var parameterA = Expression.Parameter(typeof(StereoPair), @"a");
                HashCodeBuilder = new HashCodeBuilder<StereoPair>()
                    /*@Property = TechnicalPoint = PropertyRole.Association @*/
                    .Include<ITechnicalPoint>(Expression.Lambda<Func<StereoPair, ITechnicalPoint>>(Expression.Property(parameterA, typeof(StereoPair).GetMethod("get_TechnicalPoint", new Type[] { })), parameterA))
                    /*@Property = IsActive = PropertyRole.Domain @*/
                    /*@Property = C# = bool = Boolean @*/
                    .Include<bool>(Expression.Lambda<Func<StereoPair, bool>>(Expression.Property(parameterA, typeof(StereoPair).GetMethod("get_IsActive", new Type[] { })), parameterA))
                    /*@Property = ControlPointError = PropertyRole.Domain @*/
                    /*@Property = C# = Vector3D = Vector3D @*/
                    .Include<Vector3D>(Expression.Lambda<Func<StereoPair, Vector3D>>(Expression.Property(parameterA, typeof(StereoPair).GetMethod("get_ControlPointError", new Type[] { })), parameterA))
                    /*@Property = MeanReprojectionError = PropertyRole.Domain @*/
                    /*@Property = C# = double = Double @*/
                    .Include<double>(Expression.Lambda<Func<StereoPair, double>>(Expression.Property(parameterA, typeof(StereoPair).GetMethod("get_MeanReprojectionError", new Type[] { })), parameterA))
                    .Compile();
            }

            {
                var parameterA = Expression.Parameter(typeof(StereoPair), @"a");
                EqualsBuilder = new EqualsBuilder<StereoPair>()
                    /*@Property = TechnicalPoint = PropertyRole.Association @*/
                    .Include<ITechnicalPoint>(Expression.Lambda<Func<StereoPair, ITechnicalPoint>>(Expression.Property(parameterA, typeof(StereoPair).GetMethod("get_TechnicalPoint", new Type[] { })), parameterA))
                    /*@Property = IsActive = PropertyRole.Domain @*/
                    /*@Property = C# = bool = Boolean @*/
                    .Include<bool>(Expression.Lambda<Func<StereoPair, bool>>(Expression.Property(parameterA, typeof(StereoPair).GetMethod("get_IsActive", new Type[] { })), parameterA))
                    /*@Property = ControlPointError = PropertyRole.Domain @*/
                    /*@Property = C# = Vector3D = Vector3D @*/
                    .Include<Vector3D>(Expression.Lambda<Func<StereoPair, Vector3D>>(Expression.Property(parameterA, typeof(StereoPair).GetMethod("get_ControlPointError", new Type[] { })), parameterA))
                    /*@Property = MeanReprojectionError = PropertyRole.Domain @*/
                    /*@Property = C# = double = Double @*/
                    .Include<double>(Expression.Lambda<Func<StereoPair, double>>(Expression.Property(parameterA, typeof(StereoPair).GetMethod("get_MeanReprojectionError", new Type[] { })), parameterA))
                    .Compile();
            }
        }
    }
}
