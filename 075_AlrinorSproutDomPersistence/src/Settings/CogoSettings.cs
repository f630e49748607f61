using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using Alrinor.Sprout.Dom.Cogo.Applications;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Persistence.Settings
{
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(CogoSettingsMetadata))]
    public class CogoSettings : PersistenceSettings, ICogoSettings, IMetadataProvider, IEquatable<ICogoSettings>, IEquatable<CogoSettings>
    {
        private static readonly EqualsBuilder<CogoSettings> EqualsBuilder = new EqualsBuilder<CogoSettings>().
            Include(p => p.ResidualsAzimuth).
            Include(p => p.ResidualsHeight).
            Include(p => p.HeightCalculationKind).
            Compile();

        private static readonly HashCodeBuilder<CogoSettings> HashCodeBuilder = new HashCodeBuilder<CogoSettings>().
            Include(p => p.ResidualsAzimuth).
            Include(p => p.ResidualsHeight).
            Include(p => p.HeightCalculationKind).
            Compile();

        [DataMember(Name="resa")] private double residualsAzimuth;
        [DataMember(Name="resh")] private double residualsHeight;
        [DataMember(Name="hck")] private CogoHeightCalculationKind heightCalculationKind;

        public CogoSettings()
        {
            this.residualsAzimuth = 7.27221e-05;
            this.residualsHeight = 0.1;
            this.heightCalculationKind = CogoHeightCalculationKind.MostPrecise;
        }

        public CogoSettings(CogoSettings other)
        {
            this.residualsAzimuth = 7.27221e-05;
            this.residualsHeight = 0.1;
            this.heightCalculationKind = CogoHeightCalculationKind.MostPrecise;
            this.CloneFrom(other);
        }

        public double ResidualsAzimuth
        {
            get
            {
                return this.residualsAzimuth;
            }
            set
            {
                this.ThrowIfReadOnly();
                PositiveConstraint<double>.ThrowIfNotSatisfied(value);
                this.residualsAzimuth = value;
            }
        }

        public double ResidualsHeight
        {
            get
            {
                return this.residualsHeight;
            }
            set
            {
                this.ThrowIfReadOnly();
                PositiveConstraint<double>.ThrowIfNotSatisfied(value);
                this.residualsHeight = value;
            }
        }

        public CogoHeightCalculationKind HeightCalculationKind
        {
            get
            {
                return this.heightCalculationKind;
            }
            set
            {
                this.ThrowIfReadOnly();
                
                this.heightCalculationKind = value;
            }
        }

        public bool Equals(CogoSettings other)
        {
            if (this.Equals((PersistenceSettings)other))
            {
                return EqualsBuilder.AreEqual(this, other);
            }
            
            return false;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as CogoSettings);
        }

        public bool Equals(ICogoSettings other)
        {
            return CogoSettingsMetadata.AreEqual(this, other);
        }

        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }

        public CogoSettings AsReadOnly()
        {
            this.MakeReadOnly();
            return this;
        }

        public CogoSettings AsConstant()
        {
            this.MakeConstant();
            return this;
        }

        private static readonly CogoSettings DefaultSettingsField = new CogoSettings().AsReadOnly();
        
        public static CogoSettings Default
        {
            get
            {
                return DefaultSettingsField;
            }
        }
        
        public override string SettingsKey
        {
            get
            {
                return "Alrinor.Sprout.Dom.Cogo.Applications.CogoSettings";
            }
        }
    }
}
