using System.Collections.Generic;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;

namespace Alrinor.Sprout.Geomatics.Contracts.Tps
{
  /// <summary>
  /// Station setup
  /// </summary>
  public interface IStationSetup
  {
    /// <summary>
    /// Gets the application.
    /// </summary>
    /// <value>The application.</value>
    ITPSSetupApplication Application { get; }

    /// <summary>
    /// Gets a value indicating whether this instance can compute height.
    /// </summary>
    /// <value><c>true</c> if this instance can compute height; otherwise, <c>false</c>.</value>
    bool CanComputeHeight { get; }

    /// <summary>
    /// Gets a value indicating whether this instance can compute orientation.
    /// If station is not free then no azimuth is available.
    /// </summary>
    /// <value><c>true</c> if this instance can compute orientation; otherwise, <c>false</c>.</value>
    bool CanComputeOrientation { get; }

    /// <summary>
    /// Gets a value indicating whether this instance can compute position.
    /// </summary>
    /// <value><c>true</c> if this instance can compute position; otherwise, <c>false</c>.</value>
    bool CanComputePosition { get; }

    /// <summary>
    /// Gets a value indicating whether this instance can compute scale.
    /// </summary>
    /// <value><c>true</c> if this instance can compute scale; otherwise, <c>false</c>.</value>
    bool CanComputeScale { get; }

    /// <summary>
    /// Gets the calculation options.
    /// </summary>
    /// <value>The calculation options.</value>
    SetupCalculationOptions CalculationOptions { get; }

    /// <summary>
    /// Gets or sets a value indicating whether to compute height.
    /// </summary>
    /// <value><c>true</c> if [compute height]; otherwise, <c>false</c>.</value>
    bool ComputeHeight { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether to compute orientation.
    /// </summary>
    /// <value><c>true</c> if [compute orientation]; otherwise, <c>false</c>.</value>
    bool ComputeOrientation { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether to compute position.
    /// </summary>
    /// <value><c>true</c> if [compute position]; otherwise, <c>false</c>.</value>
    bool ComputePosition { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether to compute scale.
    /// </summary>
    /// <value><c>true</c> if [compute scale]; otherwise, <c>false</c>.</value>
    bool ComputeScale { get; set; }

    /// <summary>
    /// Gets or sets the height tolerance.
    /// </summary>
    /// <value>The height tolerance.</value>
    double HeightTolerance { get; set; }

    /// <summary>
    /// Gets or sets the height weighting kind.
    /// </summary>
    /// <value>The height weighting kind.</value>
    FreeStationHeightWeightingKind HeightWeightingKind { get; set; }

    /// <summary>
    /// Gets a value indicating whether this instance is user entered azimuth active.
    /// </summary>
    /// <value><c>true</c> if this instance is user entered azimuth active; otherwise, <c>false</c>.</value>
    bool IsUserEnteredAzimuthActive { get; }

    /// <summary>
    /// Gets the orientation azimuth.
    /// This property will return <see cref="double.NaN" /> if the station method is not free.
    /// The <see cref="StationSetupSolution.OrientationAzimuth" /> property
    /// will return <see cref="double.NaN" /> if <see cref="ComputeOrientation" /> is <c>false</c>.
    /// </summary>
    /// <value>The azimuth.</value>
    double OrientationAzimuth { get; }

    /// <summary>
    /// Gets or sets the orientation tolerance.
    /// </summary>
    /// <value>The orientation tolerance.</value>
    double OrientationTolerance { get; set; }

    /// <summary>
    /// Gets or sets the position tolerance.
    /// </summary>
    /// <value>The position tolerance.</value>
    double PositionTolerance { get; set; }

    /// <summary>
    /// Gets the sd orientation azimuth.
    /// </summary>
    /// <value>The sd azimuth.</value>
    double SdOrientationAzimuth { get; }

    /// <summary>
    /// Gets or sets the solution kind.
    /// </summary>
    /// <value>The solution kind.</value>
    FreeStationSolutionKind SolutionKind { get; set; }

    /// <summary>
    /// Gets or sets the height of the station.
    /// </summary>
    /// <value>The height of the station.</value>
    double StationHeight { get; set; }

    /// <summary>
    /// Gets the station point.
    /// </summary>
    /// <value>The station point.</value>
    ITechnicalPoint StationPoint { get; }

    /// <summary>
    /// Gets the TPS instrument setup.
    /// </summary>
    /// <value>The TPS instrument setup.</value>
    ITPSInstrumentSetup TPSInstrumentSetup { get; }

    /// <summary>
    /// Gets or sets the TPS setup method.
    /// </summary>
    /// <value>The method.</value>
    TPSSetupMethod TPSSetupMethod { get; set; }

    /// <summary>
    /// Gets the TPS setup observations.
    /// </summary>
    /// <value>The TPS setup observations.</value>
    IList<ITPSSetupObservation> TPSSetupObservations { get; }

    /// <summary>
    /// Gets or sets the user entered azimuth.
    /// </summary>
    /// <value>The user entered azimuth.</value>
    double UserEnteredAzimuth { get; set; }

    /// <summary>
    /// Tries the calculate.
    /// </summary>
    /// <returns></returns>
    bool TryCalculate();

    /// <summary>
    /// Tries the calculate.
    /// </summary>
    /// <param name="method">The method.</param>
    /// <returns></returns>
    bool TryCalculate(TPSSetupMethod method);

    /// <summary>
    /// Updates the specified instrument setup.
    /// </summary>
    /// <param name="instrumentSetup">The instrument setup.</param>
    /// <param name="calculationOptions">The calculation options.</param>
    void Update(ITPSInstrumentSetup instrumentSetup, SetupCalculationOptions calculationOptions);
  }
}
