using Alrinor.Sprout.Service.Contracts.Telematics;
using Alrinor.Sprout.Windows.Components.Geospatial.ViewModels;

namespace Alrinor.Sprout.Windows.Components.Tools.Telematics
{
  /// <summary>
  /// Defines a <see cref="MapPoint"/> for <see cref="Alrinor.Sprout.Service.Contracts.Telematics.Unit"/>.
  /// </summary>
  internal class TelematicsMapPoint : MapPoint
  {
    public TelematicsMapPoint(Unit unit, double latitude, double longitude, System.Windows.Media.Color color)
      : base(unit.Name, latitude, longitude, color)
    {
      this.unit = unit;
    }

    /// <summary>
    /// The associated unit.
    /// </summary>
    private readonly Unit unit;

    /// <summary>
    /// Gets the associated unit.
    /// </summary>
    public Unit Unit => this.unit;
  }
}
