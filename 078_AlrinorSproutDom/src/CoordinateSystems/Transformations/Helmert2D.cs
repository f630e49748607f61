using System;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using System.Runtime.Serialization;

namespace Alrinor.Sprout.Dom.CoordinateSystems.Transformations
{
    [Serializable]
    [MetadataType(typeof(Helmert2DMetadata))]
    [GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class Helmert2D : TransformationParam, IHelmert2D, IEquatable<IHelmert2D>, IEquatable<Helmert2D>
    {
        #region Constructors

        public Helmert2D()
        {
            modelKind = TransformationModelKind.Molodensky;
            scale = 1.0;
            standardDeviationRotationOrigin = Vector2D.NaN;
            standardDeviationRotation = double.NaN;
            standardDeviationShift = Vector2D.NaN;
            standardDeviationScale = double.NaN;
        }

        public Helmert2D(Helmert2D other)
        {
            modelKind = TransformationModelKind.Molodensky;
            scale = 1.0;
            standardDeviationRotationOrigin = Vector2D.NaN;
            standardDeviationRotation = double.NaN;
            standardDeviationShift = Vector2D.NaN;
            standardDeviationScale = double.NaN;

            CloneFrom(other);
        }

        #endregion

        #region Properties


        [DataMember(Name = "mk")]
        private TransformationModelKind modelKind;
        public TransformationModelKind ModelKind
        {
            get { return modelKind; }
            set
            {
                this.ThrowIfReadOnly();
                modelKind = value; 
            }
        }

        [DataMember(Name = "o")]
        private Vector2D rotationOrigin;
        public Vector2D RotationOrigin
        {
            get { return rotationOrigin; }
            set { ThrowIfReadOnly(); rotationOrigin = value; }
        }

        [DataMember(Name = "r")]
        private double rotation;
        public double Rotation
        {
            get { return rotation; }
            set { ThrowIfReadOnly(); rotation = value; }
        }

        [DataMember(Name = "t")]
        private Vector2D shift;
        public Vector2D Shift
        {
            get { return shift; }
            set { ThrowIfReadOnly(); shift = value; }
        }

        [DataMember(Name = "s")]
        private double scale;
        public double Scale
        {
            get { return scale; }
            set { ThrowIfReadOnly(); scale = value; }
        }

        [DataMember(Name = "sdo")]
        private Vector2D standardDeviationRotationOrigin;
        public Vector2D StandardDeviationRotationOrigin
        {
            get { return standardDeviationRotationOrigin; }
            set { this.ThrowIfReadOnly(); standardDeviationRotationOrigin = value; }
        }

        [DataMember(Name = "sdr")]
        private double standardDeviationRotation;
        public double StandardDeviationRotation
        {
            get { return standardDeviationRotation; }
            set { ThrowIfReadOnly(); standardDeviationRotation = value; }
        }

        [DataMember(Name = "sdt")]
        private Vector2D standardDeviationShift;
        public Vector2D StandardDeviationShift
        {
            get { return standardDeviationShift; }
            set
            {
                this.ThrowIfReadOnly(); 
                standardDeviationShift = value; 
            }
        }

        [DataMember(Name = "sds")]
        private double standardDeviationScale;
        public double StandardDeviationScale
        {
            get { return standardDeviationScale; }
            set { ThrowIfReadOnly(); standardDeviationScale = value; }
        }

        #endregion

        #region IEquatable<Helmert2D> Members

        public bool Equals(Helmert2D other)
        {
            if(base.Equals((TransformationParam)other))
            {
                return EqualsBuilder.AreEqual(this, other);
            }
            return false;
        }

        #endregion

        #region Overrides of Object

        public override bool Equals(object obj)
        {
            return Equals(obj as Helmert2D);
        }
        public bool Equals(IHelmert2D other)
        {
            return Helmert2DMetadata.AreEqual(this, other);
        }

        /// <summary>
        /// Serves as a hash function for a particular type. 
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object"/>.
        /// </returns>
        /// <filterpriority>2</filterpriority>
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }

        #endregion

        #region AsReadOnly

        public Helmert2D AsReadOnly()
        {
            this.MakeReadOnly();
            return this;
        }

        #endregion

        #region AsConstant

        public Helmert2D AsConstant()
        {
            this.MakeConstant();
            return this;
        }

        #endregion

        #region Static Members

        private static EqualsBuilder<Helmert2D> EqualsBuilder =
            new EqualsBuilder<Helmert2D>()
                .Include(that => that.ModelKind)
                .Include(that => that.RotationOrigin)
                .Include(that => that.Rotation)
                .Include(that => that.Shift)
                .IncludeWithPrecision(that => that.Scale, 12)
                .Include(that => that.StandardDeviationRotationOrigin)
                .Include(that => that.StandardDeviationRotation)
                .Include(that => that.StandardDeviationShift)
                .Include(that => that.StandardDeviationScale)
                .Compile();

        private static HashCodeBuilder<Helmert2D> HashCodeBuilder =
            new HashCodeBuilder<Helmert2D>()
                .Include(that => that.ModelKind)
                .Include(that => that.RotationOrigin)
                .Include(that => that.Rotation)
                .Include(that => that.Shift)
                .IncludeWithPrecision(that => that.Scale, 12)
                .Include(that => that.StandardDeviationRotationOrigin)
                .Include(that => that.StandardDeviationRotation)
                .Include(that => that.StandardDeviationShift)
                .Include(that => that.StandardDeviationScale)
                .Compile();

        #endregion
    }
}
