using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Dom.Averaging;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Windows.Properties;
using Alrinor.Sprout.Dom.Windows.Stakeout.Applications;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using DimensionKind = Alrinor.Sprout.Geometry.Contracts.DimensionKind;

namespace Alrinor.Sprout.Dom.Windows
{
    [MetadataType(typeof (TechnicalPointMetadata))]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public partial class TechnicalPointViewModel : GroupableViewModel, ITechnicalPointViewModel
    {
        #region Fields

        private IPointInfo info;

        private IAdjustedPointResult adjustedResult;

        private IGNSSProcessingPointResult gNSSProcessingResult;

        private IGNSSPppMeasurementInfo gNSSPppMeasurementInfo;

        private IImage selectedImage;

        private string annotation1;

        private string annotation2;

        private string annotation3;

        private string annotation4;
        #endregion

        #region Constructors and Destructors

        public TechnicalPointViewModel(TechnicalPoint boxedObject)
            : this()
        {
            if (boxedObject == null)
            {
                throw new ArgumentNullException(nameof(boxedObject));
            }

            BoxedObject = boxedObject;
        }

        protected TechnicalPointViewModel()
        {
            this.images = new List<IImage>();
            this.isEnabled = true;

            this.position = (IPosition)SproutDomainViewModel.Box(new Position(), this.BoxingContext);
            this.pointRoleViewModel = new Lazy<EnumViewModel>(CreatePointRoleViewModel);
            this.averagingUsageViewModel = new Lazy<EnumViewModel>(this.CreateAveragingUsageViewModel);
        }
        #endregion

        #region Public Properties

        public string Annotation1
        {
            get
            {
                return this.annotation1;
            }
            set
            {
                this.annotation1 = value;
            }
        }

        public string Annotation2
        {
            get
            {
                return this.annotation2;
            }
            set
            {
                this.annotation2 = value;
            }
        }

        public string Annotation3
        {
            get
            {
                return this.annotation3;
            }
            set
            {
                this.annotation3 = value;
            }
        }

        public string Annotation4
        {
            get
            {
                return this.annotation4;
            }
            set
            {
                this.annotation4 = value;
            }
        }

        private IAbstractPoint abstractPoint;
        public IAbstractPoint AbstractPoint
        {
            get
            {
                return this.abstractPoint;
            }
            set
            {
                if (value != this.abstractPoint)
                {
                    this.abstractPoint = value;
                    this.RaisePropertyChangedEvent(nameof(AbstractPoint));
                }
            }
        }

        private bool canCreateControl;

        public bool CanCreateControl
        {
            get
            {
                return this.canCreateControl;
            }
            set
            {
                if (this.canCreateControl != value)
                {
                    this.canCreateControl = value;
                    this.RaisePropertyChangedEvent(nameof(this.CanCreateControl));
                }
            }
        }

        public string CondensedAnnotations => GetCondensedAnnotations();

        private CoordinateDisplayManager coordinateDisplayManager;

        public CoordinateDisplayManager CoordinateDisplayManager
        {
            get
            {
                return this.coordinateDisplayManager ?? (this.coordinateDisplayManager = new CoordinateDisplayManager());
            }
        }

        public IImage CurrentImage
        {
            get
            {
                return this.selectedImage ?? (this.selectedImage = images.FirstOrDefault());
            }
            set
            {
                if (!Equals(this.selectedImage, value))
                {
                    this.selectedImage = value;
                    this.RaisePropertyChangedEvent(nameof(this.CurrentImage));
                }
            }
        }

        private object displayLayer;

        public object DisplayLayer
        {
            get
            {
                return this.displayLayer;
            }
            set
            {
                if (Equals(this.displayLayer, value))
                {
                    return;
                }

                this.displayLayer = value;
                this.RaisePropertyChangedEvent(nameof(this.DisplayLayer));
            }
        }

        public bool HasImages
        {
            get
            {
                return this.Images.Count > 0;
            }
        }

        public bool HasVirtualAbstractPoint
        {
            get
            {
                return this.AbstractPoint is VirtualAbstractPointViewModel;
            }
        }

        private List<IImage> images;

        public List<IImage> Images
        {
            get
            {
                return images;
            }
            set
            {
                if (!Equals(value, images))
                {
                    images = value;
                    this.RaisePropertyChangedEvent(nameof(this.Images));
                    this.RaisePropertyChangedEvent(nameof(this.CurrentImage));
                    this.RaisePropertyChangedEvent(nameof(this.HasImages));
                }
            }
        }

        private bool isEnabled;

        public bool IsEnabled
        {
            get
            {
                return this.isEnabled;
            }
            set
            {
                this.isEnabled = value;
                this.RaisePropertyChangedEvent(nameof(this.IsEnabled));
            }
        }

        public override bool IsValid
        {
            get
            {
                if (!base.IsValid)
                {
                    return false;
                }
                if (this.position.IsGrid() && !this.position.HasXYOrZ())
                {
                    return false;
                }
                if (this.position.IsEllipsoidal() && !this.position.HasXY())
                {
                    return false;
                }
                if (this.position.IsCartesian() && !this.position.HasXYZ())
                {
                    return false;
                }
                if (!this.position.IsVertical())
                {
                    return true;
                }
                if (!this.position.HasZ())
                {
                    return false;
                }
                return double.IsNaN(this.position.GetX()) && double.IsNaN(this.position.GetY());
            }
        }

        private string lineworksRole;

        public string LineworksRole
        {
            get
            {
                return lineworksRole;
            }
            set
            {
                lineworksRole = value;
            }
        }

        private string note;

        public string Note
        {
            get
            {
                return this.note;
            }
            set
            {
                this.note = value;
            }
        }

        private string overlayShapeId;

        public string OverlayShapeId
        {
            get
            {
                return this.overlayShapeId;
            }
            set
            {
              this.overlayShapeId = value;
            }
        }

        public string Source
        {
            get
            {
                var source = this.DataSource;
                return source != null ? source.Name : null;
            }
        }

        private StakeoutResultViewModel stakeoutResultViewModel;

        public StakeoutResultViewModel StakeoutResult
        {
            get
            {
                return stakeoutResultViewModel;
            }
            set
            {
                if (!Equals(stakeoutResultViewModel, value))
                {
                    stakeoutResultViewModel = value;
                    this.RaisePropertyChangedEvent($"{nameof(StakeoutResult)}");
                }
            }
        }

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

        #endregion

        #region Public Methods and Operators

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

        public void Refresh(string propertyName)
        {
            this.RaisePropertyChangedEvent(propertyName);
        }

        #endregion

        #region Explicit Interface Methods

        double? IIntersectable.Intersects(ref Ray3 ray, double tolerance, out double distanceToRay)
        {
            return ((IIntersectable)position).Intersects(ref ray, tolerance, out distanceToRay);
        }

        IPoint3 IPoint3.Clone(double x, double y, double z, DimensionKind dimension)
        {
            return new TechnicalPointViewModel((TechnicalPoint)((IPoint3)this.BoxedObject).Clone(x, y, z, dimension));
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
            if (point == null)
            {
                return this;
            }
            if (equalityComparer == null)
            {
                throw new ArgumentNullException("equalityComparer");
            }
            return equalityComparer.Equals(point, this) ? null : this;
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
            return ((IShape)position).Transform(shapeTransform);
        }

        bool IShape.Transform(IShapeTransform shapeTransform, TransformationContext context)
        {
            return ((IShape)position).Transform(shapeTransform, context);
        }

        #endregion

        #region Private Methods

        private string GetCondensedAnnotations()
        {
            var result = new StringBuilder();

            if (!string.IsNullOrEmpty(this.Annotation1))
            {
                result.Append("[");
                result.Append(this.Annotation1);
                result.Append("]");
            }

            if (!string.IsNullOrEmpty(this.Annotation2))
            {
                result.Append("[");
                result.Append(this.Annotation2);
                result.Append("]");
            }

            if (!string.IsNullOrEmpty(this.Annotation3))
            {
                result.Append("[");
                result.Append(this.Annotation3);
                result.Append("]");
            }

            if (!string.IsNullOrEmpty(this.Annotation4))
            {
                result.Append("[");
                result.Append(this.Annotation4);
                result.Append("]");
            }

            return result.Length == 0
                ? Resources.Dash
                : result.ToString();
        }
        #endregion
    }
}
