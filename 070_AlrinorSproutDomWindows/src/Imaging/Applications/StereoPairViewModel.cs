using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using JetBrains.Annotations;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.Applications;
using static Alrinor.Sprout.Dom.Imaging.Image;
using Alrinor.Sprout.Dom.Windows.Properties;
using Alrinor.Sprout.Geomatics;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Workspace;
using DomResources = Alrinor.Sprout.Dom.Properties.Resources;

namespace Alrinor.Sprout.Dom.Windows.Imaging.Applications
{
	[System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[MetadataType(typeof(StereoPairMetadata))]
	public partial class StereoPairViewModel : SproutDomainViewModel, IValidationRuleProvider, IContainsExtendedDomainObject, IStereoPair
	{
		private bool canSelectIntersectionMode;

		private IImage currentImage;

		private IImageObservation currentObservation;

		private HashSet<string> existingNames;

		private ExtendedDomainObjectProvider extendedDomainObjectProvider;

		private IImageGroup imageGroup;

		private Lazy<MvsApplicationUsageKind> mvsApplicationUsageKind;

		private readonly EnumViewModel po;

		public bool CanSelectIntersectionMode 
		{
			get 
			{
				return canSelectIntersectionMode;
			} 
			set 
			{
				if (canSelectIntersectionMode != value)
				{
					canSelectIntersectionMode = value;
					RaisePropertyChangedEvent(nameof(CanSelectIntersectionMode));
				}
			}
		}

		public IImage CurrentImage
		{
			get
			{
				IImage result;
				if (currentImage == null)
				{
					IImage iImage = Images.FirstOrDefault();
					currentImage = iImage;
					result = iImage;
				}
				else
				{
					result = currentImage;
				}
				return result;
			}
			set
			{
				currentImage = value;
				currentObservation = null;
				RaisePropertyChangedEvent("CurrentImage");
				RaisePropertyChangedEvent("CurrentObservation");
			}
		}

		[CanBeNull]
		public IImageObservation CurrentObservation
		{
			get
			{
				if (currentObservation == null && CurrentImage != null)
				{
					currentObservation = ImageObservations.FirstOrDefault((IImageObservation imageObservation) => EntityAwareEqualityComparer<IImage>.Instance.Equals(currentImage.ImageKind == ImageKind.Panorama ? imageObservation.Panorama : imageObservation.Image, currentImage));
				}
				return currentObservation;
			}
		}

		[CanBeNull]
		public ExtendedDomainObject Extended => ExtendedDomainObjectProvider.Extended;

		[CanBeNull]
		public Func<ExtendedDomainObject> ExtendedDomainObjectFactory
		{
			get
			{
				return ExtendedDomainObjectProvider.ExtendedDomainObjectFactory;
			}
			set
			{
				ExtendedDomainObjectProvider.ExtendedDomainObjectFactory = value;
			}
		}

		public IImageGroup ImageGroup 
		{
			get 
			{
				return imageGroup;
			} 
			set 
			{
				imageGroup = value;
				currentImage = null;
				currentObservation = null;
				mvsApplicationUsageKind = new Lazy<MvsApplicationUsageKind>(() =>
				{
					var mvsApplication = imageGroup?.MvsApplication;
					if (mvsApplication == null)
					{
						return MvsApplicationUsageKind.Undefined;
					}
					var groundControlPoints = imageGroup.MvsApplication.GroundControlPointsResult ?? imageGroup.MvsApplication.GroundControlPoints;
					var mvsStereoPair = groundControlPoints?.FirstOrDefault(s => StereoPairMetadata.AreEqual(this, s));
					if (mvsStereoPair != null)
					{
						return IsActive ? MvsApplicationUsageKind.ControlPoint : MvsApplicationUsageKind.None;
					}
					var verificationGroundControlPoints = imageGroup.MvsApplication.VerificationGroundControlPointsResult ?? imageGroup.MvsApplication.VerificationGroundControlPoints;
					var verificationStereoPair = verificationGroundControlPoints?.FirstOrDefault(s => StereoPairMetadata.AreEqual(this, s));
					if (verificationStereoPair != null)
					{
						return IsActive ? MvsApplicationUsageKind.VerificationPoint : MvsApplicationUsageKind.None;
					}
					return MvsApplicationUsageKind.Undefined;
				});
				RaisePropertyChangedEvent("ImageGroup");
				RaisePropertyChangedEvent("Images");
				RaisePropertyChangedEvent("CurrentImage");
				RaisePropertyChangedEvent("MeanReprojectionErrorTolerance");
			} 
		}

		public List<IImage> Images => imageObservations.Select(s => s.Panorama ?? s.Image).ToList();

		public EnumViewModel IntersectionMode => po;

		public double MeanReprojectionErrorTolerance
		{
			get
			{
				double median = 0;
				double normalizedMedianAbsoluteDeviation = 0;
				double verificationMedian = 0;
				double verificationNormalizedMedianAbsoluteDeviation = 0;
				if (mvsApplicationUsageKind == null || mvsApplicationUsageKind.Value == MvsApplicationUsageKind.Undefined || mvsApplicationUsageKind.Value == MvsApplicationUsageKind.None)
				{
					return double.NaN;
				}
				var mvsApplication = imageGroup?.MvsApplication;
				if (mvsApplication == null)
				{
					return double.NaN;
				}
				if (!mvsApplication.ComputeMedianAndNormalizedMedianAbsoluteDeviationValues(out median, out normalizedMedianAbsoluteDeviation, out verificationMedian, out verificationNormalizedMedianAbsoluteDeviation))
				{
					return double.NaN;
				}
				if (mvsApplicationUsageKind.Value == MvsApplicationUsageKind.ControlPoint)
				{
					return System.Math.Abs(3.0 * normalizedMedianAbsoluteDeviation + median);
				}
				if (mvsApplicationUsageKind.Value == MvsApplicationUsageKind.VerificationPoint)
				{
					return System.Math.Abs(3.0 * verificationNormalizedMedianAbsoluteDeviation + verificationMedian);
				}
				return double.NaN;
			}
		}

		public string MvsApplicationUsageKindLabel
		{
			get
			{
				if (mvsApplicationUsageKind == null)
				{
					return string.Empty;
				}
				switch (mvsApplicationUsageKind.Value)
				{
					case MvsApplicationUsageKind.Undefined:
						return string.Empty;
					case MvsApplicationUsageKind.None:
						return DomResources.StereoPair_None;
					case MvsApplicationUsageKind.ControlPoint:
						return DomResources.StereoPair_GroundControlPoint;
					case MvsApplicationUsageKind.VerificationPoint:
						return DomResources.StereoPair_CheckPoint;
				}
				return string.Empty;
			}
		}

		public string Name
		{
			get
			{
				if (TechnicalPoint == null)
				{
					return string.Empty;
				}
				return TechnicalPoint.PointId();
			}
			set
			{
				if (TechnicalPoint == null)
				{
					return;
				}
				if (!string.Equals(TechnicalPoint.PointId(), value))
				{
					TechnicalPoint.AbstractPoint.PointId = value;
					RaisePropertyChangedEvent("Name");
				}
			}
		}

		public ImageIntersectionMode SelectedIntersectionMode 
		{ 
			get 
			{
				return (ImageIntersectionMode)IntersectionMode.Value;
			} 
			set 
			{
				EnumValue selectedItem = IntersectionMode.Values.First((EnumValue p) => (ImageIntersectionMode)p.Value == value);
				IntersectionMode.SelectedItem = selectedItem;
			}
		}

		private ExtendedDomainObjectProvider ExtendedDomainObjectProvider
		{
			get
			{
				ExtendedDomainObjectProvider result;
				if (extendedDomainObjectProvider != null)
				{
					ExtendedDomainObjectProvider extendedDomainObjectProvider = this.extendedDomainObjectProvider;
					result = extendedDomainObjectProvider;
				}
				else
				{
					ExtendedDomainObjectProvider extendedDomainObjectProvider2 = (this.extendedDomainObjectProvider = new ExtendedDomainObjectProvider(this));
					result = extendedDomainObjectProvider2;
				}
				return result;
			}
		}

		public T CreateExtended<T>(IPerspective perspective) where T : ExtendedDomainObject
		{
			return ExtendedDomainObjectProvider.CreateExtended<T>(perspective);
		}

		public bool IsNameUnique()
		{
			if (imageGroup?.StereoPairApplication == null || TechnicalPoint == null)
			{
				return false;
			}
			if (existingNames == null)
			{
				existingNames = imageGroup.StereoPairApplication.StereoPairs.Where((IStereoPair stereoPair) => !object.Equals(stereoPair, this)).Select((IStereoPair stereoPair) => stereoPair.TechnicalPoint.PointId()).ToHashSet(StringComparer.InvariantCultureIgnoreCase);
				if (!TechnicalPoint.IsTransient())
				{
					existingNames.Remove(TechnicalPoint.PointId());
				}
			}
			return !existingNames.Contains(TechnicalPoint.PointId());
		}

		public void PrepareExtended(IPerspective perspective)
		{
			ExtendedDomainObjectProvider.PrepareExtended(perspective);
		}

		public void ClearCurrentObservation()
		{
			currentObservation = null;
		}

		IEnumerable<ValidationRuleContainer> IValidationRuleProvider.GetValidationRules()
		{
			yield return ValidationRuleContainer.Simple(this, () => Name, ValidateName);
			ValidationTargetPath path = new ValidationTargetPath(ObjectPath.Self);
			path.AddProperty("Images");
			path.AddProperty("CurrentImage");
			path.AddProperty("ImageObservations");
			yield return new ValidationRuleContainer(this, ValidateImageObservations, path);
			yield return ValidationRuleContainer.NotNull(this, () => TechnicalPoint);
		}

		private string ValidateImageObservations()
		{
			if (ImageObservations == null || ImageObservations.Count == 0)
			{
				return Resources.StereoPairViewModel_ValidateImageObservations_No_image_observations_made;
			}
			return null;
		}

		private string ValidateName()
		{
			if (ImageGroup == null)
			{
				return null;
			}
			if (string.IsNullOrEmpty(TechnicalPoint.PointId()))
			{
				return Resources.ToolTip_Field_Must_Be_Entered;
			}
			if (!IsNameUnique())
			{
				return Resources.ToolTip_Name_Allready_Exists;
			}
			return null;
		}

		public StereoPairViewModel(StereoPair boxedObject)
			: this()
		{
			base.BoxedObject = boxedObject ?? throw new ArgumentNullException("boxedObject");
		}

		protected StereoPairViewModel()
		{
			canSelectIntersectionMode = true;
			po = new EnumViewModel(typeof(ImageIntersectionMode), ImageIntersectionMode.Automatic, (object p) => true, (object v) => (v is ImageIntersectionMode && (ImageIntersectionMode)v == ImageIntersectionMode.Automatic) ? Resources.StereoPair_PickMode_Automatic : Resources.StereoPair_PickMode_Manual);
			imageObservations = new List<IImageObservation>();
			controlPointError = Vector3D.NaN;
			meanReprojectionError = double.NaN;
		}

		private enum MvsApplicationUsageKind
		{
			Undefined = 0,
			None = 1,
			ControlPoint = 2,
			VerificationPoint = 3
		}
	}
}
