/*
 * Wraps a GNSS satellite observation domain object in a view model holding a satellite id, an IOD
 * value and a list of per-frequency observations. A property-changed event is raised whenever a
 * setter actually changes a value. The public constructor refuses null and stores the object as
 * BoxedObject through a cast to DomainViewModelBase. Both constructors run InitializeRuntime
 * first. Setters compare through object.Equals, then assign and notify with a name looked up by
 * integer key. Equality against another IGNSSSatelliteObservation is handed to
 * GNSSSatelliteObservationMetadata.AreEqual.
 */
namespace Alrinor.Sprout.Dom.Windows.Gnss
{
    using CO5sEPhCP6SpH4XhV2;
    using l2vD8Fitdl8qSVEp19;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Windows;
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    [
        GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT"),
        MetadataType(typeof(GNSSSatelliteObservationMetadata))
    ]
    public class GNSSSatelliteObservationViewModel : SproutDomainViewModel, IGNSSSatelliteObservation, IMetadataProvider, IEquatable<IGNSSSatelliteObservation>
    {
        private GNSSSatelliteId satelliteId;
        private uint iOD;
        private System.Collections.Generic.List<IGNSSFrequencyObservation> frequencyObservation;

        public GNSSSatelliteObservationViewModel(GNSSSatelliteObservation boxedObject) : this()
        {
            InitializeRuntime();
            if (boxedObject == null)
            {
                throw new ArgumentNullException(mEqmoE9UxRmX9ogcto.qZdWvqGMnV(146));
            }
            SetBoxedObject(this, boxedObject);
        }

        protected GNSSSatelliteObservationViewModel() => 
            InitializeRuntime();

        public GNSSSatelliteId SatelliteId
        {
            get => 
                this.satelliteId;
            set
            {
                // Whether two satellite ids count as equal depends on the Equals that
                // GNSSSatelliteId itself provides, reached through object.Equals.
                if (!ValuesEqual(value, this.satelliteId))
                {
                    this.satelliteId = value;
                    NotifyPropertyChanged(this, GetString(49166));
                }
            }
        }

        public uint IOD
        {
            get => 
                this.iOD;
            set
            {
                // The uint values are boxed and compared by value, so only a different number
                // assigns and notifies.
                if (!object.Equals(value, this.iOD))
                {
                    this.iOD = value;
                    NotifyPropertyChanged(this, GetString(55086));
                }
            }
        }

        public List<IGNSSFrequencyObservation> FrequencyObservation
        {
            get => 
                this.frequencyObservation;
            set
            {
                // List does not override Equals, so this compares references. Assigning a
                // different list with the same items still raises the event, while adding to or
                // removing from the current list raises none.
                if (!object.Equals(value, this.frequencyObservation))
                {
                    this.frequencyObservation = value;
                    base.RaisePropertyChangedEvent(mEqmoE9UxRmX9ogcto.qZdWvqGMnV(55096));
                }
            }
        }

        public bool Equals(IGNSSSatelliteObservation other) => 
            ObservationsEqual(this, other);

        internal static void SetBoxedObject(object a, object b)
        {
            ((DomainViewModelBase) a).BoxedObject = (IDomainObject) b;
        }

        internal static void InitializeRuntime()
        {
            NJOADhoFiIhdt67r9V.OXe6niJzdpu4w();
        }

        internal static bool ValuesEqual(object a, object b) => 
            object.Equals(a, b);

        internal static object GetString(int a) => 
            mEqmoE9UxRmX9ogcto.qZdWvqGMnV(a);

        internal static void NotifyPropertyChanged(object a, object b)
        {
            ((GNSSSatelliteObservationViewModel) a).RaisePropertyChangedEvent((string) b);
        }

        /// <summary>
        /// Both arguments are cast to IGNSSSatelliteObservation first. Null passes through
        /// unchanged, while an object of another type throws InvalidCastException.
        /// </summary>
        internal static bool ObservationsEqual(object a, object b) => 
            GNSSSatelliteObservationMetadata.AreEqual((IGNSSSatelliteObservation) a, (IGNSSSatelliteObservation) b);
    }
}
