namespace Alrinor.Sprout.Dom.Windows.Gnss
{
	using System;
	using System.CodeDom.Compiler;
	using Caliburn.Micro;
	using Alrinor.Sprout.ComponentModel.ViewModels;
	using Alrinor.Sprout.Dom;
	using Alrinor.Sprout.Dom.Gnss;
	using Alrinor.Sprout.Math;
	using Alrinor.Sprout.Math.Units;
	using Alrinor.Sprout.Model;
	using Alrinor.Sprout.Model.Windows;

    /// <summary>
    /// A domain view model for the <see cref="GNSSInstrumentSetup"/>.
	/// </summary>
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[MetadataType(typeof(Alrinor.Sprout.Dom.Gnss.GNSSInstrumentSetupMetadata))]
	public class GNSSInstrumentSetupViewModel : Alrinor.Sprout.Dom.Windows.SetupViewModel, IGNSSInstrumentSetup
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="GNSSInstrumentSetupViewModel"/> class.
		/// </summary>
		/// <param name="boxedObject">The boxed GNSSInstrumentSetup object.</param>
		public GNSSInstrumentSetupViewModel(GNSSInstrumentSetup boxedObject)
			:
			this()
		{
			if(boxedObject == null)
				throw new ArgumentNullException("boxedObject");
			BoxedObject = boxedObject;
		}

		/// <summary>
        /// Initializes a new instance of the <see cref="GNSSInstrumentSetupViewModel"/> class.
        /// </summary>
        protected GNSSInstrumentSetupViewModel()
		{
    
    		this.antennaCarrierOffset = Double.NaN;
    		this.antennaHeight = Double.NaN;
    		this.antennaHeightOffset = Double.NaN;
			this.occupationModeViewModel = new Lazy<EnumViewModel>(this.CreateOccupationModeViewModel);
			this.positionReferenceKindViewModel = new Lazy<EnumViewModel>(this.CreatePositionReferenceKindViewModel);
			this.occupationKindViewModel = new Lazy<EnumViewModel>(this.CreateOccupationKindViewModel);
			this.antennaHeightKindViewModel = new Lazy<EnumViewModel>(this.CreateAntennaHeightKindViewModel);
    		this.centeringPositionAccuracy = Double.NaN;
    		this.centeringHeightAccuracy = Double.NaN;
    		
		}


		#endregion

		#region Public Properties

		#region Public Property implementations

#region StartOfOccupation

		private GPSTime startOfOccupation;

		/// <summary>
		/// Gets or sets the start of occupation.
		/// </summary>
		public GPSTime StartOfOccupation
		{
			get
			{
				return startOfOccupation;
			}
			set
			{
				if(object.Equals(value, startOfOccupation))
					return;
				startOfOccupation = value;
				RaisePropertyChangedEvent("StartOfOccupation");
			}
		}
#endregion
#region OccupationTime

		private TimeSpan occupationTime;

		/// <summary>
		/// Gets or sets the occupation time.
		/// </summary>
		public TimeSpan OccupationTime
		{
			get
			{
				return occupationTime;
			}
			set
			{
				if(Object.Equals(value, occupationTime))
					return;
				occupationTime = value;
				RaisePropertyChangedEvent("OccupationTime");
			}
		}
#endregion
#region OccupationKind

		private OccupationKind occupationKind;

	    private Lazy<EnumViewModel> occupationKindViewModel;
		
		void UpdateOccupationKind(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			occupationKind = (OccupationKind)occupationKindViewModel.Value.Value;
			RaisePropertyChangedEvent("OccupationKind");
		}
    	
    	EnumViewModel CreateOccupationKindViewModel()
    	{
    		var vm = new EnumViewModel(typeof(OccupationKind), this.occupationKind);
    		vm.PropertyChanged += this.UpdateOccupationKind;
    		return vm;
		}

		/// <summary>
		/// Gets or sets the occupation kind.
		/// </summary>
		public OccupationKind OccupationKind
		{
			get
			{
				return occupationKind;
			}
			set
			{
				occupationKind = value;
				RaisePropertyChangedEvent("OccupationKind");
				if(occupationKindViewModel.IsValueCreated)
					occupationKindViewModel.Value.Value = occupationKind;
			}
		}

