#region Copyright

/*
* THIS IS AUTO-GENERATED CODE!
* DO NOT CHECK IT IN, BUT ADAPT THE APPLICATION'S MODEL XML.
* CHECK IN THE MODEL XML AND THE GENERATOR CONFIGURATION XML 
* THAT IS INPUT TO THE CODE GENERATOR.
*/
#endregion

//------------------------- Parameter list warning ---------------------------//
#pragma warning disable 1570

using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using Alrinor.Sprout.Utility;

using Alrinor.Sprout.Extensions;

using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Model.Constraints;

using System.Security;

using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Dom.CoordinateSystems.Transformations
{
    /// <summary>
    /// Represents a combination of the target coordinates of a control point and their associated 
    /// standard deviation (measure of uncertainty)
    /// </summary>
    [Serializable]
    [MetadataType(typeof(ControlPointMetadata))]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class ControlPoint : DomainObject, IControlPoint
    {
        #region Attributes

        /// <summary>
        /// Backing field for the PointId property
        /// Unique identifier of the control point
        /// </summary>
        [DataMember(Name = "pid")]
        private string pointId;

        /// <summary>
        /// Backing field for the PointRole property
        /// Defines the role of the point (see <see cref="PointRole"/>)
        /// </summary>
        [DataMember(Name = "pr")]
        private Alrinor.Sprout.Dom.PointRole pointRole;

        /// <summary>
        /// Backing field for the DateTime property
        /// Creation time and date of the point
        /// </summary>
        [DataMember(Name = "dt")]
        private System.DateTime dateTime;

        /// <summary>
        /// Backing field for the Position property
        /// Position of the control point
        /// </summary>
        [DataMember(Name = "P")]
        private IPosition position;
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of <see cref="ControlPoint"/>
        /// </summary>
        public ControlPoint()
        {
            position = new Position();
        }

        /// <summary>
        /// Initializes a new instance of <see cref="ControlPoint"/> with copy semantics
        /// </summary>
        /// <param name="other">Object to be copied</param>
        public ControlPoint(Alrinor.Sprout.Dom.CoordinateSystems.Transformations.ControlPoint other)
        {
            position = new Position();
            this.CloneFrom(other);
        }

        /// <summary>
        /// Initializes a new instance of <see cref="ControlPoint"/> with copy semantics
        /// </summary>
        /// <param name="controlPoint">Object implementing <see cref="IControlPoint"/> to be copied</param>
        /// <exception cref="ArgumentNullException">Thrown when <paramref name="controlPoint"/> is <see lang="null"/></exception>
        public ControlPoint(IControlPoint controlPoint)
        {
            position = new Position();
            if (controlPoint == null)
            {
                throw new ArgumentNullException("controlPoint");
            }

            this.PointId = controlPoint.PointId;
            this.PointRole = controlPoint.PointRole;
            this.DateTime = controlPoint.DateTime;
            this.Position = new Position((IPosition)controlPoint.Position);
        }
        /// <summary>
        /// Initializes a new instance of <see cref="ControlPoint"/> from a technical point: its point id, role, time and a copy of its position
        /// </summary>
        /// <param name="technicalPoint">The point the control point stands for</param>
        public ControlPoint(ITechnicalPoint technicalPoint)
        {
            position = new Position();
            if (technicalPoint == null)
            {
                throw new ArgumentNullException("technicalPoint");
            }

            this.PointId = technicalPoint.PointId();
            this.PointRole = technicalPoint.PointRole;
            this.DateTime = technicalPoint.DateTime;
            if (technicalPoint.Position != null)
            {
                this.Position = new Position(technicalPoint.Position);
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the value of <see cref="pointId"/>.
        /// </summary>
        /// <value>Description to be added.</value>
        /// <exception cref="InvalidOperationException">
        /// Thrown when <see cref="DomainObject.IsReadOnly"/> is true.
        /// </exception>
        public string PointId
        {

            get { return this.pointId; }

            set
            {
                this.ThrowIfReadOnly();

                this.pointId = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of <see cref="pointRole"/>.
        /// </summary>
        /// <value>Description to be added.</value>
        /// <exception cref="InvalidOperationException">
        /// Thrown when <see cref="DomainObject.IsReadOnly"/> is true.
        /// </exception>
        public Alrinor.Sprout.Dom.PointRole PointRole
        {

            get { return this.pointRole; }

            set
            {
                this.ThrowIfReadOnly();

                this.pointRole = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of <see cref="dateTime"/>.
        /// </summary>
        /// <value>Description to be added.</value>
        /// <exception cref="InvalidOperationException">
        /// Thrown when <see cref="DomainObject.IsReadOnly"/> is true.
        /// </exception>
        public System.DateTime DateTime
        {

            get { return this.dateTime; }

            set
            {
                this.ThrowIfReadOnly();

                this.dateTime = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of <see cref="position"/>.
        /// </summary>
        /// <value>Description to be added.</value>
        /// <exception cref="InvalidOperationException">
        /// Thrown when <see cref="DomainObject.IsReadOnly"/> is true.
        /// </exception>
        public IPosition Position
        {

            get { return this.position; }

            set
            {
                this.ThrowIfReadOnly();

                NotNullConstraint.ThrowIfNotSatisfied(value);

                this.position = value;
            }
        }
        #endregion

        #region Equals, GetHashCode

        // The EqualsBuilder and the HashCodeBuilder are created as static instances. 
        // This avoids that the builder has to examine the properties again and again 
        // for every invocation of GetHashCode or Equals.

        private static EqualsBuilder<ControlPoint> EqualsBuilder =
            Alrinor.Sprout.Utility.EqualsBuilder
                .ForFinalClass<ControlPoint>()
                .AddProperty("PointId", o => o.PointId)
                .AddProperty("PointRole", o => o.PointRole)
                .AddProperty("DateTime", o => o.DateTime)
                .AddProperty("Position", o => o.Position)
                .CreateDelegate();

        private static HashCodeBuilder<ControlPoint> HashCodeBuilder =
            Alrinor.Sprout.Utility.HashCodeBuilder
                .ForFinalClass<ControlPoint>()
                .AddProperty("PointId", o => o.PointId)
                .AddProperty("DateTime", o => o.DateTime)
                .CreateDelegate();

        /// <inheritdoc />
        public bool Equals(Alrinor.Sprout.Dom.CoordinateSystems.Transformations.ControlPoint other)
        {
            if ((object)other == null)
            {
                return false;
            }

            return object.ReferenceEquals(this, other) || (other.GetType() == this.GetType() && EqualsBuilder.AreEqual(this, other));
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            return this.Equals(obj as Alrinor.Sprout.Dom.CoordinateSystems.Transformations.ControlPoint);
        }

        /// <inheritdoc />
        public bool Equals(IControlPoint other)
        {
            return Alrinor.Sprout.Dom.CoordinateSystems.Transformations.ControlPointMetadata.AreEqual(this, other);
        }

        #endregion

        /// <inheritdoc />
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, this.GetType().GetHashCode());
        }

        /// <summary>
        /// Makes this domain object and all other domain objects that it refers to read-only.
        /// </summary>
        /// <returns>Returns the updated object for convenience.</returns>
        public Alrinor.Sprout.Dom.CoordinateSystems.Transformations.ControlPoint AsReadOnly()
        {
            this.MakeReadOnly();
            return this;
        }

        /// <summary>
        /// Makes this domain object and all other domain objects that it refers to read-only and constant.
        /// </summary>
        /// <returns>Returns the updated object for convenience.</returns>
        public Alrinor.Sprout.Dom.CoordinateSystems.Transformations.ControlPoint AsConstant()
        {
            this.MakeConstant();
            return this;
        }

        /// <summary>
        /// Creates a deep clone of this domain object.
        /// </summary>
        /// <returns>A modifiable deep clone of this domain object.</returns>
        public Alrinor.Sprout.Dom.CoordinateSystems.Transformations.ControlPoint CreateWritableClone()
        {
            return new Alrinor.Sprout.Dom.CoordinateSystems.Transformations.ControlPoint(this);
        }

        #region IPoint3, IShape implementation

        /// <inheritdoc />
        public double this[int index]
        {
            get
            {
                switch (index)
                {
                    case 0:
                        return this.GetX();

                    case 1:
                        return this.GetY();

                    case 2:
                        return this.GetZ();

                    default:
                        throw new IndexOutOfRangeException();
                }
            }
        }

        /// <inheritdoc />
        public bool Equals(Alrinor.Sprout.Geometry.Contracts.IPoint2 other)
        {
            return ((IEquatable<Alrinor.Sprout.Geometry.Contracts.IPoint2>)position).Equals(other);
        }

        /// <inheritdoc />
        public bool Equals(Alrinor.Sprout.Geometry.Contracts.IPoint3 other)
        {
            return ((IEquatable<Alrinor.Sprout.Geometry.Contracts.IPoint3>)position).Equals(other);
        }

        /// <inheritdoc />
        public double GetX()
        {
            return position.GetX();
        }

        /// <inheritdoc />
        public double GetY()
        {
            return position.GetY();
        }

        /// <inheritdoc />
        public double GetZ()
        {
            return position.GetZ();
        }

        Alrinor.Sprout.Geometry.Contracts.IPoint3 Alrinor.Sprout.Geometry.Contracts.IPoint3.Clone(double x, double y, double z, DimensionKind dimension)
        {
            return new ControlPoint(this) { position = new Position(position, x, y, z, dimension) };
        }

#pragma warning disable 1591
        void Alrinor.Sprout.Geometry.Contracts.IShape.ExtendBoundingBox(ref AxisAlignedBox existingBoundingBox)
#pragma warning restore 1591
        {
            ((IShape)position).ExtendBoundingBox(ref existingBoundingBox);
        }

#pragma warning disable 1591
        AxisAlignedBox Alrinor.Sprout.Geometry.Contracts.IShape.GetBoundingBox()
#pragma warning restore 1591
        {
            return ((IShape)position).GetBoundingBox();
        }

#pragma warning disable 1591
        IEnumerable<IPoint3> Alrinor.Sprout.Geometry.Contracts.IShape.GetConstructionVertices()
#pragma warning restore 1591
        {
            yield return this;
        }

#pragma warning disable 1591
        DimensionKind Alrinor.Sprout.Geometry.Contracts.IShape.GetDimension()
#pragma warning restore 1591
        {
            return ((IShape)position).GetDimension();
        }

#pragma warning disable 1591
        double? Alrinor.Sprout.Geometry.Contracts.IIntersectable.Intersects(ref Ray3 ray, double tolerance, out double distanceToRay)
#pragma warning restore 1591
        {
            return ((IIntersectable)position).Intersects(ref ray, tolerance, out distanceToRay);
        }

#pragma warning disable 1591
        IShape Alrinor.Sprout.Geometry.Contracts.IShape.RemovePoint(IPoint3 point, IEqualityComparer<IPoint3> equalityComparer)
#pragma warning restore 1591
        {
            if (point == null)
            {
                return this;
            }
            if (equalityComparer == null)
            {
                throw new ArgumentNullException("equalityComparer");
            }

            if (equalityComparer.Equals(point, this))
            {
                return null;
            }
            return this;
        }

#pragma warning disable 1591
        void Alrinor.Sprout.Geometry.Contracts.IShape.Transform(ref Matrix4D transform)
#pragma warning restore 1591
        {
            ((IShape)position).Transform(ref transform);
        }

#pragma warning disable 1591
        void Alrinor.Sprout.Geometry.Contracts.IShape.Transform(ref Matrix4D transform, TransformationContext context)
#pragma warning restore 1591
        {
            ((IShape)position).Transform(ref transform, context);
        }

#pragma warning disable 1591
        bool Alrinor.Sprout.Geometry.Contracts.IShape.Transform(IShapeTransform shapeTransform)
#pragma warning restore 1591
        {
            return ((IShape)position).Transform(shapeTransform);
        }

#pragma warning disable 1591
        bool Alrinor.Sprout.Geometry.Contracts.IShape.Transform(IShapeTransform shapeTransform, TransformationContext context)
#pragma warning restore 1591
        {
            return ((IShape)position).Transform(shapeTransform, context);
        }

#pragma warning disable 1591
        bool Alrinor.Sprout.Geometry.Contracts.IShape.ReConstruct()
#pragma warning restore 1591
        {
            return false;
        }

        #endregion
    }
}
