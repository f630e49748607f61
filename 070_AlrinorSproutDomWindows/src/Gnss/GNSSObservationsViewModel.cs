using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using Caliburn.Micro;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
namespace Alrinor.Sprout.Dom.Windows.Gnss {
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT"), MetadataType(typeof(GNSSObservationsMetadata))]
    public class GNSSObservationsViewModel : SproutDomainViewModel, IGNSSObservations, IMetadataProvider, IEquatable<IGNSSObservations> {
        private string dataFormat;
        private GPSTime firstEpoch;
        private GPSTime lastEpoch;
        private int epochCount;
        private int byteCount;
        private SatelliteSystem system;
        private HashSet<GNSSSatelliteId> satellites;
        private byte[] glonassFrequencyMap;
        private List<string> blobKeys;
        public GNSSObservationsViewModel(GNSSObservations boxedObject) : this() { BoxedObject = boxedObject ?? throw new ArgumentNullException("boxedObject"); }
        protected GNSSObservationsViewModel() { satellites = new HashSet<GNSSSatelliteId>(); }
        public string DataFormat {
            get { return dataFormat; }
            set { if (!object.Equals(value, dataFormat)) { dataFormat = value; RaisePropertyChangedEvent("DataFormat"); } }
        }
        public GPSTime FirstEpoch {
            get { return firstEpoch; }
            set { if (!object.Equals(value, firstEpoch)) { firstEpoch = value; RaisePropertyChangedEvent(nameof(FirstEpoch)); } }
        }
        public GPSTime LastEpoch {
            get { return lastEpoch; }
            set { if (!object.Equals(value, lastEpoch)) { lastEpoch = value; RaisePropertyChangedEvent(nameof(LastEpoch)); } }
        }
        public int EpochCount {
            get { return epochCount; }
            set { if (!object.Equals(value, epochCount)) { epochCount = value; RaisePropertyChangedEvent("EpochCount"); } }
        }
        public int ByteCount {
            get { return byteCount; }
            set { if (!object.Equals(value, byteCount)) { byteCount = value; RaisePropertyChangedEvent(nameof(ByteCount)); } }
        }
        public SatelliteSystem System {
            get { return system; }
            set { if (!object.Equals(value, system)) { system = value; RaisePropertyChangedEvent("System"); } }
        }
        public ISet<GNSSSatelliteId> Satellites { get { return satellites; } }
        public byte[] GlonassFrequencyMap {
            get { return glonassFrequencyMap; }
            set { if (!object.Equals(value, glonassFrequencyMap)) { glonassFrequencyMap = value; RaisePropertyChangedEvent(nameof(GlonassFrequencyMap)); } }
        }
        public List<string> BlobKeys {
            get { return blobKeys; }
            set { if (!object.Equals(value, blobKeys)) { blobKeys = value; RaisePropertyChangedEvent(nameof(BlobKeys)); } }
        }
        public bool Equals(IGNSSObservations other) { return GNSSObservationsMetadata.AreEqual(this, other); }
    }
}
