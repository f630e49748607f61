using System;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Dom.Persistence.Settings
{
    /// <summary>
    /// The project's virtual reference station settings: the station's name, its observation
    /// sampling rate (0 lets the caller choose) and whether several stations are requested.
    /// </summary>
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(GNSSVRSSettingsMetadata))]
    public class GNSSVRSSettings : PersistenceSettings, IGNSSVRSSettings, IEquatable<GNSSVRSSettings>
    {
        [DataMember(Name = "osr")]
        private int observationSamplingRateMsec;
        [DataMember(Name = "vsn")]
        private string vRSStationName;
        [DataMember(Name = "mvrs")]
        private bool multipleVRS;

        public GNSSVRSSettings()
        {
        }

        public GNSSVRSSettings(GNSSVRSSettings other)
        {
            this.CloneFrom(other);
        }

        public override string SettingsKey => "Alrinor.Sprout.Dom.Persistence/GNSSVRS";

        public int ObservationSamplingRateMsec
        {
            get => this.observationSamplingRateMsec;
            set
            {
                this.ThrowIfReadOnly();
                this.observationSamplingRateMsec = value;
            }
        }

        public string VRSStationName
        {
            get => this.vRSStationName;
            set
            {
                this.ThrowIfReadOnly();
                this.vRSStationName = value;
            }
        }

        public bool MultipleVRS
        {
            get => this.multipleVRS;
            set
            {
                this.ThrowIfReadOnly();
                this.multipleVRS = value;
            }
        }

        public bool Equals(GNSSVRSSettings other)
        {
            return base.Equals(other) && GNSSVRSSettingsMetadata.AreEqual(this, other);
        }

        public bool Equals(IGNSSVRSSettings other)
        {
            return GNSSVRSSettingsMetadata.AreEqual(this, other);
        }

        public override bool Equals(object obj)
        {
            return this.Equals(obj as GNSSVRSSettings);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        // The settings a perspective without project settings uses (069, Alrinor.Sprout.Windows.Components.Gnss).
        public static GNSSVRSSettings Default { get; } = new GNSSVRSSettings();
    }
}
