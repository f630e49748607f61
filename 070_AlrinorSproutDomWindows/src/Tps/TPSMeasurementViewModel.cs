using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Windows;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Alrinor.Sprout.Dom.Windows.Tps
{
	[MetadataType(typeof(TPSMeasurementMetadata))]
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	public class TPSMeasurementViewModel : MeasurementEntityViewModel, IValidationRuleProvider, ITPSMeasurement, IMeasurement, IMetadataProvider, IEquatable<IMeasurement>, IEquatable<ITPSMeasurement>
	{
		private bool isActive;
		private bool isEnabled;
		private double offsetLength;
		private double offsetRight;
		private double offsetUp;
		private List<ITPSReflector> reflectors;
		private ITPSReflector selectedReflector;
		private TPSMeasurementFlags tPSMeasurementFlags;
		private double horizontalAngle;
		private double verticalAngle;
		private double slopeDistance;
		private double horizontalDistance;
		private double verticalDistance;
		private IOffset offset;
		private double targetCenteringPositionAccuracy;
		private double targetCenteringHeightAccuracy;
		private ITPSCorrection correction;

		public double AngleRight => TPSMeasurementExtensions.AngleRight(this);

		public double Azimuth => TPSMeasurementExtensions.Azimuth(this);

		public bool CanChangeSource
		{
			get
			{
				if (!IsReduced)
				{
					ITPSInstrumentSetup obj = Source as ITPSInstrumentSetup;
					if (obj != null)
					{
						return !TPSInstrumentSetupExtensions.HasTransformationParam(obj);
					}
					return true;
				}
				return false;
			}
		}

		public double HeightDifference => TPSMeasurementExtensions.HeightDifference(this);

		public bool IsActive
		{
			get
			{
				return isActive;
			}
			set
			{
				isActive = value;
				RaisePropertyChangedEvent("IsActive");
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

		public double OffsetLength
		{
			get
			{
				return offsetLength;
			}
			set
			{
				if (!object.Equals(value, offsetLength))
				{
					offsetLength = value;
					RaisePropertyChangedEvent("OffsetLength");
				}
			}
		}

		public double OffsetRight
		{
			get
			{
				return offsetRight;
			}
			set
			{
				if (!object.Equals(value, offsetRight))
				{
					offsetRight = value;
					RaisePropertyChangedEvent("OffsetRight");
				}
			}
		}

		public double OffsetUp
		{
			get
			{
				return offsetUp;
			}
			set
			{
				if (!object.Equals(value, offsetUp))
				{
					offsetUp = value;
					RaisePropertyChangedEvent("OffsetUp");
				}
			}
		}

		public List<ITPSReflector> Reflectors
		{
			get
			{
				return reflectors;
			}
			set
			{
				if (value != reflectors)
				{
					reflectors = value;
					RaisePropertyChangedEvent("Reflectors");
				}
			}
		}

		public ITPSReflector SelectedReflector
		{
			get
			{
				return selectedReflector;
			}
			set
			{
				if (selectedReflector != value)
				{
					selectedReflector = value;
					RaisePropertyChangedEvent("SelectedReflector");
				}
			}
		}

		public void Refresh(string propertyName)
		{
			RaisePropertyChangedEvent(propertyName);
		}

		IEnumerable<ValidationRuleContainer> IValidationRuleProvider.GetValidationRules()
		{
			yield return ValidationRuleContainer.NotNull(this, (Expression<Func<string>>)(() => SourcePointId));
			yield return ValidationRuleContainer.NotNaN(this, (Expression<Func<double>>)(() => HorizontalAngle));
			yield return ValidationRuleContainer.NotNaN(this, (Expression<Func<double>>)(() => VerticalAngle));
		}

		public TPSMeasurementViewModel(TPSMeasurement boxedObject)
			: this()
		{
			if (boxedObject == null)
			{
				throw new ArgumentNullException("boxedObject");
			}
			this.BoxedObject = boxedObject;
		}

		protected TPSMeasurementViewModel()
		{
			isActive = true;
			isEnabled = true;
			offsetLength = double.NaN;
			offsetRight = double.NaN;
			offsetUp = double.NaN;
			horizontalAngle = double.NaN;
			verticalAngle = double.NaN;
			slopeDistance = double.NaN;
			horizontalDistance = double.NaN;
			verticalDistance = double.NaN;
			targetCenteringPositionAccuracy = double.NaN;
			targetCenteringHeightAccuracy = double.NaN;
		}

		public TPSMeasurementFlags TPSMeasurementFlags
		{
			get
			{
				return tPSMeasurementFlags;
			}
			set
			{
				if (!object.Equals(value, tPSMeasurementFlags))
				{
					tPSMeasurementFlags = value;
					RaisePropertyChangedEvent("TPSMeasurementFlags");
				}
			}
		}

		public double HorizontalAngle
		{
			get
			{
				return horizontalAngle;
			}
			set
			{
				DoubleWrapConstraint.Ensure(ref value, 0.0, 2.0 * System.Math.PI);
				if (!object.Equals(value, horizontalAngle))
				{
					horizontalAngle = value;
					RaisePropertyChangedEvent("HorizontalAngle");
				}
			}
		}

		public double VerticalAngle
		{
			get
			{
				return verticalAngle;
			}
			set
			{
				DoubleWrapConstraint.Ensure(ref value, 0.0, 2.0 * System.Math.PI);
				if (!object.Equals(value, verticalAngle))
				{
					verticalAngle = value;
					RaisePropertyChangedEvent("VerticalAngle");
				}
			}
		}

		public double SlopeDistance
		{
			get
			{
				return slopeDistance;
			}
			set
			{
				if (!object.Equals(value, slopeDistance))
				{
					slopeDistance = value;
					RaisePropertyChangedEvent("SlopeDistance");
				}
			}
		}

		public double HorizontalDistance
		{
			get
			{
				return horizontalDistance;
			}
			set
			{
				if (!object.Equals(value, horizontalDistance))
				{
					horizontalDistance = value;
					RaisePropertyChangedEvent("HorizontalDistance");
				}
			}
		}

		public double VerticalDistance
		{
			get
			{
				return verticalDistance;
			}
			set
			{
				if (!object.Equals(value, verticalDistance))
				{
					verticalDistance = value;
					RaisePropertyChangedEvent("VerticalDistance");
				}
			}
		}

		public IOffset Offset
		{
			get
			{
				return offset;
			}
			set
			{
				if (value != offset)
				{
					offset = value;
					RaisePropertyChangedEvent("Offset");
				}
			}
		}

		public double TargetCenteringPositionAccuracy
		{
			get
			{
				return targetCenteringPositionAccuracy;
			}
			set
			{
				if (!object.Equals(value, targetCenteringPositionAccuracy))
				{
					targetCenteringPositionAccuracy = value;
					RaisePropertyChangedEvent("TargetCenteringPositionAccuracy");
				}
			}
		}

		public double TargetCenteringHeightAccuracy
		{
			get
			{
				return targetCenteringHeightAccuracy;
			}
			set
			{
				if (!object.Equals(value, targetCenteringHeightAccuracy))
				{
					targetCenteringHeightAccuracy = value;
					RaisePropertyChangedEvent("TargetCenteringHeightAccuracy");
				}
			}
		}

		public ITPSCorrection Correction
		{
			get
			{
				return correction;
			}
			set
			{
				if (value != correction)
				{
					correction = value;
					RaisePropertyChangedEvent("Correction");
				}
			}
		}

		public bool Equals(ITPSMeasurement other)
		{
			return TPSMeasurementMetadata.AreEqual(this, other);
		}
	}
}
