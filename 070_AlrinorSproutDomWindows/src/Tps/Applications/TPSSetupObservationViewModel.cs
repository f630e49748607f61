using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Windows;
using System.CodeDom.Compiler;

namespace Alrinor.Sprout.Dom.Windows.Tps.Applications
{
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[MetadataType(typeof(TPSSetupObservationMetadata))]
	public partial class TPSSetupObservationViewModel : SproutDomainViewModel, ITPSSetupObservation, IMetadataProvider, System.IEquatable<ITPSSetupObservation>
	{
		public IPosition TargetPosition
		{
			get
			{
				return this.TryBoxAdditional<IPosition>(((ITPSSetupObservation)((DomainViewModelBase)this).BoxedObject).TargetPosition);
			}

			protected set { }
		}

		// TargetSource
		//
		private ITechnicalPoint targetSource;
		public ITechnicalPoint TargetSource
		{
			get
			{
				return targetSource;
			}
			set
			{
				if (object.ReferenceEquals(value, targetSource))
				{
					return;
				}
				targetSource = value;
				RaisePropertyChangedEvent("TargetSource");
			}
		}

		protected TPSSetupObservationViewModel()
		{
			freeStationTargetUsageViewModel = new System.Lazy<Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel>(CreateFreeStationTargetUsageViewModel);
		}

		public TPSSetupObservationViewModel(TPSSetupObservation boxedObject) 
			: this()
		{
			if (boxedObject == null)
				throw new System.ArgumentNullException("boxedObject");

			this.BoxedObject = boxedObject;
		}

		// DeltaAzimuth
		//
		private double deltaAzimuth;
		public double DeltaAzimuth
		{
			get
			{
				return deltaAzimuth;
			}
			set
			{
				DoubleWrapConstraint.Ensure(ref value, -System.Math.PI, System.Math.PI);
				if (object.Equals(value, deltaAzimuth))
				{
					return;
				}
				deltaAzimuth = value;
				RaisePropertyChangedEvent("DeltaAzimuth");
			}
		}

		// DeltaSlopeDistance
		//
		private double deltaSlopeDistance;
		public double DeltaSlopeDistance
		{
			get
			{
				return deltaSlopeDistance;
			}
			set
			{
				if (object.Equals(value, deltaSlopeDistance))
				{
					return;
				}
				deltaSlopeDistance = value;
				RaisePropertyChangedEvent("DeltaSlopeDistance");
			}
		}

		// DeltaHorizontalDistance
		//
		private double deltaHorizontalDistance;
		public double DeltaHorizontalDistance
		{
			get
			{
				return deltaHorizontalDistance;
			}
			set
			{
				if (object.Equals(value, deltaHorizontalDistance))
				{
					return;
				}
				deltaHorizontalDistance = value;
				RaisePropertyChangedEvent("DeltaHorizontalDistance");
			}
		}

		// DeltaEasting
		//
		private double deltaEasting;
		public double DeltaEasting
		{
			get
			{
				return deltaEasting;
			}
			set
			{
				if (object.Equals(value, deltaEasting))
				{
					return;
				}
				deltaEasting = value;
				RaisePropertyChangedEvent("DeltaEasting");
			}
		}

		// DeltaNorthing
		//
		private double deltaNorthing;
		public double DeltaNorthing
		{
			get
			{
				return deltaNorthing;
			}
			set
			{
				if (object.Equals(value, deltaNorthing))
				{
					return;
				}
				deltaNorthing = value;
				RaisePropertyChangedEvent("DeltaNorthing");
			}
		}

		// DeltaHeight
		//
		private double deltaHeight;
		public double DeltaHeight
		{
			get
			{
				return deltaHeight;
			}
			set
			{
				if (object.Equals(value, deltaHeight))
				{
					return;
				}
				deltaHeight = value;
				RaisePropertyChangedEvent("DeltaHeight");
			}
		}

		// FreeStationTargetUsageViewModel
		//
		private System.Lazy<Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel> freeStationTargetUsageViewModel;
		public Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel FreeStationTargetUsageViewModel
		{
			get
			{
				return freeStationTargetUsageViewModel.Value;
			}
		}

		// FreeStationTargetUsage
		//
		private FreeStationTargetUsage freeStationTargetUsage;
		public Alrinor.Sprout.Dom.Tps.Applications.FreeStationTargetUsage FreeStationTargetUsage
		{
			get
			{
				return freeStationTargetUsage;
			}
			set
			{
				freeStationTargetUsage = value;
				RaisePropertyChangedEvent("FreeStationTargetUsage");
				if (freeStationTargetUsageViewModel.IsValueCreated)
				{
					freeStationTargetUsageViewModel.Value.Value = (object)freeStationTargetUsage;
				}
			}
		}

		// ScaleSource
		//
		private ITechnicalPoint scaleSource;
		public ITechnicalPoint ScaleSource
		{
			get
			{
				return scaleSource;
			}
			set
			{
				if (object.ReferenceEquals(value, scaleSource))
				{
					return;
				}
				scaleSource = value;
				RaisePropertyChangedEvent("ScaleSource");
			}
		}

		// Measurement
		//
		private ITPSMeasurement measurement;
		public ITPSMeasurement Measurement
		{
			get
			{
				return measurement;
			}
			set
			{
				if (object.ReferenceEquals(value, measurement))
				{
					return;
				}
				measurement = value;
				RaisePropertyChangedEvent("Measurement");
			}
		}

		public bool Equals(ITPSSetupObservation other)
		{
			return TPSSetupObservationMetadata.AreEqual(this, other);
		}

		private void UpdateFreeStationTargetUsage(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			freeStationTargetUsage = (FreeStationTargetUsage)freeStationTargetUsageViewModel.Value.Value;
			RaisePropertyChangedEvent("FreeStationTargetUsage");
		}
		private Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel CreateFreeStationTargetUsageViewModel()
		{
			var t = new Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel { EnumType = typeof(Alrinor.Sprout.Dom.Tps.Applications.FreeStationTargetUsage), Value = (object)freeStationTargetUsage };
			t.PropertyChanged += UpdateFreeStationTargetUsage;
			return t;
		}
	}
}
