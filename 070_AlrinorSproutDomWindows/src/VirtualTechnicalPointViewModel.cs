using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Averaging;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Utility;
namespace Alrinor.Sprout.Dom.Windows
{
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[MetadataType(typeof(TechnicalPointMetadata))]
	public class VirtualTechnicalPointViewModel : VirtualGroupableViewModel, ITechnicalPoint, IPoint3, IPoint2, IShape, IEquatable<IPoint2>, IIntersectable, IEquatable<IPoint3>, IGroupable, IMetadataProvider, IEquatable<IGroupable>, IEquatable<ITechnicalPoint>, ITechnicalPointViewModel, IHaveCoordinateDisplayManager
	{
		private IAbstractPoint abstractPoint;

		private PointRole pointRole;

		private Lazy<EnumViewModel> pointRoleViewModel;

		private TechnicalPointFlags pointFlags;

		private DateTime dateTime;

		private IPosition position;

		private Alrinor.Sprout.Dom.Averaging.AveragingUsage averagingUsage;

		private Lazy<EnumViewModel> averagingUsageViewModel;

		private IPointInfo info;

		private IAdjustedPointResult adjustedResult;

		private IGNSSProcessingPointResult gNSSProcessingResult;

		private IGNSSPppMeasurementInfo gNSSPppMeasurementInfo;

		private bool canCreateControl;

		private CoordinateDisplayManager coordinateDisplayManager;

		private object displayLayer;

		private List<IImage> images;

		private bool isEnabled;

		private IImage selectedImage;

		public VirtualTechnicalPointViewModel(VirtualTechnicalPoint boxedObject)
			: this()
		{
			if (boxedObject == null)
			{
				throw new ArgumentNullException("boxedObject");
			}
			BoxedObject = boxedObject;
		}

		protected VirtualTechnicalPointViewModel()
		{
			images = new List<IImage>();
			isEnabled = true;
			pointRoleViewModel = new Lazy<EnumViewModel>(CreatePointRoleViewModel);
			position = (IPosition)SproutDomainViewModel.Box(new Position(), base.BoxingContext);
			averagingUsageViewModel = new Lazy<EnumViewModel>(CreateAveragingUsageViewModel);
		}

		public IAbstractPoint AbstractPoint
		{
			get
			{
				return abstractPoint;
			}
			set
			{
				if (value != abstractPoint)
				{
					abstractPoint = value;
					RaisePropertyChangedEvent("AbstractPoint");
				}
			}
		}

		public PointRole PointRole
		{
			get
			{
				return pointRole;
			}
			set
			{
				pointRole = value;
				RaisePropertyChangedEvent("PointRole");
				if (pointRoleViewModel.IsValueCreated)
				{
					pointRoleViewModel.Value.Value = pointRole;
				}
			}
		}

		public EnumViewModel PointRoleViewModel
		{
			get
			{
				return pointRoleViewModel.Value;
			}
		}

		public TechnicalPointFlags PointFlags
		{
			get
			{
				return pointFlags;
			}
			set
			{
				if (!object.Equals(value, pointFlags))
				{
					pointFlags = value;
					RaisePropertyChangedEvent("PointFlags");
				}
			}
		}

		public DateTime DateTime
		{
			get
			{
				return dateTime;
			}
			set
			{
				if (!object.Equals(value, dateTime))
				{
					dateTime = value;
					RaisePropertyChangedEvent("DateTime");
				}
			}
		}

		public IPosition Position
		{
			get
			{
				return position;
			}
			set
			{
				if (value != position)
				{
					position = value;
					RaisePropertyChangedEvent("Position");
				}
			}
		}

		public Alrinor.Sprout.Dom.Averaging.AveragingUsage AveragingUsage
		{
			get
			{
				return averagingUsage;
			}
			set
			{
				averagingUsage = value;
				RaisePropertyChangedEvent("AveragingUsage");
				if (averagingUsageViewModel.IsValueCreated)
				{
					averagingUsageViewModel.Value.Value = averagingUsage;
				}
			}
		}

		public EnumViewModel AveragingUsageViewModel
		{
			get
			{
				return averagingUsageViewModel.Value;
			}
		}

		public IPointInfo Info
		{
			get
			{
				return info;
			}
			set
			{
				if (value != info)
				{
					info = value;
					RaisePropertyChangedEvent("Info");
				}
			}
		}

		public IAdjustedPointResult AdjustedResult
		{
			get
			{
				return adjustedResult;
			}
			set
			{
				if (value != adjustedResult)
				{
					adjustedResult = value;
					RaisePropertyChangedEvent("AdjustedResult");
				}
			}
		}

