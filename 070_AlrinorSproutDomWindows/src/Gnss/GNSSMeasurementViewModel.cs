using System;
using System.CodeDom.Compiler;

using Caliburn.Micro;

using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Windows.Gnss
{
	/// <summary>   View model for the GNSSMeasurement. The view model has a 1:1 relationship with the boxed model. </summary>
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[MetadataType(typeof(GNSSMeasurementMetadata))]
	public class GNSSMeasurementViewModel : MeasurementViewModel, IHaveCoordinateDisplayManager, IHaveQualityDisplayManager, IGNSSMeasurement, IEquatable<IGNSSMeasurement>
	{
		private readonly FastLazy<CoordinateDisplayManager> coordinateDisplayManager;
		private ExtendedDomainObject extended;
		private readonly FastLazy<QualityDisplayManager> qualityDisplayManager;
		#pragma warning disable 414
		// All properties are bound 
		private GPSTime startOfOccupation;
		private double dX;
		private double dY;
		private double dZ;
		private IQuality quality;
		private GNSSBaselineFlags baselineFlags;
		private SatelliteSystem systemUsed;
		private SatelliteSystem systemUsedToFix;
		private PositionKind positionKind;
		private Lazy<EnumViewModel> positionKindViewModel;
		private FrequencyBand frequencyBand;
		#pragma warning restore 414

		/// <summary>
		/// Gets the instance of <see cref="CoordinateDisplayManager" /> that holds various settings for displaying
		/// coordinates of this view model.
		/// </summary>
		public CoordinateDisplayManager CoordinateDisplayManager => coordinateDisplayManager.Value;

		/// <summary>
		/// Gets or sets the extended domain object that is associated with the boxed view model.
		/// </summary>
		public ExtendedDomainObject Extended
		{
			get => extended;
			set
			{
				extended = value;
			}
		}

		/// <summary>
		/// Gets the instance of <see cref="QualityDisplayManager" /> that holds various settings for displaying
		/// coordinates of this view model.
		/// </summary>
		public QualityDisplayManager QualityDisplayManager => qualityDisplayManager.Value;

		#region Constructors

		/// <summary>Initializes a new instance of the <see cref="GNSSMeasurementViewModel" /> class.</summary>
		/// <param name="boxedObject">The GNSS measurement boxed object.</param>
		public GNSSMeasurementViewModel(GNSSMeasurement boxedObject) : this()
		{
			BoxedObject = boxedObject ?? throw new ArgumentNullException(nameof(boxedObject));
		}

		/// <summary>
		/// Primarily here for frameworks that require 'new()' constraints.
		/// </summary>
		protected GNSSMeasurementViewModel()
		{
			coordinateDisplayManager = new FastLazy<CoordinateDisplayManager>(() => new CoordinateDisplayManager());
			qualityDisplayManager = new FastLazy<QualityDisplayManager>(() => new QualityDisplayManager());
			dX = double.NaN;
			dY = double.NaN;
			dZ = double.NaN;
			positionKindViewModel = new Lazy<EnumViewModel>(CreatePositionKindViewModel);
		}

		#endregion

		/// <summary>
		/// Time of start of occupation.
		/// </summary>
		public GPSTime StartOfOccupation
		{
			get => startOfOccupation;
			set
			{
				if (Equals(startOfOccupation, value)) return;
				startOfOccupation = value;
				RaisePropertyChangedEvent(nameof(StartOfOccupation));
			}
		}

		/// <summary>
		/// Spherical or grid coordinate difference in X axis (3D)
		/// </summary>
		public double DX
		{
			get => dX;
			set
			{
				if (Equals(dX, value)) return;
				dX = value;
				RaisePropertyChangedEvent(nameof(DX));
			}
		}

		/// <summary>
		/// Spherical or grid coordinate difference in Y axis (3D)
		/// </summary>
		public double DY
		{
			get => dY;
			set
			{
				if (Equals(dY, value)) return;
				dY = value;
				RaisePropertyChangedEvent(nameof(DY));
			}
		}

		/// <summary>
		/// Spherical or grid coordinate difference in Z axis (not available for 2D solutions)
		/// </summary>
		public double DZ
		{
			get => dZ;
			set
			{
				if (Equals(dZ, value)) return;
				dZ = value;
				RaisePropertyChangedEvent(nameof(DZ));
			}
		}

		/// <summary>
		/// Gets or sets the 'IQuality' value that defines the Quality for the measurement
		/// </summary>
		public IQuality Quality
		{
			set
			{
				if (value == quality) return;
				quality = value;
				RaisePropertyChangedEvent(nameof(Quality));
			}
			get => quality;
		}

		/// <summary>
		/// Represents the Baseline-Flags (Fix, Float, Autonomous).
		/// </summary>
		public GNSSBaselineFlags BaselineFlags
		{
			set
			{
				if (Equals(value, baselineFlags)) return;
				baselineFlags = value;
				RaisePropertyChangedEvent(nameof(BaselineFlags));
			}
			get => baselineFlags;
		}

		/// <summary>
		/// The satellite system that was used for the GNSS Measurement.
		/// </summary>
		public SatelliteSystem SystemUsed
		{
			set
			{
				if (Equals(value, systemUsed)) return;
				systemUsed = value;
				RaisePropertyChangedEvent(nameof(SystemUsed));
			}
			get => systemUsed;
		}

		/// <summary>
		/// Returns the system that was used to fix the GNSS Measurement.
		/// </summary>
		public SatelliteSystem SystemUsedToFix
		{
			set
			{
				if (Equals(value, systemUsedToFix)) return;
				systemUsedToFix = value;
				RaisePropertyChangedEvent(nameof(SystemUsedToFix));
			}
			get => systemUsedToFix;
		}

		/// <summary>
		///
		/// Ground position analysis. Status of the ground position solution (epoch position and vectors)
		/// </summary>
		public PositionKind PositionKind
		{
			set
			{
				positionKind = value;
				RaisePropertyChangedEvent(nameof(PositionKind));
				if (positionKindViewModel.IsValueCreated)
					positionKindViewModel.Value.Value = positionKind;
			}
			get => positionKind;
		}

		/// <summary>
		/// Gets the 'Enum' type view model that controls the value of this
		/// view model's 'PositionKind' property.
		/// </summary>
		public EnumViewModel PositionKindViewModel => positionKindViewModel.Value;

		/// <summary>
		/// Observation code sent by the GNSS receiver.
		/// </summary>
		public FrequencyBand FrequencyBand
		{
			set
			{
				if (Equals(value, frequencyBand)) return;
				frequencyBand = value;
				RaisePropertyChangedEvent(nameof(FrequencyBand));
			}
			get => frequencyBand;
		}

		/// <summary>
		/// Check whether this IGNSSMeasurement and another IGNSSMeasurement describe the same Model object.
		/// </summary>
		/// <param name="other">Another IGNSSMeasurement.</param>
		/// <returns>true when the objects are equal. Otherwise false</returns>
		public bool Equals(IGNSSMeasurement other) => GNSSMeasurementMetadata.AreEqual(this, other);


		#region Base View Model Override

		private void UpdatePositionKind(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			positionKind = (PositionKind) positionKindViewModel.Value.Value;
			RaisePropertyChangedEvent(nameof(PositionKind));
		}

		private EnumViewModel CreatePositionKindViewModel()
		{
			var viewModel = new EnumViewModel(typeof(PositionKind), positionKind);
			viewModel.PropertyChanged += UpdatePositionKind;
			return viewModel;
		}

		#endregion
	}
}
