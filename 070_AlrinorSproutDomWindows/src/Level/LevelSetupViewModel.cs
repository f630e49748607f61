using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Model;
namespace Alrinor.Sprout.Dom.Windows.Level
{
    /// <summary>
    ///     Represents a leveling setup. The setup holds all measurements that belongs to that setup. 
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(LevelSetupMetadata))]
    public class LevelSetupViewModel : SetupViewModel, ILevelSetup, IEquatable<ILevelSetup>
    {
        private string stationId;
        private Boolean isCompleted;
        private ILevelInstrumentInfo instrumentInfo;
        private List<ILevelMeasurement> measurements;
        private ILevelSetupResult result;
        /// <summary>
        /// Constructor.
        /// </summary>
        public LevelSetupViewModel(LevelSetup boxedObject)
            : this()
        {
            if(boxedObject == null)
                throw new ArgumentNullException("value");
            BoxedObject = boxedObject;
        }
        protected LevelSetupViewModel()
        {
            this.measurements = new List<ILevelMeasurement>();
        }
        /// <summary>
        /// The tacheometric station id
        /// </summary>
        public String StationId
        {
            get
            {
                return this.stationId;
            }
            set
            {
                if(Equals(value, this.stationId))
                    return;
                this.stationId = value;
                RaisePropertyChangedEvent("StationId");
            }
        }
        /// <summary>
        /// Arbitrary field to distinguish completed setup from setups in progress.
        /// </summary>
        public Boolean IsCompleted
        {
            get
            {
                return this.isCompleted;
            }
            set
            {
                if(Equals(value, this.isCompleted))
                    return;
                this.isCompleted = value;
                RaisePropertyChangedEvent("IsCompleted");
            }
        }
        /// <summary>
        /// Holds instrument info of used instrument.
        /// </summary>
        public ILevelInstrumentInfo InstrumentInfo
        {
            get
            {
                return this.instrumentInfo;
            }
            set
            {
                if(value == this.instrumentInfo)
                    return;
                this.instrumentInfo = value;
                RaisePropertyChangedEvent("InstrumentInfo");
            }
        }
        /// <summary>
        /// Holds all measurement instances that belongs to this setup.
        /// </summary>
        public List<ILevelMeasurement> Measurements
        {
            get
            {
                return this.measurements;
            }
            private set
            {
                if(!Equals(value, this.measurements))
                {
                    this.measurements = value;
                    RaisePropertyChangedEvent("Measurements");
                }
            }
        }
        public ILevelSetupResult Result
        {
            get
            {
                return result;
            }
            set
            {
                if(value != result)
                {
                    result = value;
                    RaisePropertyChangedEvent("Result");
                }
            }
        }
        public Boolean Equals(ILevelSetup other)
        {
            return LevelSetupMetadata.AreEqual(this, other);
        }
    }
}
