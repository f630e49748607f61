using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Windows.Properties;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.ComponentModel;

using Alrinor.Sprout.Dom.Gnss;

namespace Alrinor.Sprout.Dom.Windows.Gnss
{
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[MetadataType(typeof(GNSSKernelResultMetadata))]
	public class GNSSKernelResultViewModel : SproutDomainViewModel, IContainsExtendedDomainObject, IGNSSKernelResult, IMetadataProvider, IEquatable<IGNSSKernelResult>
	{
		private ExtendedDomainObjectProvider extendedDomainObjectProvider;
		private StaticAsKinematicReferenceSolutionKind staticAsKinematicReferenceSolutionKind;
		private Lazy<Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel> staticAsKinematicReferenceSolutionKindViewModel;
		private List<IGNSSPosition> positions;
		private List<IGNSSAntenna> antennas;
		private IGNSSProcessingParameters usedProcessingParameters;
		private IGNSSKernelStatistic kernelStatistic;
		private IGNSSAmbiguityStatistic ambiguityStatistic;
		private Dictionary<GNSSSatelliteId, Dictionary<FrequencyBand, List<GNSSCycleSlip>>> cycleSlips;
		private Dictionary<GNSSSatelliteId, Dictionary<FrequencyBand, List<GNSSTrackingStatus>>> trackingStatus;
		private List<IGNSSDOP> dOPs;
		private Dictionary<GNSSSatelliteId, List<GNSSElevationAzimuth>> elevationAzimuth;
		private Dictionary<GNSSSatelliteId, Dictionary<FrequencyBand, GNSSObservationNumeration>> observationStatistic;
		private Dictionary<GNSSObservable, Dictionary<GNSSSatelliteId, List<GNSSResidual>>> residuals;
		private List<IGNSSProcessingError> errors;
		private List<IGNSSComputedIonoModel> compoutedIonoModels;
		private List<IGNSSProcessingError> compoutedIonoModelErrors;
		private IGNSSKernelResult staticAsKinematic;
		/// <summary>
		/// Gets the Extended object.
		/// </summary>
		public Alrinor.Sprout.Dom.Extended.ExtendedDomainObject Extended
		{
			get { return ExtendedDomainObjectProvider.Extended; }
		}
		
		/// <summary>
		/// Gets or sets the factory for generated Extended domain objects.
		/// </summary>
		public Func<Alrinor.Sprout.Dom.Extended.ExtendedDomainObject> ExtendedDomainObjectFactory
		{
			get { return ExtendedDomainObjectProvider.ExtendedDomainObjectFactory; }
			set { ExtendedDomainObjectProvider.ExtendedDomainObjectFactory = value; }
		}
		
		/// <summary>
		/// Indicates which type of processing was used to create this result.
		/// </summary>
		public StaticAsKinematicReferenceSolutionKind StaticAsKinematicReferenceSolutionKind
		{
			get { return staticAsKinematicReferenceSolutionKind; }
			set
			{
				if (staticAsKinematicReferenceSolutionKind == value)
					return;
				staticAsKinematicReferenceSolutionKind = value;
				NotifyOfPropertyChange("StaticAsKinematicReferenceSolutionKind");
			}
		}
		
		/// <summary>
		/// Gets the view model for the <see cref="StaticAsKinematicReferenceSolutionKind"/> property.
		/// </summary>
		public Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel StaticAsKinematicReferenceSolutionKindViewModel
		{
			get
			{
				return (staticAsKinematicReferenceSolutionKindViewModel ?? (staticAsKinematicReferenceSolutionKindViewModel = new Lazy<Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel>(() => new Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel { EnumType = typeof(StaticAsKinematicReferenceSolutionKind), DisplayPredicate = o => (StaticAsKinematicReferenceSolutionKind)o != StaticAsKinematicReferenceSolutionKind.Undefined, Value = StaticAsKinematicReferenceSolutionKind })))
					.Value;
			}
		}
		
		/// <summary>
		/// Gets the <see cref="ExtendedDomainObjectProvider"/> for the current object.
		/// </summary>
		private ExtendedDomainObjectProvider ExtendedDomainObjectProvider
		{
			get { return extendedDomainObjectProvider ?? (extendedDomainObjectProvider = new ExtendedDomainObjectProvider(this)); }
		}
		
