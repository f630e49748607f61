namespace Alrinor.Sprout.Telemetry.Contracts
{
  /// <summary>
  ///  Provides custom properties that will be used for telemetry.
  /// </summary>
  public static class CustomProperties
  {
    /// <summary>
    /// General.
    /// </summary>
    public static class General
    {
      /// <summary>
      /// Session Id.
      /// </summary>
      public const string SessionId = "SessionId";
    }
  }
}
