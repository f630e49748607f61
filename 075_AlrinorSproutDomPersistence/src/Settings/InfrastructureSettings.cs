using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using System.CodeDom.Compiler;

using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Dom.Persistence.Properties;

namespace Alrinor.Sprout.Dom.Persistence.Settings
{
    /// <summary>
    /// Represents a set of infrastructure settings.
    /// </summary>
    [Serializable]
    [MetadataType(typeof(InfrastructureSettingsMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public partial class InfrastructureSettings : PersistenceSettings, IInfrastructureSettings, IMetadataProvider, IEquatable<IInfrastructureSettings>, IEquatable<InfrastructureSettings>
    {
        private static EqualsBuilder<InfrastructureSettings> EqualsBuilder;
        private static HashCodeBuilder<InfrastructureSettings> HashCodeBuilder;

        [DataMember(Name = "slk")]
        private InfrastructureStationLabelKind stationLabelKind;

        [DataMember(Name = "slf")]
        private StationLabelFormatKind stationLabelFormat;

        [DataMember(Name = "slc")]
        private string stationLabelCharacter;

        [DataMember(Name = "slp")]
        private int stationLabelPrecision;

        [DataMember(Name = "smi")]
        private double stationMajorInterval;

        [DataMember(Name = "smf")]
        private int stationMinorFrequency;

        [DataMember(Name = "rs")]
        private IRoadSettings roadSettings;

        private static readonly IDictionary<PointOfInterest, string> AbbreviationsHorizontalPointsOfInterest;
        private static readonly IDictionary<PointOfInterest, string> AbbreviationsVerticalPointsOfInterest;
        private static readonly InfrastructureSettings defaultInfrastructureSettings;

        /// <summary>
        /// Public property for StationLabelKind.
        /// </summary>
        public InfrastructureStationLabelKind StationLabelKind
        {
            get { return stationLabelKind; }
            set { ThrowIfReadOnly(); stationLabelKind = value; }
        }

        /// <summary>
        /// Public property for StationLabelFormat.
        /// </summary>
        public StationLabelFormatKind StationLabelFormat
        {
            get { return stationLabelFormat; }
            set { ThrowIfReadOnly(); stationLabelFormat = value; }
        }

        /// <summary>
        /// Public property for StationLabelCharacter.
        /// </summary>
        public string StationLabelCharacter
        {
            get { return stationLabelCharacter; }
            set { ThrowIfReadOnly(); stationLabelCharacter = value; }
        }

        /// <summary>
        /// Public property for StationLabelPrecision.
        /// </summary>
        public int StationLabelPrecision
        {
            get { return stationLabelPrecision; }
            set { ThrowIfReadOnly(); stationLabelPrecision = value; }
        }

        /// <summary>
        /// Public property for StationMajorInterval.
        /// </summary>
        public double StationMajorInterval
        {
            get { return stationMajorInterval; }
            set { ThrowIfReadOnly(); stationMajorInterval = value; }
        }

        /// <summary>
        /// Public property for StationMinorFrequency.
        /// </summary>
        public int StationMinorFrequency
        {
            get { return stationMinorFrequency; }
            set { ThrowIfReadOnly(); stationMinorFrequency = value; }
        }

        [DataMember(Name = "hpi")]
        private Dictionary<PointOfInterest, string> horizontalPointsOfInterest;

        /// <summary>
        /// Gets or sets the horizontal points of interest.
        /// </summary>
        public Dictionary<PointOfInterest, string> HorizontalPointsOfInterest
        {
            get { return horizontalPointsOfInterest; }
            private set { ThrowIfReadOnly(); horizontalPointsOfInterest = value; }
        }

        [DataMember(Name = "vpi")]
        private Dictionary<PointOfInterest, string> verticalPointsOfInterest;

        /// <summary>
        /// Gets or sets the vertical points of interest.
        /// </summary>
        public Dictionary<PointOfInterest, string> VerticalPointsOfInterest
        {
            get { return verticalPointsOfInterest; }
            private set { ThrowIfReadOnly(); verticalPointsOfInterest = value; }
        }

        /// <summary>
        /// Public property for RoadSettings.
        /// </summary>
        public IRoadSettings RoadSettings
        {
            get { return roadSettings; }
            set { ThrowIfReadOnly(); NotNullConstraint.ThrowIfNotSatisfied(value); roadSettings = value; }
        }

        #region Equality

        /// <summary>
        /// Test for equality against another instance of InfrastructureSettings.
        /// </summary>
        /// <param name="other">Another <see cref="InfrastructureSettings"/></param>
        /// <returns>True if this instance is equal to the other instance; otherwise false.</returns>
        public bool Equals(InfrastructureSettings other)
        {
            return base.Equals(other) && EqualsBuilder.AreEqual(this, other);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as InfrastructureSettings);
        }

        /// <summary>
        /// Test for equality against another instance of IInfrastructureSettings.
        /// </summary>
        /// <param name="other">Another <see cref="IInfrastructureSettings"/></param>
        /// <returns>True if this instance is equal to the other instance; otherwise false.</returns>
        public bool Equals(IInfrastructureSettings other)
        {
            return InfrastructureSettingsMetadata.AreEqual(this, other);
        }

        #endregion Equality

        /// <summary>
        /// Computes the hashcode of this instance of <see cref="InfrastructureSettings"/>.
        /// </summary>
        /// <returns>The hashcode of this instance.</returns>
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }

        /// <summary>
        /// Returns a read-only version of this instance (in this case itself).
        /// </summary>
        /// <returns>A read-only instance of <see cref="InfrastructureSettings"/>.</returns>
        public InfrastructureSettings AsReadOnly()
        {
            MakeReadOnly();
            return this;
        }

        /// <summary>
        /// Returns a constant version of this instance (in this case itself).
        /// </summary>
        /// <returns>A constant instance of <see cref="InfrastructureSettings"/>.</returns>
        public InfrastructureSettings AsConstant()
        {
            MakeConstant();
            return this;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InfrastructureSettings"/> class.
        /// </summary>
        public InfrastructureSettings()
        {
            this.stationLabelKind = InfrastructureStationLabelKind.Chainage;
            this.stationLabelFormat = StationLabelFormatKind.Value;
            this.stationLabelCharacter = "/";
            this.stationLabelPrecision = 3;
            this.stationMajorInterval = 100;
            this.stationMinorFrequency = 10;
            this.horizontalPointsOfInterest = new Dictionary<PointOfInterest, string>();
            this.verticalPointsOfInterest = new Dictionary<PointOfInterest, string>();
            this.roadSettings = new RoadSettings();
            this.horizontalPointsOfInterest = new Dictionary<PointOfInterest, string>(AbbreviationsHorizontalPointsOfInterest);
            this.verticalPointsOfInterest = new Dictionary<PointOfInterest, string>(AbbreviationsVerticalPointsOfInterest);

        }
        /// <summary>
        /// Initializes a new instance of the <see cref="InfrastructureSettings"/> class with the specified
        /// property values of the base models.
        /// </summary>
        /// <param name="other"><see cref="InfrastructureSettings"/> from which to clone the values.</param>
        public InfrastructureSettings(InfrastructureSettings other)
        {
            this.stationLabelKind = InfrastructureStationLabelKind.Chainage;
            this.stationLabelFormat = StationLabelFormatKind.Value;
            this.stationLabelCharacter = "/";
            this.stationLabelPrecision = 3;
            this.stationMajorInterval = 100;
            this.stationMinorFrequency = 10;
            this.horizontalPointsOfInterest = new Dictionary<PointOfInterest, string>();
            this.verticalPointsOfInterest = new Dictionary<PointOfInterest, string>();
            this.roadSettings = new RoadSettings();
            CloneFrom(other);
        }

        #region Static Properties

        /// <summary>
        /// Gets the default instance of <see cref="InfrastructureSettings"/>.
        /// </summary>
        public static InfrastructureSettings Default
        {
            get { return defaultInfrastructureSettings; }
        }

        ///<summary>
        /// Gets the section name from the configuration file.
        ///</summary>
        public override string SettingsKey
        {
            get { return "InfrastructureSettingsProvider"; }
        }

        /// <summary>
        /// Gets the default horizontal point of interest abbreviation by it's enum value.
        /// </summary>
        public static string GetDefaultHorizontalPointOfInterestAbbreviation(PointOfInterest pointOfInterest)
        {
            string abbreviation;
            return AbbreviationsHorizontalPointsOfInterest.TryGetValue(pointOfInterest, out abbreviation) ? abbreviation : string.Empty;
        }

        /// <summary>
        /// Gets the default vertical point of interest abbreviation by it's enum value.
        /// </summary>
        public static string GetDefaultVerticalPointOfInterestAbbreviation(PointOfInterest pointOfInterest)
        {
            string abbreviation;

            return AbbreviationsVerticalPointsOfInterest.TryGetValue(pointOfInterest, out abbreviation) ? abbreviation : string.Empty;
        }

        #endregion Static Properties

        #region Methods

        /// <summary>
        /// Determines whether the model contains default horizontal abbreviations of points of interest.
        /// </summary>
        public bool ContainsDefaultAbbreviationsHorizontalPointsOfInterest()
        {
            return Contains(HorizontalPointsOfInterest, AbbreviationsHorizontalPointsOfInterest);
        }

        /// <summary>
        /// Determines whether the model contains default vertical abbreviations of points of interest.
        /// </summary>
        public bool ContainsDefaultAbbreviationsVerticalPointsOfInterest()
        {
            return Contains(VerticalPointsOfInterest, AbbreviationsVerticalPointsOfInterest);
        }

       
        /// <summary>
        /// Gets the horizontal point of interest abbreviation.
        /// </summary>
        /// <param name="pointOfInterest">Point of interest.</param>
        /// <returns>Horizontal point of interest abbreviation or empty string if abbreviation not found.</returns>
        public string GetHorizontalPointOfInterestAbbreviation(PointOfInterest pointOfInterest)
        {
            string abbreviation;

            if (!horizontalPointsOfInterest.TryGetValue(pointOfInterest, out abbreviation))
                return GetDefaultHorizontalPointOfInterestAbbreviation(pointOfInterest);

            return abbreviation;
        }

        /// <summary>
        /// Gets the vertical point of interest abbreviation.
        /// </summary>
        /// <param name="pointOfInterest">Point of interest.</param>
        /// <returns>Vertical point of interest abbreviation or empty string if abbreviation not found.</returns>
        public string GetVerticalPointOfInterestAbbreviation(PointOfInterest pointOfInterest)
        {
            string abbreviation;

            if (!verticalPointsOfInterest.TryGetValue(pointOfInterest, out abbreviation))
                return GetDefaultVerticalPointOfInterestAbbreviation(pointOfInterest);

            return abbreviation;
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Determines whether the model contains given abbreviations of points of interest.
        /// </summary>
        /// <param name="first">IDictionary of abbreviations of points of interest.</param>
        /// <param name="second">IDictionary of abbreviations of points of interest.</param>
        private static bool Contains<TKey, TValue>(IDictionary<TKey, TValue> first, IDictionary<TKey, TValue> second)
        {
            if (ReferenceEquals(first, second))
                return true;

            if (first == null || second == null)
                return false;

            foreach (var item in first)
            {
                TValue otherValue;
                if (!second.TryGetValue(item.Key, out otherValue))
                    return false;
                if (!Equals(item.Value, otherValue))
                    return false;
            }

            return true;
        }

        #endregion
    }
}