    	/// <summary>
		/// Gets the OccupationKind view model.
		/// </summary>
		public EnumViewModel OccupationKindViewModel
		{
			get { return occupationKindViewModel.Value; }
		}
#endregion
#region OccupationMode

		private OccupationMode occupationMode;
	    private Lazy<EnumViewModel> occupationModeViewModel;
    	
    	void UpdateOccupationMode(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			occupationMode = (OccupationMode)occupationModeViewModel.Value.Value;
			RaisePropertyChangedEvent("OccupationMode");
		}
    	
    	EnumViewModel CreateOccupationModeViewModel()
    	{
    		var vm= new EnumViewModel(typeof(OccupationMode), this.occupationMode);
    		vm.PropertyChanged += this.UpdateOccupationMode;
    		return vm;
		}

		/// <summary>
		/// Gets or sets the occupation mode.
		/// </summary>
		public OccupationMode OccupationMode
		{
			get
			{
				return occupationMode;
			}
			set
			{
				occupationMode = value;
				RaisePropertyChangedEvent("OccupationMode");
				if(occupationModeViewModel.IsValueCreated)
					occupationModeViewModel.Value.Value = occupationMode;
			}
		}

		/// <summary>
		/// Gets the OccupationMode view model.
		/// </summary>
		public EnumViewModel OccupationModeViewModel
		{
			get { return occupationModeViewModel.Value; }
		}
#endregion
#region AntennaCarrierOffset

		private double antennaCarrierOffset;

		/// <summary>
		/// Gets or sets the antenna carrier offset.
		/// </summary>
		public double AntennaCarrierOffset
		{
			get
			{
				return antennaCarrierOffset;
			}
			set
			{
				if(value.Equals(antennaCarrierOffset))
					return;
				antennaCarrierOffset = value;
				RaisePropertyChangedEvent("AntennaCarrierOffset");
			}
		}
#endregion
#region AntennaHeight

		private double antennaHeight;

		/// <summary>
		/// Gets or sets the antenna height.
		/// </summary>
		public double AntennaHeight
		{
			get
			{
				return antennaHeight;
			}
			set
			{
				if(object.Equals(value, antennaHeight))
					return;
				antennaHeight = value;
				RaisePropertyChangedEvent("AntennaHeight");
			}
		}
#endregion
#region AntennaHeightOffset

		private double antennaHeightOffset;

		/// <summary>
		/// Gets or sets the antenna height offset.
		/// </summary>
		public double AntennaHeightOffset
		{
			get
			{
				return antennaHeightOffset;
			}
			set
			{
				if(Object.Equals(value, antennaHeightOffset))
					return;
				antennaHeightOffset = value;
				RaisePropertyChangedEvent("AntennaHeightOffset");
			}
		}
#endregion
#region AntennaHeightKind

		private AntennaHeightKind antennaHeightKind;
		private Lazy<EnumViewModel> antennaHeightKindViewModel;
    	
    	void UpdateAntennaHeightKind(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			antennaHeightKind = (AntennaHeightKind)antennaHeightKindViewModel.Value.Value;
			RaisePropertyChangedEvent("AntennaHeightKind");
		}
    	
    	EnumViewModel CreateAntennaHeightKindViewModel()
    	{
    		var vm= new EnumViewModel(typeof(AntennaHeightKind), this.antennaHeightKind);
    		vm.PropertyChanged += this.UpdateAntennaHeightKind;
    		return vm;
		}

		/// <summary>
		/// Gets or sets the antenna height kind.
		/// </summary>
		public AntennaHeightKind AntennaHeightKind
		{
			get
			{
				return antennaHeightKind;
			}
			set
			{
				antennaHeightKind = value;
				RaisePropertyChangedEvent("AntennaHeightKind");
				if(antennaHeightKindViewModel.IsValueCreated)
					antennaHeightKindViewModel.Value.Value = antennaHeightKind;
			}
		}

    	/// <summary>
		/// Gets the AntennaHeightKind view model.
		/// </summary>
		public EnumViewModel AntennaHeightKindViewModel
		{
			get { return antennaHeightKindViewModel.Value; }
		}
#endregion
#region IsTiltCompensated

