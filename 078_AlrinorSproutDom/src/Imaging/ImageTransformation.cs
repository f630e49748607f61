using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;

// ReSharper disable once CheckNamespace
namespace Alrinor.Sprout.Dom.Imaging
{
    [Serializable]
    [MetadataType(typeof(ImageTransformationMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed partial class ImageTransformation : DomainObject, IImageTransformation, IEquatable<ImageTransformation>
    {

        private static EqualsBuilder<ImageTransformation> EqualsBuilder;
        private static HashCodeBuilder<ImageTransformation> HashCodeBuilder;

        static ImageTransformation()
        {
            EqualsBuilder = new EqualsBuilder<ImageTransformation>()
                .Include(o => o.CRS)
                .Include(o => o.TransformationParam)
                .Compile();

            HashCodeBuilder = new HashCodeBuilder<ImageTransformation>()
                .Include(o => o.CRS)
                .Include(o => o.TransformationParam)
                .Compile();
        }

        /// <summary>Factory method, which allows simplified object creation.</summary>
        /// <param name="controlPointPairs">Points for computation (ControlPointPairs).</param>
        /// <param name="crs"></param>
        /// <returns>A new instance of the type Alrinor.Sprout.Dom.Imaging.ImageTransformation.</returns>
        public static ImageTransformation Create(List<IControlPointPair> controlPointPairs, ICoordinateReferenceSystem crs)
        {
            var obj = new ImageTransformation()
            {
                ControlPointPairs = controlPointPairs,
                CRS = crs
            };

            var _param = new Affine2D();
            var mat = Matrix3D.Invert(new Matrix3D(1.0, 1.0, 1.0,
                ((IPoint2)controlPointPairs[0].SourcePoint).GetX(),
                ((IPoint2)controlPointPairs[1].SourcePoint).GetX(),
                ((IPoint2)controlPointPairs[2].SourcePoint).GetX(),
                ((IPoint2)controlPointPairs[0].SourcePoint).GetY(),
                ((IPoint2)controlPointPairs[1].SourcePoint).GetY(),
                ((IPoint2)controlPointPairs[2].SourcePoint).GetY()));
            Vector3D vec = new Vector3D(((IPoint2)controlPointPairs[0].DestinationPoint).GetY(),
                ((IPoint2)controlPointPairs[1].DestinationPoint).GetY(),
                ((IPoint2)controlPointPairs[2].DestinationPoint).GetY());
            Vector3D vec2 = new Vector3D(((IPoint2)controlPointPairs[0].DestinationPoint).GetX(),
                ((IPoint2)controlPointPairs[1].DestinationPoint).GetX(),
                ((IPoint2)controlPointPairs[2].DestinationPoint).GetX());

            _param.A = Vector3D.Transform(vec, mat);
            _param.B = Vector3D.Transform(vec2, mat);

            obj.TransformationParam = _param;

            return obj;
        }


        public static ImageTransformation Create(double shiftX, double shiftY, double skewX, double skewY,
            double scaleX, double scaleY)
        {
            if (double.IsNaN(shiftX) || double.IsNaN(shiftY) || double.IsNaN(skewX) || double.IsNaN(skewY) ||
                double.IsNaN(scaleX) || double.IsNaN(scaleY))
            {
                return null;
            }

            ImageTransformation obj = new ImageTransformation();
            Affine2D _param = new Affine2D()
            {
                Barycentre = Vector2D.NaN,
                A = new Vector3D(shiftX, scaleX, skewX),
                B = new Vector3D(shiftY, skewY, scaleY)
            };
            obj.TransformationParam =
                _param; 
            obj.CRS = new CoordinateReferenceSystem(CoordinateReferenceSystem.LocalGrid);

            return obj;
        }

        /// <summary>Initializes a new instance of the <see cref="ImageTransformation"/> class.</summary>
        public ImageTransformation()
        {
            ConstructorHelper();
        }

        private void ConstructorHelper()
        {
            cRS = new CoordinateReferenceSystem();
        }

        /// <summary>Initializes a new instance of the <see cref="ImageTransformation"/> class.</summary>
        /// <param name="other">The object to copy from.</param>
        public ImageTransformation(ImageTransformation other)
        {
            ConstructorHelper();


            CloneFrom(other);
        }

        #region CRS
        [DataMember(Name = "C")]
        private ICoordinateReferenceSystem cRS;

        public ICoordinateReferenceSystem CRS
        {
            get { return cRS; }
            set
            {
                ThrowIfReadOnly();
                NotNullConstraint.ThrowIfNotSatisfied(value);
                cRS = value;
            }
        }
        #endregion
        #region TransformationParam
        [DataMember(Name = "p")]
        private ITransformationParam transformationParam;

        public ITransformationParam TransformationParam
        {
            get { return transformationParam; }
            set
            {
                ThrowIfReadOnly();
                transformationParam = value;
            }
        }
        #endregion
        #region ControlPointPairs
        [DataMember(Name = "cpp")]
        private List<IControlPointPair> controlPointPairs;

        ///<remarks>If this property is not set or contains NULL, this property may be populated by an application 
        /// dependend data mapper when an object of this class is loaded from a database, file or similar.</remarks>
        public List<IControlPointPair> ControlPointPairs
        {
            get { return controlPointPairs; }
            set
            {
                ThrowIfReadOnly();
                controlPointPairs = value;
            }
        }
        #endregion

        #region implemented interface IEquatable<>
        public bool Equals(ImageTransformation other)
        {
            if (other == null || GetType() != other.GetType())
                return false;
            return EqualsBuilder.AreEqual(this, other);
        }
        #endregion
        #region inherited from System.Object
        public override bool Equals(object obj)
        {
            return Equals(obj as ImageTransformation);
        }

        public bool Equals(IImageTransformation other)
        {
            return ImageTransformationMetadata.AreEqual(this, other);
        }

        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, GetType().GetHashCode());
        }
        #endregion

        /// <summary>Makes this object read-only.</summary>
        public ImageTransformation AsReadOnly()
        {
            MakeReadOnly();
            return this;
        }

        /// <summary>Makes this object constant.</summary>
        public ImageTransformation AsConstant()
        {
            MakeConstant();
            return this;
        }

        public ImageTransformation CreateWritableClone()
        {
            return new ImageTransformation(this);
        }
    }
}
