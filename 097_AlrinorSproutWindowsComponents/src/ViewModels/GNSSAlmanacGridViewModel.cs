using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Dom.Features;

namespace Alrinor.Sprout.Windows.Components.ViewModels
{
    /// <summary>
    /// Represents the view model for <see cref="GNSSAlmanacGridCollectionViewModel"/> items.
    /// </summary>
    public sealed class GNSSAlmanacGridViewModel : DomainItemViewModel
    {
        #region member variables
        private DateTime dateTime;
        private string beidouSatellites;
        private string galileoSatellites;
        private string glonassSatellites;
        private IGNSSMessageGroup gnssMessageGroup;
        private string gnssType;
        private string gpsSatellites;
        private int numberOfSatellites;
        private string qzssSatellites;
        private string source;
        #endregion member variables

        #region constructors
        /// <summary>
        /// Creates a new instance of the <see cref="GNSSAlmanacGridViewModel"/> class.
        /// </summary>
        /// <param name="context">The context for the item view model.</param>
        /// <param name="gnssMessageGroup">The GNSS message to create the item view model for.</param>
        /// <param name="entityRepresentation">The entity representation of a GNSS message.</param>
        public GNSSAlmanacGridViewModel(DomainItemViewModelContext context, IGNSSMessageGroup gnssMessageGroup, EntityRepresentation entityRepresentation) : base(context, (DomainObject)gnssMessageGroup, entityRepresentation)
        {
            // Sets the "no time yet" marker before the first load. SetGNSSMessageGroup also resets
            // it.
            this.dateTime = DateTime.MinValue;

            this.SetGNSSMessageGroup(gnssMessageGroup);
        }
        #endregion constructors

        #region properties
        /// <summary>
        /// Gets the satellites in Beidou system.
        /// </summary>
        public string BeidouSatellites
        {
            get => this.beidouSatellites;
            private set
            {
                this.beidouSatellites = value;
            }
        }

        /// <summary>
        /// Gets the date and time of the occurrence of the alamanc.
        /// </summary>
        public override DateTime DateTime => this.dateTime;

        /// <summary>
        /// Gets the filter name.
        /// </summary>
        public override string FilterName => $"{base.FilterName}{this.DateTime}{this.GNSSType}{this.Source}";

        /// <summary>
        /// Gets the satellites in Galileo system.
        /// </summary>
        public string GalileoSatellites
        {
            get => this.galileoSatellites;
            private set
            {
                this.galileoSatellites = value;
            }
        }

        /// <summary>
        /// Gets the satellites in Glonass system.
        /// </summary>
        public string GlonassSatellites
        {
            get => this.glonassSatellites;
            private set
            {
                this.glonassSatellites = value;
            }
        }

        /// <summary>
        /// Gets the GNSS message group.
        /// </summary>
        public IGNSSMessageGroup GNSSMessageGroup
        {
            get => this.gnssMessageGroup;
            private set
            {
                this.gnssMessageGroup = value;
            }
        }

        /// <summary>
        /// Gets the GNSS type.
        /// </summary>
        public string GNSSType
        {
            get => this.gnssType;
            private set
            {
                this.gnssType = value;
            }
        }

        /// <summary>
        /// Gets the satellites in GPS system.
        /// </summary>
        public string GPSSatellites
        {
            get => this.gpsSatellites;
            private set
            {
                this.gpsSatellites = value;
            }
        }

        /// <summary>
        /// Gets the number of satellites.
        /// </summary>
        public int NumberOfSatellites
        {
            get => this.numberOfSatellites;
            private set
            {
                this.numberOfSatellites = value;
            }
        }

        /// <summary>
        /// Gets the satellites in Qzss system.
        /// </summary>
        public string QzssSatellites
        {
            get => this.qzssSatellites;
            private set
            {
                this.qzssSatellites = value;
            }
        }

        /// <summary>
        /// Gets the source.
        /// </summary>
        public string Source
        {
            get => this.source;
            private set
            {
                this.source = value;
            }
        }
        #endregion properties

        #region public methods
        /// <summary>
        /// Update the GNSS message group with a new one.
        /// </summary>
        /// <param name="modifiedGNSSMessageGroup">The updated GNSS message group.</param>
        /// <param name="entityRepresentation">The updated entity representation of the updated GNSS message group.</param>
        public void UpdateGNSSMesageGroup(GNSSMessageGroup modifiedGNSSMessageGroup, EntityRepresentation entityRepresentation)
        {
            // Goes through ReplaceDomainObject, which leads to OnReplaceDomainObject and so
            // rebuilds all derived values.
            this.ReplaceDomainObject(modifiedGNSSMessageGroup, entityRepresentation);
        }
        #endregion public methods