		private bool isTiltCompensated;

		/// <summary>
		/// Gets or sets a value indicating whether [tilt compensation is on].
		/// </summary>
		/// <value>
		/// 	<c>true</c> if [tilt compensation is on]; otherwise, <c>false</c>.
		/// </value>
		public bool IsTiltCompensated
		{
			get
			{
				return isTiltCompensated;
			}
			set
			{
				if(Object.Equals(value, isTiltCompensated))
					return;
				isTiltCompensated = value;
				RaisePropertyChangedEvent("IsTiltCompensated");
			}
		}
#endregion
#region Interval

		private IGNSSInterval interval;

		/// <summary>
		/// Gets or sets the interval.
		/// </summary>
		/// <value>
		/// The interval.
		/// </value>
		public IGNSSInterval Interval
		{
			get
			{
				return interval;
			}
			set
			{
				if(value == interval)
					return;
				interval = value;
				RaisePropertyChangedEvent("Interval");
			}
		}
#endregion
#region EventDescriptor

		private IGNSSEventDescriptor eventDescriptor;

		/// <summary>
		/// Gets or sets the event descriptor.
		/// </summary>
		public IGNSSEventDescriptor EventDescriptor
		{
			get
			{
				return eventDescriptor;
			}
			set
			{
				if(value == eventDescriptor)
					return;
				eventDescriptor = value;
				RaisePropertyChangedEvent("EventDescriptor");
			}
		}
#endregion
#region EventTimeOffset

		private long eventTimeOffset;

		/// <summary>
		/// Gets or sets the time offset of the event descriptor.
		/// </summary>
		public long EventTimeOffset
		{
			get
			{
				return eventTimeOffset;
			}
			set
			{
				if(Object.Equals(value, eventTimeOffset))
				return ;
				eventTimeOffset = value;
				this.RaisePropertyChangedEvent("EventTimeOffset");
			}
		}
#endregion
#region PositionReferenceKind

		private PositionReferenceKind positionReferenceKind;
	    private Lazy<EnumViewModel> positionReferenceKindViewModel;
    	
    	void UpdatePositionReferenceKind(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			positionReferenceKind = (PositionReferenceKind)positionReferenceKindViewModel.Value.Value;
			RaisePropertyChangedEvent("PositionReferenceKind");
		}
    	
    	EnumViewModel CreatePositionReferenceKindViewModel()
    	{
    		var vm= new EnumViewModel(typeof(PositionReferenceKind), this.positionReferenceKind);
    		vm.PropertyChanged += this.UpdatePositionReferenceKind;
    		return vm;
		}

		/// <summary>
		/// Gets or sets the position reference kind.
		/// </summary>
		public PositionReferenceKind PositionReferenceKind
		{
			get
			{
				return positionReferenceKind;
			}
			set
			{
				positionReferenceKind = value;
				RaisePropertyChangedEvent("PositionReferenceKind");
				if(positionReferenceKindViewModel.IsValueCreated)
					positionReferenceKindViewModel.Value.Value = positionReferenceKind;
			}
		}

		/// <summary>
		/// Gets the PositionReferenceKind view model.
		/// </summary>
		public EnumViewModel PositionReferenceKindViewModel
		{
			get { return positionReferenceKindViewModel.Value; }
		}
#endregion
#region RtkReferenceInfo

		private IGNSSRtkReferenceInfo rtkReferenceInfo;

		/// <summary>
		/// Gets or sets the referenceInfo.
		/// </summary>
		public IGNSSRtkReferenceInfo RtkReferenceInfo
		{
			get
			{
				return rtkReferenceInfo;
			}
			set
			{
				if(value == rtkReferenceInfo)
					return;
				rtkReferenceInfo = value;
				RaisePropertyChangedEvent("RtkReferenceInfo");
			}
		}
#endregion
#region RtkRoverInfo

		private IGNSSRtkRoverInfo rtkRoverInfo;

		/// <summary>
		/// Gets or sets the roverInfo.
		/// </summary>
		public IGNSSRtkRoverInfo RtkRoverInfo
		{
			get
			{
				return rtkRoverInfo;
			}
			set
			{
				if(value == rtkRoverInfo)
					return;
				rtkRoverInfo = value;
				RaisePropertyChangedEvent("RtkRoverInfo");
			}
		}
#endregion
#region AttitudeInfo

