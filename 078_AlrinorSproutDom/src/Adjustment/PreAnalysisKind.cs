namespace Alrinor.Sprout.Dom.Adjustment

{
using System.CodeDom.Compiler;

/// <summary>
/// Defines the values for <see cref="PreAnalysisKind"/>.
/// </summary>
public enum PreAnalysisKind
{
        /// <summary>
        /// value="Undefined"
        /// </summary>
        Undefined = 0,

        /// <summary>
        /// value="Repeatability"
        /// </summary>
        Repeatability = 1,

        /// <summary>
        /// value="ApproximateObservations"
        /// </summary>
        ApproximateObservations = 2,

        /// <summary>
        /// value="ConfigurationDefects"
        /// </summary>
        ConfigurationDefects = 3,

        /// <summary>
        /// value="IdenticalStations"
        /// </summary>
        IdenticalStations = 4,

        /// <summary>
        /// value="IdenticalObservations"
        /// </summary>
        IdenticalObservations = 5,

        /// <summary>
        /// value="TotalStationAveraging"
        /// </summary>
        TotalStationAveraging = 6,

        /// <summary>
        /// value="TotalStationAngles"
        /// </summary>
        TotalStationAngles = 7,

}

}
