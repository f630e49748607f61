using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.Dom.Features;
using ISite = Alrinor.Sprout.Dom.Features.ISite;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Windows.Properties;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Utility.Comparer;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Dom.Extensions;



namespace Alrinor.Sprout.Dom.Windows.Gnss
{
	[GeneratedCode ( "Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT" )]
	[MetadataType(typeof(GNSSPlanningMetadata))]
	public class GNSSPlanningViewModel : EntityViewModel, IGNSSPlanning, IMetadataProvider, IEquatable<IGNSSPlanning>, IValidationRuleProvider
	{
        #region Backing Store
		private string name;
		private DateTime created;
		private ISite site;
		private IGNSSPlanningParameters parameters;
		private IGNSSPlanningResult result;
		private List<ISite> secondarySites;
		#endregion
		#region Gnss Data Sources

		public static readonly DataSource DefaultDataSource = new DataSource { Name = Resources.Automatic };
		public static readonly DataSource ImportDataSource = new DataSource { Name = Resources.Import };
		#endregion


        #region Contructor

		public GNSSPlanningViewModel( GNSSPlanning boxedObject )
            : this() {
            if( boxedObject == null )
                throw new ArgumentNullException( "boxedObject" );

            this.BoxedObject = boxedObject;
        }

        protected GNSSPlanningViewModel()
        {
			satelliteSystems = new List<SelectableItemViewModel<EnumValue>>();
			rd = new BindableCollection<IDataSource>();
        }
		#endregion

	    public string Name {
	        get {
	            return name; 
	        }
	        set {                
                if ( Equals( value, name ) )
                    return;
				name = value;
				RaisePropertyChangedEvent( "Name" );
            }
		}

	    public DateTime Created {
	        get {
	            return created; 
	        }
	        set {                
                if ( Equals( created, value ) )
                    return;
				created = value;
				RaisePropertyChangedEvent( "Created" );
            }
		}

	    public ISite Site {
	        get {
	            return site; 
	        }
	        set {                
                if ( value == site )
                    return;
				site = value;
				RaisePropertyChangedEvent( "Site" );
            }
		}

	    public IGNSSPlanningParameters Parameters {
	        get {
	            return parameters; 
	        }
	        set {                
                if ( value == parameters )
                    return;
				parameters = value;
				RaisePropertyChangedEvent( "Parameters" );
            }
		}

	    public IGNSSPlanningResult Result {
	        get {
	            return result; 
	        }
	        set {                
                if ( value == result )
                    return;
				result = value;
				RaisePropertyChangedEvent( "Result" );
            }
		}

	    public List<ISite> SecondarySites {
	        get {
	            return secondarySites; 
	        }
	        set {                
                if ( Equals( value, secondarySites ) )
                    return;
				secondarySites = value;
				RaisePropertyChangedEvent( "SecondarySites" );
            }
		}

		public bool Equals( IGNSSPlanning other ) {
			return GNSSPlanningMetadata.AreEqual( this, other );
		}

		#region Public Gnss Members

		public int CutOffAngle
        {
            get { return Parameters == null ? 0 : (int) System.Math.Ceiling( Parameters.CutOffAngle.ToAngleInUnit( AngularUnit.DecimalDegrees ) ); }
            set
            {
                if ( Parameters == null )
                    return;
                if ( !Parameters.CutOffAngle.AlmostEqualNaNAware( ((double) value).ToAngle( AngularUnit.DecimalDegrees ) ) )
                {
                    Parameters.CutOffAngle = ((double) value).ToAngle( AngularUnit.DecimalDegrees );
                    RaisePropertyChangedEvent( "CutOffAngle" );
                }
            }
        }

		private readonly BindableCollection<IDataSource> rd;
        public BindableCollection<IDataSource> DataSources
        {
	        get { return rd; }
        }

		public DateTime DateTime
        {
            get
            {
                ISite feature = Site;
                return feature == null ? DateTime.MinValue : feature.DateTime;
            }
        }

        public int DefaultCutOffAngle
        {
            get { return (int) System.Math.Ceiling( 10.0.ToRawAngleInUnit( AngularUnit.Radians ) ); }
        }

        public string DisplayKind { get { return HasSecondarySites ? Resources.GNSSPlanning_Multiple_Sites : Resources.GNSSPlanning_Single_Site; } }

		private DateTime endTime;
		public DateTime EndTime {
	        get {
	            return endTime; 
	        }
	        set {                
                if ( Equals( endTime, value ) )
                    return;
				endTime = value;
				RaisePropertyChangedEvent( "EndTime" );
                NotifyOfErrorChange("StartTime"); // force StartTime to be validated as well
            }
		}