        #region protected methods
        /// <summary>
        /// Replace the reference to the domain object with another one.
        /// </summary>
        /// <param name="oldObject">The old domain object to be replaced.</param>
        /// <param name="newObject">The new domain object.</param>
        protected override void OnReplaceDomainObject(IDomainObject oldObject, IDomainObject newObject)
        {
            base.OnReplaceDomainObject(oldObject, newObject);

            // Runs after the base replacement so that every derived property is rebuilt from the
            // new group. The cast assumes the new object implements IGNSSMessageGroup.
            this.SetGNSSMessageGroup((IGNSSMessageGroup)newObject);
        }
        #endregion protected methods

        #region private methods
        /// <summary>
        /// Adds GNSS almanac.
        /// </summary>
        /// <param name="gnssAlmanac">The GNSS almanac.</param>
        /// <param name="satelliteSystem">The satellite system the almanac belongs to.</param>
        /// <param name="weekOffset">The week offset.</param>
        /// <param name="satellites">The satellites.</param>
        private void AddAlmanac(IGNSSAlmanac gnssAlmanac, SatelliteSystem satelliteSystem, int weekOffset, ISet<string> satellites)
        {
            // Every almanac is converted with DateTimeKind.Local, so DateTime, and FilterName
            // built from it, carry that kind.
            this.UpdateDateTime(gnssAlmanac.WN, weekOffset, gnssAlmanac.Toa, DateTimeKind.Local);

            var gnssSatelliteId = new GNSSSatelliteId(satelliteSystem, gnssAlmanac.SvId);
            // The set removes repeats, so several almanacs for the same satellite count once in
            // the per-system list and in NumberOfSatellites.
            satellites.Add(gnssSatelliteId.ToString());
        }

        /// <summary>
        /// Adds Glonass almanac.
        /// </summary>
        /// <param name="glonassAlmanac">The Glonass almanac.</param>
        /// <param name="satellites">A ast of satellites.</param>
        private void AddAlmanac(IGlonassAlmanac glonassAlmanac, ISet<string> satellites)
        {
            // Glonass almanacs are converted with no week offset, and their satellites are
            // identified by SlotId, not SvId.
            this.UpdateDateTime(glonassAlmanac.WN, 0, glonassAlmanac.Toa, DateTimeKind.Local);

            var gnssSatelliteId = new GNSSSatelliteId(SatelliteSystem.Glonass, glonassAlmanac.SlotId);
            satellites.Add(gnssSatelliteId.ToString());
        }

        /// <summary>
        /// Resets the property values to default.
        /// </summary>
        private void Reset()
        {
            this.dateTime = DateTime.MinValue;
            this.BeidouSatellites = null;
            this.GalileoSatellites = null;
            this.GlonassSatellites = null;
            this.GNSSType = null;
            this.GPSSatellites = null;
            this.NumberOfSatellites = 0;
            this.QzssSatellites = null;
            this.Source = null;
        }

