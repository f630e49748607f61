namespace Alrinor.Sprout.Telemetry.Contracts
{
  /// <summary>
  /// Telemetry Error.
  /// </summary>
  /// <category>proprietary</category>
  public static class TelemetryError
  {
    /// <summary>
    /// Is unhandled.
    /// </summary>
    /// <category>proprietary</category>
    public const string IsUnhandled = "IsUnhandled";

    /// <summary>
    /// Is unobserved.
    /// </summary>
    /// <category>proprietary</category>
    public const string IsUnobserved = "IsUnobserved";
    /// <summary>
    /// Is Fatal.
    /// </summary>
    /// <category>proprietary</category>
    public const string IsFatal = "IsFatal";

    /// <summary>
    /// Is Event Log Error.
    /// </summary>
    /// <category>proprietary</category>
    public const string IsEventLogError = "IsEventLogError";
  }
}
