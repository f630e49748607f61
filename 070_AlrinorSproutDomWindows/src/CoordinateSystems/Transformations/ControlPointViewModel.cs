using System;
using System.Collections.Generic;
using System.ComponentModel;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;

namespace Alrinor.Sprout.Dom.Windows.CoordinateSystems.Transformations
{
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(ControlPointMetadata))]
    public class ControlPointViewModel : SproutDomainViewModel, IControlPoint, IEquatable<IPoint2>, IEquatable<IPoint3>
    {   
        private string pointId;  
        private readonly Lazy<EnumViewModel> pointRoleViewModel;  
        private PointRole pointRole;  
        private DateTime dateTime;  
        private IPosition position;  

        public ControlPointViewModel(ControlPoint boxedObject) : this()
        {
            if (boxedObject == null)
                throw new ArgumentNullException("boxedObject");
            //Associate view model with the domain object
            base.BoxedObject = boxedObject;
        }
        public string PointId
        {		    
            get { return this.pointId; }
            set
            {
                if (value == this.pointId)
                    return;
                this.pointId = value; 
               RaisePropertyChangedEvent("PointId");
            }
        }

        public EnumViewModel PointRoleViewModel => pointRoleViewModel.Value;

        public PointRole PointRole
        {		    
            get { return this.pointRole; }
            set
            {
                this.pointRole = value; 
               RaisePropertyChangedEvent("PointRole");
                if (pointRoleViewModel.IsValueCreated)
                    pointRoleViewModel.Value.Value = pointRole;
            }
        }
        public DateTime DateTime
        {		    
            get { return this.dateTime; }
            set
            {
                if (Equals(value, this.dateTime))
                    return;
                this.dateTime = value; 
               RaisePropertyChangedEvent(nameof(DateTime));
            }
        }
        public IPosition Position
        {		    
            get { return this.position; }
            set
            {
                if (value == this.position)
                    return;
                this.position = value; 
               RaisePropertyChangedEvent("Position");
            }
        }  


        protected ControlPointViewModel() : base()
        {
            pointRoleViewModel = new Lazy<EnumViewModel>(CreatePointRoleViewModel);
            //Initialize composite view model instances with default values
            position = (IPosition)Box(new Position(), BoxingContext);
        }
       
        public bool Equals(IControlPoint other) => ControlPointMetadata.AreEqual(this, other);
        private void UpdatePointRole(object sender, PropertyChangedEventArgs e)
        {
            pointRole = (PointRole)pointRoleViewModel.Value.Value;
            RaisePropertyChangedEvent("PointRole");
        }
        private EnumViewModel CreatePointRoleViewModel()
        {
            EnumViewModel enumViewModel = new EnumViewModel(typeof(PointRole), pointRole);
            enumViewModel.PropertyChanged += UpdatePointRole;
            return enumViewModel;
        }
        public double this[int index]
        {
            get
            {
                switch (index)
                {
                    case 0:
                        return GetX();
                    case 1:
                        return GetY();
                    case 2:
                        return GetZ();
                    default:
                        throw new IndexOutOfRangeException();
                }
            }
        }

        public bool Equals(IPoint2 other)
        {
            return ((IEquatable<IPoint2>)position).Equals(other);
        }

        public bool Equals(IPoint3 other)
        {
            return ((IEquatable<IPoint3>)position).Equals(other);
        }

        public double GetX()
        {
            return position.GetX();
        }

        public double GetY()
        {
            return position.GetY();
        }

        public double GetZ()
        {
            return position.GetZ();
        }

        double? IIntersectable.Intersects(ref Ray3 ray, double tolerance, out double distanceToRay)
        {
            return ((IIntersectable)position).Intersects(ref ray, tolerance, out distanceToRay);
        }

        IPoint3 IPoint3.Clone(double x, double y, double z, DimensionKind dimension)
        {
            return new ControlPointViewModel((ControlPoint)((IPoint3)BoxedObject).Clone(x, y, z, dimension));
        }

        void IShape.ExtendBoundingBox(ref AxisAlignedBox existingBoundingBox)
        {
            ((IShape)position).ExtendBoundingBox(ref existingBoundingBox);
        }

        AxisAlignedBox IShape.GetBoundingBox()
        {
            return position.GetBoundingBox();
        }

        IEnumerable<IPoint3> IShape.GetConstructionVertices()
        {
            yield return this;
        }

        DimensionKind IShape.GetDimension()
        {
            return position.GetDimension();
        }

        bool IShape.ReConstruct()
        {
            return false;
        }

        IShape IShape.RemovePoint(IPoint3 point, IEqualityComparer<IPoint3> equalityComparer)
        {
            if ((object)point == null)
                return this;

            if (equalityComparer is null)
            {
                throw new ArgumentNullException(nameof(equalityComparer));
            }

            if (equalityComparer.Equals(point, this))
                return null;

            return this;
        }

        void IShape.Transform(ref Matrix4D transform)
        {
            ((IShape)position).Transform(ref transform);
        }

        void IShape.Transform(ref Matrix4D transform, TransformationContext context)
        {
            ((IShape)position).Transform(ref transform, context);
        }

        bool IShape.Transform(IShapeTransform shapeTransform)
        {
            return position.Transform(shapeTransform);
        }

        bool IShape.Transform(IShapeTransform shapeTransform, TransformationContext context)
        {
            return position.Transform(shapeTransform, context);
        }
    }
}