        /// <summary>
        /// Sets the GNSS message group.
        /// </summary>
        /// <param name="newGNSSMessageGroup">The GNSS message group.</param>
        private void SetGNSSMessageGroup(IGNSSMessageGroup newGNSSMessageGroup)
        {
            // Reset runs first, so nothing from a previous group survives a replacement, including
            // when the new group has no almanacs and the method returns early. dateTime must go
            // back to MinValue here, or UpdateDateTime would keep an older time from the replaced
            // group.
            this.Reset();

            this.GNSSMessageGroup = newGNSSMessageGroup;

            // A group without almanacs keeps the reset state: null source, satellite lists and
            // type, zero count and DateTime.MinValue.
            if (!newGNSSMessageGroup.HasAlmanacs())
            {
                return;
            }

            var dataSource = newGNSSMessageGroup.DataSource();

            // With no data source, Source stays null while the satellite fields are still filled.
            if (dataSource != null)
            {
                this.Source = dataSource.Name;
            }

            // Collects a flag for each system that contributed at least one satellite. The flags
            // are turned into the GNSSType text at the end.
            var satelliteSystems = SatelliteSystem.None;

            var gpsSatellites = new HashSet<string>();

            // A null almanac collection skips that system. The empty set declared above still lets
            // the count check and the total below treat it as zero.
            if (this.GNSSMessageGroup.GpsAlmanac is { } gpsAlmanacs)
            {
                foreach (var gpsAlmanac in gpsAlmanacs)
                {
                    this.AddAlmanac(gpsAlmanac, SatelliteSystem.GPS, 0, gpsSatellites);
                }

                // An empty collection gives null rather than an empty string, the same as a
                // missing one. The satellite IDs are joined with ", ".
                this.GPSSatellites = gpsSatellites.Count > 0 ? string.Join(", ", gpsSatellites) : null;
            }

            if (gpsSatellites.Count > 0)
            {
                satelliteSystems |= SatelliteSystem.GPS;
            }

            var glonassSatellites = new HashSet<string>();
            if( this.GNSSMessageGroup.GlonassAlmanac is { } glonassAlmanacs)
            {
                foreach (var glonassAlmanac in glonassAlmanacs)
                {
                    this.AddAlmanac(glonassAlmanac, glonassSatellites);
                }

                this.GlonassSatellites = glonassSatellites.Count > 0 ? string.Join(", ", glonassSatellites) : null;
            }

            if (glonassSatellites.Count > 0)
            {
                satelliteSystems |= SatelliteSystem.Glonass;
            }

            var galileoSatellites = new HashSet<string>();

            if (this.GNSSMessageGroup.GalileoAlmanac is { } galileoAlmanacs)
            {
                foreach (var galileoAlmanac in galileoAlmanacs)
                {
                    // Galileo almanac week numbers get 1024 added before conversion, while the
                    // GPS, Beidou and QZSS loops pass 0. Changing this offset shifts every Galileo
                    // time and can change the earliest time shown for the whole group.
                    this.AddAlmanac(galileoAlmanac, SatelliteSystem.Galileo, 1024, galileoSatellites);
                }

                this.GalileoSatellites = galileoSatellites.Count > 0 ? string.Join(", ", galileoSatellites) : null;
            }

            if (galileoSatellites.Count > 0)
            {
                satelliteSystems |= SatelliteSystem.Galileo;
            }

            var beidouSatellites = new HashSet<string>();

            if (this.GNSSMessageGroup.BeidouAlmanac is { } beidouAlmanacs)
            {
                
                foreach (var beidouAlmanac in beidouAlmanacs)
                {
                    this.AddAlmanac(beidouAlmanac, SatelliteSystem.Beidou, 1356, beidouSatellites);
                }

                this.BeidouSatellites = beidouSatellites.Count > 0 ? string.Join(", ", beidouSatellites) : null;
            }

            if (beidouSatellites.Count > 0)
            {
                satelliteSystems |= SatelliteSystem.Beidou;
            }

            var qzssSatellites = new HashSet<string>();

            if (this.GNSSMessageGroup.QzssAlmanac is { } qzssAlmanacs)
            {
                foreach (var qzssAlmanac in qzssAlmanacs)
                {
                    this.AddAlmanac(qzssAlmanac, SatelliteSystem.QZSS, 0, qzssSatellites);
                }

                this.QzssSatellites = qzssSatellites.Count > 0 ? string.Join(", ", qzssSatellites) : null;
            }

            if (qzssSatellites.Count > 0)
            {
                satelliteSystems |= SatelliteSystem.QZSS;
            }

            // The total is the sum of the per-system sets, so each count is already free of
            // repeats within its own system.
            this.NumberOfSatellites = beidouSatellites.Count + galileoSatellites.Count + glonassSatellites.Count + gpsSatellites.Count + qzssSatellites.Count;

            // The flags combination is turned into display text. If no system was found, this
            // translates SatelliteSystem.None.
            this.GNSSType = EnumTranslationProvider.GetFlagsTranslation(satelliteSystems);
        }

        /// <summary>
        /// Update date and time.
        /// </summary>
        /// <param name="gpsWeek">The GPS week.</param>
        /// <param name="weekOffset">The week offset.</param>
        /// <param name="timeOfWeek">The time of week.</param>
        /// <param name="dateTimeKind">THe DateTimeKind.</param>
        private void UpdateDateTime(int gpsWeek, int weekOffset, double timeOfWeek, DateTimeKind dateTimeKind)
        {
            // Converts week and time-of-week to a calendar time through
            // Conversion.GPSTimeToDateTime, after adding the caller's week offset to the week
            // number. With an offset of 1024, an almanac week of 100 is converted as week 1124.
            var dateTime = Conversion.GPSTimeToDateTime(gpsWeek + weekOffset, timeOfWeek, dateTimeKind);

            // Keeps the earliest almanac time seen so far. DateTime.MinValue marks "nothing
            // recorded yet", so the first almanac always sets the value, and later ones only
            // replace it when they are earlier.
            if (this.dateTime == System.DateTime.MinValue || this.dateTime > dateTime)
            {
                this.dateTime = dateTime;
            }
        }
        #endregion private methods
    }
}