        public string FeatureId
        {
            get
            {
                ISite site = Site;
                return site == null ? null : site.FeatureId;
            }
        }

        public bool HasSecondarySites { get { return SecondarySites != null && SecondarySites.Count > 0; } }

		private readonly List< SelectableItemViewModel<EnumValue> > satelliteSystems;
		public IEnumerable<SelectableItemViewModel<EnumValue> > SatelliteSystems
		{
            get
            {
                lock (satelliteSystems) 
                {
                    if ( Parameters == null )
                        return satelliteSystems;
                    if ( !satelliteSystems.Any() )
                    {
                        EnumViewModel satelliteSystemEnums = new EnumViewModel(typeof(SatelliteSystem), Parameters.SatelliteSystem, SatelliteSystemDisplayPredicate);
                        satelliteSystems.AddRange(satelliteSystemEnums.Values.Where( s => (SatelliteSystem) s.Value > 0 )
                                                  .OrderByDescending(s => ((SatelliteSystem) s.Value).Category())
                                                  .Select( x => new SelectableItemViewModel< EnumValue > ( x, Parameters.SatelliteSystem.HasFlag( (SatelliteSystem) x.Value ) ) ) );

                        satelliteSystems.ForEach(x => (x as PropertyChangedBase).PropertyChanged += OnSatelliteSystemCheckedChanged);
                    }
                    return satelliteSystems;
                }
            }
		}

        private IDataSource selectedDataSource;
		public IDataSource SelectedDataSource {
	        get {
	            return selectedDataSource; 
	        }
	        set {                
                if ( Equals( selectedDataSource, value ) )
                    return;
				selectedDataSource = value;
				RaisePropertyChangedEvent( "SelectedDataSource" );
            }
		}

		private ISite selectedSecondarySite;
		public ISite SelectedSecondarySite {
	        get {
	            return selectedSecondarySite; 
	        }
	        set {                
                if ( selectedSecondarySite == value )
                    return;
				selectedSecondarySite = value;
				NotifyOfPropertyChange( "SelectedSecondarySite" );
                SelectedSecondarySiteGNSSObstructionsInfo = Resources.Dash;
                if (selectedSecondarySite == null || secondarySites == null)
                    return;
                var planningSites = Parameters == null ? null : Parameters.SecondarySites;
                if (planningSites == null || secondarySites.Count != Parameters.SecondarySites.Count)
                    return;
                int index = secondarySites.IndexOf(selectedSecondarySite);
                if (index < 0)
                    return;
                var gnssPlanningSite = Parameters.SecondarySites[index];
                var obstructions = gnssPlanningSite == null ? null : gnssPlanningSite.Obstructions;
                if (obstructions == null)
                    return;
                if (obstructions.Count <= 0)
                    return;
                SelectedSecondarySiteGNSSObstructionsInfo = string.Join(Environment.NewLine,
                    gnssPlanningSite.Obstructions.OrderBy(oo => oo.Name, Alrinor.Sprout.Utility.Comparer.NaturalStringComparer.DefaultInstance).Select(o => o.Name));
            }
		}

		private string selectedSecondarySiteGNSSObstructionsInfo;
		public string SelectedSecondarySiteGNSSObstructionsInfo {
	        get {
	            return selectedSecondarySiteGNSSObstructionsInfo; 
	        }
	        set {                
                if ( string.Equals( selectedSecondarySiteGNSSObstructionsInfo, value ) )
                    return;
				selectedSecondarySiteGNSSObstructionsInfo = value;
				NotifyOfPropertyChange( "SelectedSecondarySiteGNSSObstructionsInfo" );
            }
		}

		private DateTime startTime;
		public DateTime StartTime {
	        get {
	            return startTime; 
	        }
	        set {                
                if ( Equals( startTime, value ) )
                    return;
				startTime = value;
                RaisePropertyChangedEvent( "StartTime" );
                NotifyOfErrorChange("EndTime"); // force EndTime to be validated as well
            }
		}

		#endregion

		IEnumerable<ValidationRuleContainer> IValidationRuleProvider.GetValidationRules()
		{
            yield return ValidationRuleContainer.Simple(this, "StartTime", ValidateStartTime);
            yield return ValidationRuleContainer.Simple(this, "EndTime", ValidateEndTime);
			yield return ValidationRuleContainer.Simple(this, "Name", ValidateName);
            yield return ValidationRuleContainer.Simple(this, "SatelliteSystems", ValidateSatelliteSystems);
		}