		private IGNSSAttitudeInfo attitudeInfo;

		/// <summary>
		/// Gets or sets the attitudeInfo.
		/// </summary>
		public IGNSSAttitudeInfo AttitudeInfo
		{
			get
			{
				return attitudeInfo;
			}
			set
			{
				if(value == attitudeInfo)
					return;
				attitudeInfo = value;
				RaisePropertyChangedEvent("AttitudeInfo");
			}
		}
#endregion
#region CenteringPositionAccuracy

		private double centeringPositionAccuracy;

		/// <summary>
		/// Gets or sets the centering position accuracy.
		/// </summary>
		public double CenteringPositionAccuracy
		{
			get
			{
				return centeringPositionAccuracy;
			}
			set
			{
				if(object.Equals(value, centeringPositionAccuracy))
					return;
				centeringPositionAccuracy = value;
				RaisePropertyChangedEvent("CenteringPositionAccuracy");
			}
		}
#endregion
#region CenteringHeightAccuracy

		private double centeringHeightAccuracy;

		/// <summary>
		/// Gets or sets the centering height accuracy.
		/// </summary>
		public double CenteringHeightAccuracy
		{
			get
			{
				return centeringHeightAccuracy;
			}
			set
			{
				if(object.Equals(value, centeringHeightAccuracy))
					return;
				centeringHeightAccuracy = value;
				RaisePropertyChangedEvent("CenteringHeightAccuracy");
			}
		}
#endregion
#region VRSInfo

		private IGNSSVRSInfo vRSInfo;

		/// <summary>
		/// Gets or sets the VRS assist info.
		/// </summary>
		public IGNSSVRSInfo VRSInfo
		{
			get
			{
				return vRSInfo;
			}
			set
			{
				if(value == vRSInfo)
					return;
				vRSInfo = value;
				RaisePropertyChangedEvent("VRSInfo");
			}
		}
#endregion

		#endregion

		/// <summary>
		/// True if this object's properties are equal to another's, as defined by the setup metadata.
		/// </summary>
		/// <param name="other">The other instance.</param>
		/// <returns>true if all properties are equal, otherwise false.</returns>
		public bool Equals(Alrinor.Sprout.Dom.Gnss.IGNSSInstrumentSetup other)
		{
			return GNSSInstrumentSetupMetadata.AreEqual(this, other);
		}

		/// <summary>
		/// Gets a value indicating whether this setup has a technical point.
		/// </summary>
		public bool HasTechnicalPoint { get { return this.TechnicalPoint != null; } }

		/// <summary>
		/// Gets the setup position.
		/// </summary>
	  	public IPosition SetupPosition
	  	{
	  		get { return TryBoxAdditional<IPosition>(((IGNSSInstrumentSetup)BoxedObject).SetupPosition); }
	  	}

		/// <summary>
		/// Gets the setup technical point.
		/// </summary>
	  	public ITechnicalPoint SetupTechnicalPoint
	  	{
	  		get { return TryBoxAdditional<ITechnicalPoint>(((IGNSSInstrumentSetup)this.BoxedObject).SetupTechnicalPoint); }
	  	}

		/// <summary>
		/// Gets the source position.
		/// </summary>
	  	public IPosition SourcePosition
	  	{
	  		get
	  		{ 
	  			return TryBoxAdditional<IPosition>(((IGNSSInstrumentSetup)this.BoxedObject).SourcePosition);
	  		}
	  	}

		/// <summary>
		/// Gets the source technical point.
		/// </summary>
	  	public ITechnicalPoint SourceTechnicalPoint
	  	{
	  		get { return TryBoxAdditional<ITechnicalPoint>(((IGNSSInstrumentSetup)this.BoxedObject).SourceTechnicalPoint); }
	  	}

		/// <summary>
		/// Gets the true vertical antenna height.
		/// </summary>
		public double AntennaHeightTotal { get { return this.TrueVerticalAntennaHeight(double.NaN); } }
		#endregion
	}
}