		public IGNSSProcessingPointResult GNSSProcessingResult
		{
			get
			{
				return gNSSProcessingResult;
			}
			set
			{
				if (value != gNSSProcessingResult)
				{
					gNSSProcessingResult = value;
					RaisePropertyChangedEvent("GNSSProcessingResult");
				}
			}
		}

		public IGNSSPppMeasurementInfo GNSSPppMeasurementInfo
		{
			get
			{
				return gNSSPppMeasurementInfo;
			}
			set
			{
				if (value != gNSSPppMeasurementInfo)
				{
					gNSSPppMeasurementInfo = value;
					RaisePropertyChangedEvent("GNSSPppMeasurementInfo");
				}
			}
		}

		public bool Equals(ITechnicalPoint other)
		{
			return TechnicalPointMetadata.AreEqual(this, other);
		}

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

		private void UpdateAveragingUsage(object sender, PropertyChangedEventArgs e)
		{
			averagingUsage = (Alrinor.Sprout.Dom.Averaging.AveragingUsage)averagingUsageViewModel.Value.Value;
			RaisePropertyChangedEvent("AveragingUsage");
		}

		private EnumViewModel CreateAveragingUsageViewModel()
		{
			EnumViewModel enumViewModel = new EnumViewModel(typeof(Alrinor.Sprout.Dom.Averaging.AveragingUsage), averagingUsage);
			enumViewModel.PropertyChanged += UpdateAveragingUsage;
			return enumViewModel;
		}

		public bool CanCreateControl
		{
			get
			{
				return canCreateControl;
			}
			set
			{
				if (!object.Equals(canCreateControl, value))
				{
					canCreateControl = value;
					RaisePropertyChangedEvent("CanCreateControl");
				}
			}
		}

		public CoordinateDisplayManager CoordinateDisplayManager
		{
			get
			{
				return coordinateDisplayManager ?? (coordinateDisplayManager = new CoordinateDisplayManager());
			}
		}

		public IImage CurrentImage
		{
			get
			{
				return selectedImage ?? (selectedImage = images.FirstOrDefault());
			}
			set
			{
				if (!Equals(selectedImage, value))
				{
					selectedImage = value;
					RaisePropertyChangedEvent("CurrentImage");
				}
			}
		}

		public object DisplayLayer
		{
			get
			{
				return displayLayer;
			}
			set
			{
				if (!Equals(displayLayer, value))
				{
					displayLayer = value;
					RaisePropertyChangedEvent("DisplayLayer");
				}
			}
		}

		public bool HasImages
		{
			get
			{
				return images.Count > 0;
			}
		}

		public List<IImage> Images
		{
			get
			{
				return images;
			}
			set
			{
				if (!object.Equals(value, images))
				{
					images = value;
					RaisePropertyChangedEvent("Images");
					RaisePropertyChangedEvent("CurrentImage");
					RaisePropertyChangedEvent("HasImages");
				}
			}
		}

		public bool IsEnabled
		{
			get
			{
				return isEnabled;
			}
			set
			{
				isEnabled = value;
				RaisePropertyChangedEvent("IsEnabled");
			}
		}

		public override bool IsValid
		{
			get
			{
				if (base.IsValid)
				{
					if (position.IsGrid() && !position.HasXYOrZ())
					{
						return false;
					}
					if (position.IsEllipsoidal() && !position.HasXY())
					{
						return false;
					}
					if (position.IsCartesian() && !position.HasXYZ())
					{
						return false;
					}
					if (position.IsVertical() && (!position.HasZ() || !double.IsNaN(position.GetX()) || !double.IsNaN(position.GetY())))
					{
						return false;
					}
					return true;
				}
				return false;
			}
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
			return position.Equals(other);
		}

		public bool Equals(IPoint3 other)
		{
			return position.Equals(other);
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
			RaisePropertyChangedEvent(propertyName);
		}

		double? IIntersectable.Intersects(ref Ray3 ray, double tolerance, out double distanceToRay)
		{
			return position.Intersects(ref ray, tolerance, out distanceToRay);
		}

		IPoint3 IPoint3.Clone(double x, double y, double z, DimensionKind dimension)
		{
			return new VirtualTechnicalPointViewModel((VirtualTechnicalPoint)((IPoint3)base.BoxedObject).Clone(x, y, z, dimension));
		}

		void IShape.ExtendBoundingBox(ref AxisAlignedBox existingBoundingBox)
		{
			position.ExtendBoundingBox(ref existingBoundingBox);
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
			if (!equalityComparer.Equals(point, this))
			{
				return this;
			}
			return null;
		}

		void IShape.Transform(ref Matrix4D transform)
		{
			position.Transform(ref transform);
		}

		void IShape.Transform(ref Matrix4D transform, TransformationContext context)
		{
			position.Transform(ref transform, context);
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