        private static bool SatelliteSystemDisplayPredicate(object arg)
        {
            var x = (SatelliteSystem)arg;
            if (x == SatelliteSystem.None)
                return false;
            return (x != SatelliteSystem.All);
        }

        private DateTime GetGNSSAlmanacTime(IDataSource dataSource) 
        {
            GPSTime gpsTime = default(GPSTime);
            if (dataSource == null || !dataSource.TryGetGpsTime(out gpsTime))
                return DateTime.MinValue;

            return Conversion.GPSTimeToDateTime(gpsTime, DateTimeKind.Local);
        }

        private void OnSatelliteSystemCheckedChanged( object sender, PropertyChangedEventArgs e )
        {
		    var satelliteSystem = sender as SelectableItemViewModel< EnumValue >;
		    if( satelliteSystem == null )
		        return;
            if(Parameters == null)
                return;

		    if( satelliteSystem.IsSelected )
            {
                Parameters.SatelliteSystem |= (SatelliteSystem)satelliteSystem.Value.Value;
            }
            else
			{
			    Parameters.SatelliteSystem &= ~(SatelliteSystem) satelliteSystem.Value.Value;   
			}
        }
        
        private string ValidateEndTime()
        {
            if (StartTime >= EndTime)
                return Resources.ToolTip_Start_Time_Cannot_Be_Later_Than_End_Time;

            var difference = EndTime - StartTime;
            if( difference.Days > 3 )
            {
                return Resources.ToolTip_TimeSpan_Exceeds_Prediction_Period;
            }

            if (!GPSTime.IsValidDateTime(EndTime))
            {
                return string.Format(Resources.ToolTip_InvalidEndTime, DateTimeFormatter.Default.ToString(GPSTime.MinValue.ToDateTime(DateTimeKind.Local), DateTimeFormat.FormatKindDate));
            }

            if( selectedDataSource == ImportDataSource )
            {
                return string.Empty;
            }

            if( selectedDataSource == DefaultDataSource )
            {
                difference = endTime - DateTime.Today;
                if( difference.Days > 30 )
                {
                    return Resources.ToolTip_Prediction_date_outside_period_selected_almanac;
                }
                return string.Empty;
            }

            var almanacTime = GetGNSSAlmanacTime(selectedDataSource);
            if (almanacTime == DateTime.MinValue)
                return string.Empty;

            difference = almanacTime - endTime;
            if( System.Math.Abs(difference.Days) > 30 )
            {
                return Resources.ToolTip_Prediction_date_outside_period_selected_almanac;
            }
            
            return string.Empty;
        }

        private string ValidateName()
        {
            return string.IsNullOrEmpty(Name) ? Resources.ToolTip_Field_Name_Is_Empty : string.Empty;
        }

        private string ValidateSatelliteSystems()
        {
			var helper = satelliteSystems;
			lock( helper )
			{
				if( satelliteSystems.Count == 0 )
					return string.Empty;

				if( satelliteSystems.Any( svm => svm.IsSelected ) )
					return string.Empty;

				return Resources.ToolTip_InvalidSelection;
			}
        }

        private string ValidateStartTime()
        {
            if (StartTime >= EndTime)
                return Resources.ToolTip_Start_Time_Cannot_Be_Later_Than_End_Time;
            TimeSpan difference = EndTime - StartTime;
            if (difference.Days > 3)
            {
                return Resources.ToolTip_TimeSpan_Exceeds_Prediction_Period;
            }
            if (!GPSTime.IsValidDateTime(StartTime))
            {
                return string.Format(Resources.ToolTip_InvalidStartTime, DateTimeFormatter.Default.ToString(GPSTime.MinValue.ToDateTime(DateTimeKind.Local), DateTimeFormat.FormatKindDate));
            }
            if (selectedDataSource == ImportDataSource)
            {
                return string.Empty;
            }
            if (selectedDataSource == DefaultDataSource)
            {
                difference = startTime - DateTime.Today;
                if (difference.Days <= 30)
                {
                    return string.Empty;
                }
                return Resources.ToolTip_Prediction_date_outside_period_selected_almanac;
            }

            var almanacTime = GetGNSSAlmanacTime(selectedDataSource);
            if (almanacTime == DateTime.MinValue)
                return string.Empty;

            difference = almanacTime - startTime;
            if (System.Math.Abs(difference.Days) > 30)
                return Resources.ToolTip_Prediction_date_outside_period_selected_almanac;
            return string.Empty;
        }
	}
}