		public static void AggregateProcessingInformation(IGNSSKernelResult gnssKernelResult, out string solutionType, out string frequency, out string satelliteSystem, out string ephemerisType, out string solutionKind)
		{
			if (gnssKernelResult == null)
				throw new ArgumentNullException("gnssKernelResult");
			
			HashSet<string> list = new HashSet<string>();
			HashSet<string> list2 = new HashSet<string>();
			SatelliteSystem satelliteSystem2 = SatelliteSystem.None;
			EphemerisKind ephemerisKind = EphemerisKind.Unknown;
			bool fixedSolution = false;
			bool floatSolution = false;
			int fixCount = 0;
			foreach (var current in gnssKernelResult.Positions)
			{
				list.Add(current.FormattedPositionKind());
				
				if (current.PositionKind == PositionKind.PhaseFixed)
					fixCount++;
				
				list2.Add(current.FrequencyBand.ToString(current.SystemUsed));
				satelliteSystem2 |= current.SystemUsed;
				
				if ((current.BaselineFlags & GNSSBaselineFlags.PreciseEphemeris) > 0)
				{
					ephemerisKind |= EphemerisKind.Precise;
				}
				else
				{
					ephemerisKind |= EphemerisKind.Broadcast;
				}
				if ((current.BaselineFlags & GNSSBaselineFlags.IonoFree) == GNSSBaselineFlags.IonoFree)
				{
					floatSolution = true;
				}
				else
				{
					fixedSolution = true;
				}
			}
			if (list.Count == 1)
			{
				solutionType = list.First();
			}
			else
			{
				solutionType = Alrinor.Sprout.Math.FastConvert.ToString(100.0 * fixCount / gnssKernelResult.Positions.Count, 1) + Resources.Percent + Alrinor.Sprout.Dom.Properties.Resources.PositionKind_PhaseFixed;
			}
			frequency = string.Join(Resources.List_Separator, list2);
			satelliteSystem = EnumTranslationProvider.GetFlagsTranslation(satelliteSystem2);
			ephemerisType = EnumTranslationProvider.GetFlagsTranslation(ephemerisKind);
			solutionKind = (fixedSolution && floatSolution) ? Resources.Dash : ((fixedSolution) ? Alrinor.Sprout.Dom.Properties.Resources.SolutionKind_Raw : ((floatSolution) ? Alrinor.Sprout.Dom.Properties.Resources.SolutionKind_IonoFree : string.Empty));
		}
		
		/// <summary>
		/// Creates the Extended domain object with given type.
		/// </summary>
		/// <typeparam name="T">Type of the Extended domain object.</typeparam>
		/// <param name="perspective">The perspective.</param>
		/// <returns>A <see cref="Alrinor.Sprout.Dom.Extended.ExtendedDomainObject" />.</returns>
		public T CreateExtended<T>(IPerspective perspective) where T : Alrinor.Sprout.Dom.Extended.ExtendedDomainObject
		{
			return ExtendedDomainObjectProvider.CreateExtended<T>(perspective);
		}
		
