namespace Alrinor.Sprout.Dom.Windows.Stakeout.Applications {
	using Alrinor.Sprout.Dom.Stakeout.Applications;
	using Alrinor.Sprout.Model;
	using System;
	using System.CodeDom.Compiler;
	using System.ComponentModel;

	[MetadataType(typeof(RoadSlopmiviLorResultMetadata))]
	[System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen","1.0-SNAPSHOT")]
	public partial class RoadSlopmiviLorResultViewModel : RoadSurveyResultViewModel, IRoadSlopmiviLorResult
	{

		protected RoadSlopmiviLorResultViewModel()
		{
			this.slopeTypeViewModel = new Lazy<Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel>(this.CreateSlopeTypeViewModel);
		}

		public RoadSlopmiviLorResultViewModel(RoadSlopmiviLorResult boxedObject) : this()
		{
			if ((boxedObject == null))
			{
				throw new ArgumentNullException("boxedObject");
			}
			this.BoxedObject = boxedObject;
		}

		private string slopeTask;
		public string SlopeTask
		{
			get
			{
				return this.slopeTask;
			}
			set
			{
				if (object.Equals(value, this.slopeTask))
				{
					return;
				}
				this.slopeTask = value;
				this.RaisePropertyChangedEvent(nameof(SlopeTask));
			}
		}

		private double ratio;
		public double Ratio
		{
			get
			{
				return this.ratio;
			}
			set
			{
				if (object.Equals(value, this.ratio))
				{
					return;
				}
				this.ratio = value;
				this.RaisePropertyChangedEvent(nameof(Ratio));
			}
		}

		private double slopeRatio;
		public double SlopeRatio
		{
			get
			{
				return this.slopeRatio;
			}
			set
			{
				if (object.Equals(value, this.slopeRatio))
				{
					return;
				}
				this.slopeRatio = value;
				this.RaisePropertyChangedEvent(nameof(SlopeRatio));
			}
		}

		private double deltaHeightSecondLine;
		public double DeltaHeightSecondLine
		{
			get
			{
				return this.deltaHeightSecondLine;
			}
			set
			{
				if (object.Equals(value, this.deltaHeightSecondLine))
				{
					return;
				}
				this.deltaHeightSecondLine = value;
				this.RaisePropertyChangedEvent(nameof(DeltaHeightSecondLine));
			}
		}

		private double deltaHeightSlope;
		public double DeltaHeightSlope
		{
			get
			{
				return this.deltaHeightSlope;
			}
			set
			{
				if (object.Equals(value, this.deltaHeightSlope))
				{
					return;
				}
				this.deltaHeightSlope = value;
				this.RaisePropertyChangedEvent(nameof(DeltaHeightSlope));
			}
		}

		private double deltaHeightHinge;
		public double DeltaHeightHinge
		{
			get
			{
				return this.deltaHeightHinge;
			}
			set
			{
				if (object.Equals(value, this.deltaHeightHinge))
				{
					return;
				}
				this.deltaHeightHinge = value;
				this.RaisePropertyChangedEvent(nameof(DeltaHeightHinge));
			}
		}

		private double offsetHinge;
		public double OffsetHinge
		{
			get
			{
				return this.offsetHinge;
			}
			set
			{
				if (object.Equals(value, this.offsetHinge))
				{
					return;
				}
				this.offsetHinge = value;
				this.RaisePropertyChangedEvent(nameof(OffsetHinge));
			}
		}

		private double offsetSlope;
		public double OffsetSlope
		{
			get
			{
				return this.offsetSlope;
			}
			set
			{
				if (object.Equals(value, this.offsetSlope))
				{
					return;
				}
				this.offsetSlope = value;
				this.RaisePropertyChangedEvent(nameof(OffsetSlope));
			}
		}

		private double offsetSecondLine;
		public double OffsetSecondLine
		{
			get
			{
				return this.offsetSecondLine;
			}
			set
			{
				if (object.Equals(value, this.offsetSecondLine))
				{
					return;
				}
				this.offsetSecondLine = value;
				this.RaisePropertyChangedEvent(nameof(OffsetSecondLine));
			}
		}

		private double slopeDistanceHinge;
		public double SlopeDistanceHinge
		{
			get
			{
				return this.slopeDistanceHinge;
			}
			set
			{
				if (object.Equals(value, this.slopeDistanceHinge))
				{
					return;
				}
				this.slopeDistanceHinge = value;
				this.RaisePropertyChangedEvent(nameof(SlopeDistanceHinge));
			}
		}

		private double perpendicularOffset;
		public double PerpendicularOffset
		{
			get
			{
				return this.perpendicularOffset;
			}
			set
			{
				if (object.Equals(value, this.perpendicularOffset))
				{
					return;
				}
				this.perpendicularOffset = value;
				this.RaisePropertyChangedEvent(nameof(PerpendicularOffset));
			}
		}

		private double travellerHeight;
		public double TravellerHeight
		{
			get
			{
				return this.travellerHeight;
			}
			set
			{
				if (object.Equals(value, this.travellerHeight))
				{
					return;
				}
				this.travellerHeight = value;
				this.RaisePropertyChangedEvent(nameof(TravellerHeight));
			}
		}

		private Lazy<Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel> slopeTypeViewModel;
		public Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel SlopeTypeViewModel
		{
			get
			{
				return this.slopeTypeViewModel.Value;
			}
		}

		private SlopeAndDirectionKind slopeType;
		public SlopeAndDirectionKind SlopeType
		{
			get
			{
				return this.slopeType;
			}
			set
			{
				this.slopeType = value;
				this.RaisePropertyChangedEvent(nameof(SlopeType));
				if (this.slopeTypeViewModel.IsValueCreated)
				{
					this.slopeTypeViewModel.Value.Value = this.slopeType;
				}
			}
		}

		private string slopeManualDesign;
		public string SlopeManualDesign
		{
			get
			{
				return this.slopeManualDesign;
			}
			set
			{
				if (object.Equals(value, this.slopeManualDesign))
				{
					return;
				}
				this.slopeManualDesign = value;
				this.RaisePropertyChangedEvent(nameof(SlopeManualDesign));
			}
		}

		private double deltaNorthing;
		public double DeltaNorthing
		{
			get
			{
				return this.deltaNorthing;
			}
			set
			{
				if (object.Equals(value, this.deltaNorthing))
				{
					return;
				}
				this.deltaNorthing = value;
				this.RaisePropertyChangedEvent(nameof(DeltaNorthing));
			}
		}

		private double deltaEasting;
		public double DeltaEasting
		{
			get
			{
				return this.deltaEasting;
			}
			set
			{
				if (object.Equals(value, this.deltaEasting))
				{
					return;
				}
				this.deltaEasting = value;
				this.RaisePropertyChangedEvent(nameof(DeltaEasting));
			}
		}

		private double deltaHeight;
		public double DeltaHeight
		{
			get
			{
				return this.deltaHeight;
			}
			set
			{
				if (object.Equals(value, this.deltaHeight))
				{
					return;
				}
				this.deltaHeight = value;
				this.RaisePropertyChangedEvent(nameof(DeltaHeight));
			}
		}

		private double slopeDistance;
		public double SlopeDistance
		{
			get
			{
				return this.slopeDistance;
			}
			set
			{
				if (object.Equals(value, this.slopeDistance))
				{
					return;
				}
				this.slopeDistance = value;
				this.RaisePropertyChangedEvent(nameof(SlopeDistance));
			}
		}

		private double verticalDistance;
		public double VerticalDistance
		{
			get
			{
				return this.verticalDistance;
			}
			set
			{
				if (object.Equals(value, this.verticalDistance))
				{
					return;
				}
				this.verticalDistance = value;
				this.RaisePropertyChangedEvent(nameof(VerticalDistance));
			}
		}

		private double horizontalDistance;
		public double HorizontalDistance
		{
			get
			{
				return this.horizontalDistance;
			}
			set
			{
				if (object.Equals(value, this.horizontalDistance))
				{
					return;
				}
				this.horizontalDistance = value;
				this.RaisePropertyChangedEvent(nameof(HorizontalDistance));
			}
		}

		private double azimuth;
		public double Azimuth
		{
			get
			{
				return this.azimuth;
			}
			set
			{
				if (object.Equals(value, this.azimuth))
				{
					return;
				}
				this.azimuth = value;
				this.RaisePropertyChangedEvent(nameof(Azimuth));
			}
		}

		public bool Equals(IRoadSlopmiviLorResult other)
		{
			return RoadSlopmiviLorResultMetadata.AreEqual(this, other);
		}

		private void UpdateSlopeType(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			this.slopeType = (SlopeAndDirectionKind)this.slopeTypeViewModel.Value.Value;
			this.RaisePropertyChangedEvent(nameof(SlopeType));
		}

		private Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel CreateSlopeTypeViewModel()
		{
			var viewModel = new Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel { EnumType = typeof(Alrinor.Sprout.Dom.Stakeout.Applications.SlopeAndDirectionKind), Value = this.slopeType };
			viewModel.PropertyChanged += UpdateSlopeType;
			return viewModel;
		}
	}
}
