namespace Alrinor.Sprout.Dom.Persistence.Settings
{
    using Alrinor.Sprout.Dom.Level;
    using Alrinor.Sprout.Model;
    using System;
    using System.CodeDom.Compiler;

    /// <summary>
    /// Interface for levelsettings.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT"),MetadataTypeAttribute(typeof(LevelSettingsMetadata))]    
    public interface ILevelSettings : IMetadataProvider, IEquatable<ILevelSettings>
    {
        /// <summary>
        /// Property for BalanceStrategy.
        /// </summary>
        LevelLineBalanceMethod BalanceMethod { get; set; }
        /// <summary>
        /// Property for MaxLevelLineError.
        /// </summary>
        double MaxLevelLineError { get; set; }
        /// <summary>
        /// Property for MaxLevelLineErrorParameterA.
        /// </summary>
        double MaxLevelLineErrorParameterA { get; set; }
        /// <summary>
        /// Property for MaxLevelLineErrorParameterB.
        /// </summary>
        double MaxLevelLineErrorParameterB { get; set; }
        /// <summary>
        /// Property for MaxHeightErrorPerStation.
        /// </summary>
        double MaxHeightErrorPerStation { get; set; }
        /// <summary>
        /// Property for MaxDistanceBalance.
        /// </summary>
        double MaxDistanceBalance { get; set; }
        /// <summary>
        /// Property for MaxDoubleObservationDifference.
        /// </summary>
        double MaxDoubleObservationDifference { get; set; }
        /// <summary>
        /// Property for MaxStationDifferences.
        /// </summary>
        double MaxStationDifference { get; set; }
        /// <summary>
        /// Property for MaxSightDistance.
        /// </summary>
        double MaxSightDistance { get; set; }
        /// <summary>
        /// Property for MinGroundClearance.
        /// </summary>
        double MinGroundClearance { get; set; }
        /// <summary>
        /// Property for MaxStakeoutDifference.
        /// </summary>
        double MaxStakeoutDifference { get; set; }
        /// <summary>
        /// Property for MaxHeightSpread.
        /// </summary>
        double MaxHeightSpread { get; set; }
        /// <summary>
        /// Property for MaxFixedHeightDifference.
        /// </summary>
        double MaxFixedHeightDifference { get; set; }
        /// <summary>
        /// Property for ExpansionCoefficient.
        /// </summary>
        double ExpansionCoefficient { get; set; }
        /// <summary>
        /// Property for Temperature.
        /// </summary>
        double Temperature { get; set; }
        /// <summary>
        /// Property for CalibrationTemperature.
        /// </summary>
        double CalibrationTemperature { get; set; }
    }
}
