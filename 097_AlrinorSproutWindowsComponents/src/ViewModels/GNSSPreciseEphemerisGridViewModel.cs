/*
 * Turns one group of precise GNSS ephemerides into display values for a grid row. The constructor
 * and the domain-object replacement override both go through SetGNSSMessageGroup. That method
 * clears every derived field with Reset, then rebuilds them from the group's PreciseEphemeris
 * list: the data source name and creator, the first ephemeris time, a semicolon-joined satellite
 * list per system, the distinct satellite count, a sorted id list and a translated flags label.
 * All setters are private, so the row's values only change when the message group is set again.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Dom.Features;

namespace Alrinor.Sprout.Windows.Components.ViewModels
{
    public sealed class GNSSPreciseEphemerisGridViewModel : DomainItemViewModel
    {
        /// <summary>
        /// Uses DateTime.MinValue to mean "not yet set"; it stays at that value when the group has
        /// no ephemerides.
        /// </summary>
        private DateTime dateTime;
        /// <summary>
        /// Reset sets this to FastLazy.Empty; SetGNSSMessageGroup then replaces it with the flags
        /// translation of the systems it saw.
        /// </summary>
        private FastLazy<string> gnssType;
        private string agency;
        private string beidouSatellites;
        private string galileoSatellites;
        private string glonassSatellites;
        private IGNSSMessageGroup gnssMessageGroup;
        private string gpsSatellites;
        private int numberOfSatellites;
        private string qzssSatellites;
        private IList<GNSSSatelliteId> gnssSatelliteIds;

        private string source;

        public GNSSPreciseEphemerisGridViewModel(DomainItemViewModelContext context, IGNSSMessageGroup gnssMessageGroup, EntityRepresentation entityRepresentation)
            : base(context, (IDomainObject)gnssMessageGroup, entityRepresentation)
        {
            // Computes all display fields during construction, so the properties are filled as
            // soon as the object exists.
            this.SetGNSSMessageGroup(gnssMessageGroup);
        }

        #region Properties

        public string Agency
        {
            get { return this.agency; }
            private set { this.agency = value; }
        }

        public string BeidouSatellites
        {
            get { return this.beidouSatellites; }
            private set { this.beidouSatellites = value; }
        }

        public override DateTime DateTime
        {
            get { return this.dateTime; }
        }

        public override string FilterName
        {
            // Builds a search string by plain concatenation; a null Agency or Source adds nothing.
            // The DateTime goes in through its default string conversion, so the format depends on
            // the current culture.
            get { return base.FilterName + this.DateTime + this.GNSSType + this.Agency + this.Source; }
        }

        public string GalileoSatellites
        {
            get { return this.galileoSatellites; }
            private set { this.galileoSatellites = value; }
        }

        public string GlonassSatellites
        {
            get { return this.glonassSatellites; }
            private set { this.glonassSatellites = value; }
        }

        public IGNSSMessageGroup GNSSMessageGroup
        {
            get { return this.gnssMessageGroup; }
            private set { this.gnssMessageGroup = value; }
        }

        public string GNSSType
        {
            // Reading this property evaluates the lazy translation set by SetGNSSMessageGroup.
            get { return this.gnssType.Value; }
        }

        public string GPSSatellites
        {
            get { return this.gpsSatellites; }
            private set { this.gpsSatellites = value; }
        }

        public int NumberOfSatellites
        {
            get { return this.numberOfSatellites; }
            private set { this.numberOfSatellites = value; }
        }

        public string QzssSatellites
        {
            get { return this.qzssSatellites; }
            private set { this.qzssSatellites = value; }
        }

        public IList<GNSSSatelliteId> GNSSSatelliteIds
        {
            get { return this.gnssSatelliteIds; }
            private set { this.gnssSatelliteIds = value; }
        }

        public string Source
        {
            get { return this.source; }
            private set { this.source = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Capture the altered domain object in this viewmodel.
        /// </summary>
        public void UpdateGNSSMesageGroup(GNSSMessageGroup modifiedGNSSMessageGroup, EntityRepresentation entityRepresentation)
        {
            // Hands the new object and representation to the base replacement logic; the derived
            // fields are rebuilt in OnReplaceDomainObject, not here.
            ReplaceDomainObject(modifiedGNSSMessageGroup, entityRepresentation);
        }

        protected override void OnReplaceDomainObject(IDomainObject oldObject, IDomainObject newObject)
        {
            // Lets the base class finish the swap before the display fields are rebuilt from the
            // new object.
            base.OnReplaceDomainObject(oldObject, newObject);

            // The cast throws if the new object does not implement IGNSSMessageGroup; a null
            // passes through and leaves an empty row.
            SetGNSSMessageGroup((IGNSSMessageGroup)newObject);
        }

        /// <summary>
        /// Clears every derived value so a replacement group without ephemerides shows no leftover
        /// data from the previous group.
        /// </summary>
        private void Reset()
        {
            this.dateTime = DateTime.MinValue;
            this.Source = null;
            this.Agency = null;
            this.gnssType = FastLazy.Empty;
            this.BeidouSatellites = null;
            this.GalileoSatellites = null;
            this.GPSSatellites = null;
            this.GlonassSatellites = null;
            this.NumberOfSatellites = 0;
            this.GNSSSatelliteIds = null;
            this.QzssSatellites = null;
        }

        private void SetGNSSMessageGroup(IGNSSMessageGroup newGNSSMessageGroup)
        {
            // Resetting first means each early return below leaves the row blank rather than
            // stale.
            this.Reset();

            this.GNSSMessageGroup = newGNSSMessageGroup;
            // Null-conditional access covers a null group; a null or empty list stops here with
            // only GNSSMessageGroup stored.
            var ephemerides = this.GNSSMessageGroup?.PreciseEphemeris;
            if (ephemerides == null || ephemerides.Count == 0)
            {
                return;
            }

            // If no data source is found, Source and Agency stay null from Reset.
            var dataSource = this.GNSSMessageGroup.DataSource();
            if (dataSource != null)
            {
                this.Source = dataSource.Name;
                this.Agency = dataSource.Creator;
            }

            // Sets drop repeats, so a satellite with ephemerides at several epochs appears only
            // once in its system's list.
            var beidouSatelliteSet = new HashSet<string>();
            var galileoSatelliteSet = new HashSet<string>();
            var gpsSatelliteSet = new HashSet<string>();
            var glonassSatelliteSet = new HashSet<string>();
            var qzssSatelliteSet = new HashSet<string>();
            var gnssSatelliteIdSet = new HashSet<GNSSSatelliteId>();
            // Starts from the zero value of the enum; each recognised system ORs in its flag, so
            // the result is the union of the systems seen.
            var gnssType = default(SatelliteSystem);
            foreach (var ephemeris in this.GNSSMessageGroup.PreciseEphemeris)
            {
                // Only the first ephemeris in list order sets the row time, converted from its
                // week number and Toe as local time.
                if (this.dateTime == DateTime.MinValue)
                {
                    this.dateTime = Alrinor.Sprout.Math.Units.Conversion.GPSTimeToDateTime(ephemeris.WN, ephemeris.Toe, DateTimeKind.Local);
                }

                var ephemerisSatellite = ephemeris.SatelliteId.System;
                switch (ephemerisSatellite)
                {
                    case SatelliteSystem.GPS:
                        gpsSatelliteSet.Add(ephemeris.SatelliteId.ToString());
                        gnssType |= SatelliteSystem.GPS;
                        break;
                    case SatelliteSystem.Glonass:
                        {
                            glonassSatelliteSet.Add(ephemeris.SatelliteId.ToString());
                            gnssType |= SatelliteSystem.Glonass;
                            break;
                        }

                    case SatelliteSystem.Galileo:
                        {
                            galileoSatelliteSet.Add(ephemeris.SatelliteId.ToString());
                            gnssType |= SatelliteSystem.Galileo;
                            break;
                        }

                    case SatelliteSystem.Beidou:
                        {
                            beidouSatelliteSet.Add(ephemeris.SatelliteId.ToString());
                            gnssType |= SatelliteSystem.Beidou;
                            break;
                        }

                    case SatelliteSystem.QZSS:
                        {
                            qzssSatelliteSet.Add(ephemeris.SatelliteId.ToString());
                            gnssType |= SatelliteSystem.QZSS;
                            break;
                        }

                    // Other systems are left out of the per-system lists and the type flags, but
                    // they still count toward NumberOfSatellites below.
                    default:
                        {
                            break;
                        }
                }

                // Collects ids from every system, including unmatched ones, so the count and the
                // id list can be larger than the per-system lists together.
                gnssSatelliteIdSet.Add(ephemeris.SatelliteId);
            }

            this.NumberOfSatellites = gnssSatelliteIdSet.Count;
            // Hash sets have no defined order, so the id list is sorted with the shared comparer
            // to give a stable sequence.
            this.GNSSSatelliteIds = gnssSatelliteIdSet.OrderBy(s => s, GNSSSatelliteIdComparer.Instance).ToList();

            // Joined strings keep the set's enumeration order, which is not sorted; two GPS ids a
            // and b give "a;b" or "b;a", and a system with no satellites gives null rather than an
            // empty string.
            this.GPSSatellites = gpsSatelliteSet.Count > 0 ? string.Join(";", gpsSatelliteSet) : null;
            this.GlonassSatellites = glonassSatelliteSet.Count > 0 ? string.Join(";", glonassSatelliteSet) : null;
            this.BeidouSatellites = beidouSatelliteSet.Count > 0 ? string.Join(";", beidouSatelliteSet) : null;
            this.GalileoSatellites = galileoSatelliteSet.Count > 0 ? string.Join(";", galileoSatelliteSet) : null;
            this.QzssSatellites = qzssSatelliteSet.Count > 0 ? string.Join(";", qzssSatelliteSet) : null;
            // For example, if GPS and Glonass ephemerides were both seen, the flags value is
            // GPS|Glonass and the label is the translation of that combination.
            this.gnssType = EnumTranslationProvider.GetLazyFlagsTranslation(gnssType);
        }
        #endregion
    }
}
