using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Level
{
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(LevelSetupMetadata))]
    public sealed class LevelSetup : Setup, ILevelSetup, IEquatable<LevelSetup>
    {
        private static readonly EqualsBuilder<LevelSetup> EqualsBuilder;
        private static readonly HashCodeBuilder<LevelSetup> HashCodeBuilder;

        [DataMember(Name = "sid")]
        private string stationId;
        [DataMember(Name = "ic")]
        private bool isCompleted;
        [DataMember(Name = "II")]
        private ILevelInstrumentInfo instrumentInfo;
        [DataMember(Name = "SO")]
        private List<ILevelMeasurement> measurements;
        [DataMember(Name = "R")]
        private ILevelSetupResult result;

        #region Constructors/Destructors

        public LevelSetup()
        {
            measurements = new List<ILevelMeasurement>();
        }

        public LevelSetup(LevelSetup other)
            : this()
        {
            CloneFrom(other);
        }

        #endregion

        #region Public Properties

        public string StationId
        {
            get => stationId;
            set
            {
                ThrowIfReadOnly();
                stationId = value;
            }
        }

        public bool IsCompleted
        {
            get => isCompleted;
            set
            {
                ThrowIfReadOnly();
                isCompleted = value;
            }
        }

        public ILevelInstrumentInfo InstrumentInfo
        {
            get => instrumentInfo;
            set
            {
                ThrowIfReadOnly();
                instrumentInfo = value; 
            }
        }

        public List<ILevelMeasurement> Measurements
        {
            get => measurements;
            private set
            {
                ThrowIfReadOnly();
                measurements = value; 
            }
        }

        public ILevelSetupResult Result
        {
            get => result;
            set
            {
                ThrowIfReadOnly();
                result = value;
            }
        }

        #endregion

        #region Equality comparisons

        public bool Equals(LevelSetup other)
        {
            if (!base.Equals((Setup)other)) return false;

            return EqualsBuilder.AreEqual(this, other);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as LevelSetup);
        }

        public bool Equals(ILevelSetup other)
        {
            return LevelSetupMetadata.AreEqual(this, other);
        }

        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }

        #endregion

        #region Mutable / frozen / read-only

        public LevelSetup AsReadOnly()
        {
            MakeReadOnly();
            return this;
        }

        public LevelSetup AsConstant()
        {
            MakeConstant();
            return this;
        }

        public LevelSetup CreateWritableClone()
        {
            return new LevelSetup(this);
        }

        #endregion

        static LevelSetup()
        {
            EqualsBuilder = new EqualsBuilder<LevelSetup>()
                .Include(_ => _.StationId)
                .Include(_ => _.IsCompleted)
                .Include(_ => _.InstrumentInfo)
                .Include(_ => _.Result)
                .Compile();
            HashCodeBuilder = new HashCodeBuilder<LevelSetup>()
                .Include(_ => _.StationId)
                .Include(_ => _.IsCompleted)
                .Include(_ => _.InstrumentInfo)
                .Include(_ => _.Result)
                .Compile();
        }
    }
}