		/// <summary>
		/// Prepares the Extended domain object with given perspective.
		/// </summary>
		/// <param name="perspective">The perspective.</param>
		public void PrepareExtended(IPerspective perspective)
		{
			ExtendedDomainObjectProvider.PrepareExtended(perspective);
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="Alrinor.Sprout.Dom.Windows.Gnss.GNSSKernelResultViewModel"/> class.
		/// </summary>
		/// <param name="boxedObject">
		/// Instance of the boxed domain object.
		/// </param>
		public GNSSKernelResultViewModel(Alrinor.Sprout.Dom.Gnss.GNSSKernelResult boxedObject) : this()
		{
			if (boxedObject == null)
				throw new ArgumentNullException("boxedObject");

			this.BoxedObject = boxedObject;
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="Alrinor.Sprout.Dom.Windows.Gnss.GNSSKernelResultViewModel"/> class.
		/// </summary>
		protected GNSSKernelResultViewModel()
		{
			this.staticAsKinematicReferenceSolutionKind = StaticAsKinematicReferenceSolutionKind.Static;
			this.positions = new List<IGNSSPosition>();
		}
	
		/// <summary>
		/// The positions.
		/// </summary>
		public List<IGNSSPosition> Positions
		{
			get { return positions; }
			private set
			{
				if (Equals(value, positions))
					return;
				
				positions = value;
				this.RaisePropertyChangedEvent("Positions");
			}
		}
	
		/// <summary>
		/// The antennas.
		/// </summary>
		public List<IGNSSAntenna> Antennas
		{
			get { return antennas; }
			set
			{
				if (Equals(value, antennas))
					return;
				
				antennas = value;
				this.RaisePropertyChangedEvent("Antennas");
			}
		}
	
		/// <summary>
		/// The UsedProcessingParameters.
		/// </summary>
		public IGNSSProcessingParameters UsedProcessingParameters
		{
			get { return usedProcessingParameters; }
			set
			{
				if (value == usedProcessingParameters)
					return;

				usedProcessingParameters = value;

				this.RaisePropertyChangedEvent("UsedProcessingParameters");
			}
		}
	
		/// <summary>
		/// The KernelStatistic.
		/// </summary>
		public IGNSSKernelStatistic KernelStatistic
		{
			get { return kernelStatistic; }
			set
			{
				if (value == kernelStatistic)
					return;

				kernelStatistic = value;

				this.RaisePropertyChangedEvent("KernelStatistic");
			}
		}
	
		/// <summary>
		/// The AmbiguityStatistic.
		/// </summary>
		public IGNSSAmbiguityStatistic AmbiguityStatistic
		{
			get { return ambiguityStatistic; }
			set
			{
				if (value == ambiguityStatistic)
					return;

				ambiguityStatistic = value;

				this.RaisePropertyChangedEvent("AmbiguityStatistic");
			}
		}
	
		public Dictionary<GNSSSatelliteId, Dictionary<FrequencyBand, List<GNSSCycleSlip>>> CycleSlips
		{
			get { return cycleSlips; }
			set
			{
				if (Equals(value, cycleSlips))
					return;
				
				cycleSlips = value;
				this.RaisePropertyChangedEvent("CycleSlips");
			}
		}
	
		public Dictionary<GNSSSatelliteId, Dictionary<FrequencyBand, List<GNSSTrackingStatus>>> TrackingStatus
		{
			get { return trackingStatus; }
			set
			{
				if (Equals(value, trackingStatus))
					return;
				
				trackingStatus = value;
				this.RaisePropertyChangedEvent("TrackingStatus");
			}
		}
	
		/// <summary>
		/// The DOPs.
		/// </summary>
		public List<IGNSSDOP> DOPs
		{
			get { return dOPs; }
			set
			{
				if (Equals(value, dOPs))
					return;
				
				dOPs = value;
				this.RaisePropertyChangedEvent("DOPs");
			}
		}
	
		public Dictionary<GNSSSatelliteId, List<GNSSElevationAzimuth>> ElevationAzimuth
		{
			get { return elevationAzimuth; }
			set
			{
				if (Equals(value, elevationAzimuth))
					return;
				
				elevationAzimuth = value;
				this.RaisePropertyChangedEvent("ElevationAzimuth");
			}
		}
	
		public Dictionary<GNSSSatelliteId, Dictionary<FrequencyBand, GNSSObservationNumeration>> ObservationStatistic
		{
			get { return observationStatistic; }
			set
			{
				if (Equals(value, observationStatistic))
					return;
				
				observationStatistic = value;
				this.RaisePropertyChangedEvent("ObservationStatistic");
			}
		}
	
		public Dictionary<GNSSObservable, Dictionary<GNSSSatelliteId, List<GNSSResidual>>> Residuals
		{
			get { return residuals; }
			set
			{
				if (Equals(value, residuals))
					return;
				
				residuals = value;
				this.RaisePropertyChangedEvent("Residuals");
			}
		}
	
		/// <summary>
		/// The Errors.
		/// </summary>
		public List<IGNSSProcessingError> Errors
		{
			get { return errors; }
			set
			{
				if (Equals(value, errors))
					return;
				
				errors = value;
				this.RaisePropertyChangedEvent("Errors");
			}
		}
	
		public List<IGNSSComputedIonoModel> CompoutedIonoModels
		{
			get { return compoutedIonoModels; }
			set
			{
				if (Equals(value, compoutedIonoModels))
					return;
				
				compoutedIonoModels = value;
				this.RaisePropertyChangedEvent("CompoutedIonoModels");
			}
		}
	
		public List<IGNSSProcessingError> CompoutedIonoModelErrors
		{
			get { return compoutedIonoModelErrors; }
			set
			{
				if (Equals(value, compoutedIonoModelErrors))
					return;
				
				compoutedIonoModelErrors = value;
				this.RaisePropertyChangedEvent("CompoutedIonoModelErrors");
			}
		}
	
		/// <summary>
		/// The static as kinematic <see cref="IGNSSKernelResult"/>.
		/// </summary>
		public IGNSSKernelResult StaticAsKinematic
		{
			get { return staticAsKinematic; }
			set
			{
				if (value == staticAsKinematic)
					return;
				
				staticAsKinematic = value;
				this.RaisePropertyChangedEvent("StaticAsKinematic");
			}
		}
	
		/// <summary> Determines whether the specified IGNSSKernelResult is equal to the current instance.</summary>
		/// <param name="other">The IGNSSKernelResult to compare with the current instance.</param>
		/// <returns>true if the specified object is equal to the current instance; otherwise, false.</returns>
		public bool Equals(IGNSSKernelResult other)
		{
			return GNSSKernelResultMetadata.AreEqual(this, other);
		}
	}
}
