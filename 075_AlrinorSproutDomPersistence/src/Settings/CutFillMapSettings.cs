using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Runtime.Serialization;

namespace Alrinor.Sprout.Dom.Persistence.Settings
{
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(CutFillMapSettingsMetadata))]
    public class CutFillMapSettings : PersistenceSettings, ICutFillMapSettings, IMetadataProvider, IEquatable<ICutFillMapSettings>, IEquatable<CutFillMapSettings>
    {
        private static readonly ColorRamp DefaultColorRamp = new ColorRamp(new List<ColorRampItem>
        {
            new ColorRampItem {Color = Color.FromRgb(202, 0, 32), Position = -0.02},
            new ColorRampItem {Color = Color.FromRgb(244, 165, 130), Position = -0.01},
            new ColorRampItem {Color = Color.FromRgb(247, 247, 247), Position = 0d},
            new ColorRampItem {Color = Color.FromRgb(146, 197, 222), Position = 0.01},
            new ColorRampItem {Color = Color.FromRgb(5, 113, 176), Position = 0.02}
        });

        private static readonly ColorRamp ToleranceColorRamp = new ColorRamp(new List<ColorRampItem>
        {
            new ColorRampItem {Color = Color.FromRgb(237, 28, 36), Position = -0.05},
            new ColorRampItem {Color = Color.FromRgb(29, 255, 0), Position = 0},
            new ColorRampItem {Color = Color.FromRgb(0, 50, 160), Position = 0.05},
        });

        private static readonly CutFillMapSettings @default = new CutFillMapSettings().AsReadOnly();

        #region Equality Members
        private static EqualsBuilder<CutFillMapSettings> EqualsBuilder = new EqualsBuilder<CutFillMapSettings>()
            .Include(obj => obj.CalculationOptions)
            .Include(obj => obj.DirectionKind)
            .Include(obj => obj.MinContourLength)
            .Include(obj => obj.ContourDecimationTolerance)
            .Include(obj => obj.ColorMode)
            .Include(obj => obj.ColorDistributionKind)
            .Compile();

        private static HashCodeBuilder<CutFillMapSettings> HashCodeBuilder = new HashCodeBuilder<CutFillMapSettings>()
            .Include(obj => obj.CalculationOptions)
            .Include(obj => obj.DirectionKind)
            .Include(obj => obj.MinContourLength)
            .Include(obj => obj.ContourDecimationTolerance)
            .Include(obj => obj.ColorMode)
            .Include(obj => obj.ColorDistributionKind)
            .Compile();
        #endregion Equality Members

        [DataMember(Name = "co")]
        private CutFillMapCalculationOptions calculationOptions;

        [DataMember(Name = "dk")]
        private CutFillMapDirectionKind directionKind;

        [DataMember(Name = "mc")]
        private double maxCutTolerance;

        [DataMember(Name = "mf")]
        private double maxFillTolerance;

        [DataMember(Name = "mcl")]
        private double minContourLength;

        [DataMember(Name = "cdt")]
        private double contourDecimationTolerance;

        [DataMember(Name = "cm")]
        private ColorMode colorMode;

        [DataMember(Name = "cd")]
        private ColorDistributionKind colorDistributionKind;

        [DataMember(Name = "cr")]
        private IDictionary<ColorMode, ColorRamp> colorRamps;

        public CutFillMapSettings()
        {
            // explicit default values
            directionKind = CutFillMapDirectionKind.Elevation;
            maxCutTolerance = 0.05;
            maxFillTolerance = -0.05;

            colorRamps = new Dictionary<ColorMode, ColorRamp> { { ColorMode.FillTolerance, DefaultColorRamp }, { ColorMode.Tolerance, ToleranceColorRamp } };
        }

        // Cloning Ctor.
        public CutFillMapSettings(CutFillMapSettings other)
        {
            // explicit default values
            directionKind = CutFillMapDirectionKind.Elevation;
            maxCutTolerance = 0.05;
            maxFillTolerance = -0.05;

            CloneFrom(other);
        }

        public static CutFillMapSettings Default => @default;

        public override string SettingsKey => "cutFillMapCalculationSettings";

        public CutFillMapCalculationOptions CalculationOptions
        {
            get => calculationOptions;
            set
            {
                ThrowIfReadOnly();
                calculationOptions = value;
            }
        }

        public CutFillMapDirectionKind DirectionKind
        {
            get => directionKind;
            set
            {
                ThrowIfReadOnly();
                directionKind = value;
            }
        }

        public double MaxCutTolerance
        {
            get => maxCutTolerance;
            set
            {
                ThrowIfReadOnly();
                maxCutTolerance = value;
            }
        }

        public double MaxFillTolerance
        {
            get => maxFillTolerance;
            set
            {
                ThrowIfReadOnly();
                maxFillTolerance = value;
            }
        }

        public double MinContourLength
        {
            get => minContourLength;
            set
            {
                ThrowIfReadOnly();
                minContourLength = value;
            }
        }

        public double ContourDecimationTolerance
        {
            get => contourDecimationTolerance;
            set
            {
                ThrowIfReadOnly();
                contourDecimationTolerance = value;
            }
        }

        public ColorMode ColorMode
        {
            get => colorMode;
            set
            {
                ThrowIfReadOnly();
                colorMode = value;
            }
        }

        public ColorDistributionKind ColorDistributionKind
        {
            get => colorDistributionKind;
            set
            {
                ThrowIfReadOnly();
                colorDistributionKind = value;
            }
        }

        public IDictionary<ColorMode, ColorRamp> ColorRamps
        {
            get => this.colorRamps;
            set
            {
                ThrowIfReadOnly();
                this.colorRamps = value;
            }
        }

        #region Equality Members
        public bool Equals(CutFillMapSettings other)
        {
            if (other is null)
            {
                return false;
            }
            return base.Equals(other) && EqualsBuilder.AreEqual(this, other);
        }

        public override bool Equals(object obj)
        {
            return this.Equals(obj as CutFillMapSettings);
        }

        public bool Equals(ICutFillMapSettings other)
        {
            return CutFillMapSettingsMetadata.AreEqual(this, other);
        }

        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }
        #endregion Equality Members

        public CutFillMapSettings AsReadOnly()
        {
            MakeReadOnly();
            return this;
        }

        public CutFillMapSettings AsConstant()
        {
            MakeConstant();
            return this;
        }
    }
}
