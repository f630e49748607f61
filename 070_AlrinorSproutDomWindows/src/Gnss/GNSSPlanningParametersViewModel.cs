using Alrinor.Sprout.Math.Units;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Utility.Comparer;

namespace Alrinor.Sprout.Dom.Windows.Gnss
{
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(GNSSPlanningParametersMetadata))]
    public class GNSSPlanningParametersViewModel : SproutDomainViewModel, IGNSSPlanningParameters, IMetadataProvider, IEquatable<IGNSSPlanningParameters>
    {
        private GPSTime epoch;
        private TimeSpan duration;
        private double cutOffAngle; //< unit: [rad]
        private List<IGNSSMessageGroup> messageGroups;
        private Lazy<EnumViewModel> satelliteSystemViewModel;
        private SatelliteSystem satelliteSystem = SatelliteSystem.All;
        private HashSet<GNSSSatelliteId> disabledSatellites = new HashSet<GNSSSatelliteId>();
        private IGNSSPlanningSite site;
        private List<IGNSSPlanningSite> secondarySites;

        public GNSSPlanningParametersViewModel(GNSSPlanningParameters boxedObject) : this()
        {
            if (boxedObject == null)
                throw new ArgumentNullException(nameof(boxedObject));
            BoxedObject = boxedObject;
        }

        protected GNSSPlanningParametersViewModel()
        {
            cutOffAngle = 0.17453292519943295; // 10 deg
            satelliteSystemViewModel = new Lazy<EnumViewModel>(CreateSatelliteSystemViewModel);
        }

        public GPSTime Epoch
        {
            get { return epoch; }

            set
            {
                if (!Equals(value, epoch))
                {
                    epoch = value;
                    RaisePropertyChangedEvent(nameof(Epoch));
                }
            }
        }

        public TimeSpan Duration
        {
            get { return duration; }

            set
            {
                if (!Equals(value, duration))
                {
                    duration = value;
                    RaisePropertyChangedEvent(nameof(Duration));
                }
            }
        }


        public double CutOffAngle //< [rad]
        {
            get { return cutOffAngle; }

            set
            {
                if (!Equals(value, cutOffAngle))
                {
                    cutOffAngle = value;
                    RaisePropertyChangedEvent(nameof(CutOffAngle));
                }
            }
        }

        public List<IGNSSMessageGroup> MessageGroups
        {
            get { return messageGroups; }

            set
            {
                if (!Equals(value, messageGroups))
                {
                    messageGroups = value;
                    RaisePropertyChangedEvent(nameof(MessageGroups));
                }
            }
        }

        public EnumViewModel SatelliteSystemViewModel { get { return satelliteSystemViewModel.Value; } }

        public SatelliteSystem SatelliteSystem
        {
            get { return satelliteSystem; }

            set
            {
                satelliteSystem = value;
                RaisePropertyChangedEvent(nameof(SatelliteSystem));
                if (satelliteSystemViewModel.IsValueCreated)
                    satelliteSystemViewModel.Value.Value = satelliteSystem;
            }
        }

        public ISet<GNSSSatelliteId> DisabledSatellites { get { return disabledSatellites; } }

        public IGNSSPlanningSite Site
        {
            get
            {
                return site;
            }

            set
            {
                if (value != site)
                {
                    site = value;
                    RaisePropertyChangedEvent(nameof(Site));
                }
            }
        }

        public List<IGNSSPlanningSite> SecondarySites
        {
            get
            {
                return secondarySites;
            }

            set
            {
                if (!Equals(value, secondarySites))
                {
                    secondarySites = value;
                    RaisePropertyChangedEvent(nameof(SecondarySites));
                }
            }
        }


        public bool Equals(IGNSSPlanningParameters other)
        {
            return GNSSPlanningParametersMetadata.AreEqual(this, other);
        }

        private void UpdateSatelliteSystem(object sender, PropertyChangedEventArgs e)
        {
            satelliteSystem = (SatelliteSystem)satelliteSystemViewModel.Value.Value;
            RaisePropertyChangedEvent(nameof(SatelliteSystem));
        }

        private EnumViewModel CreateSatelliteSystemViewModel()
        {
            var viewModel = new EnumViewModel(typeof(SatelliteSystem), satelliteSystem);
            viewModel.PropertyChanged += UpdateSatelliteSystem;
            return viewModel;
        }

        public DateTime EndTime
        {
            get { return StartTime + Duration; }
        }

        public string GNSSMessageGroupsInfo
        {
            get
            {
                if (messageGroups == null)
                    return string.Empty;

                var groups = messageGroups.OfType<GNSSMessageGroupViewModel>().WhereNotNull().ToList();
                if (groups.Count == 0)
                    return string.Empty;

                if (groups.Count == 1)
                    return DateTimeFormatter.Default.ToString(groups.Single().AlmanacInfoDateTime, DateTimeFormat.FormatKindDate);

                return string.Join(Environment.NewLine,
                    groups.Select(g => DateTimeFormatter.Default.ToString(g.AlmanacInfoDateTime, DateTimeFormat.FormatKindDate)));
            }
        }

        public string GNSSObstructionsInfo
        {
            get
            {
                var obstructions = Site?.Obstructions;
                if (obstructions != null && Site.Obstructions.Count > 0)
                {
                    return string.Join(Environment.NewLine,
                        Site.Obstructions
                            .OrderBy(o => o.Name, NaturalStringComparer.DefaultInstance)
                            .Select(o => o.Name));
                }

                return Properties.Resources.Dash;
            }
        }

        public DateTime StartTime
        {
            get { return Conversion.GPSTimeToDateTime(Epoch, DateTimeKind.Local); }
        }
    }
}
