namespace Alrinor.Sprout.Dom.Persistence.Settings {
  public enum InfrastructureStationLabelKind : int {
    /// <summary>
    /// Zero is the default for an unset field, so Undefined must stay first.
    /// </summary>
    Undefined = 0,

    Station = 1,

    Chainage = 2,

    // Name that 081 (Alrinor.Sprout.Reporting) uses.
    Absolute = 3,

    // Name that 048 (Alrinor.Sprout.Windows.Components.Backstage) uses: the last kind its settings page offers.
    User = 4
  }
}
