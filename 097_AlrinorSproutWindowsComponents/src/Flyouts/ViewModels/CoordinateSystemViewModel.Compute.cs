using Alrinor.Sprout.Dom.Extended;

namespace Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;

public partial class CoordinateSystemViewModel {
  /// <summary>
  /// The height and projection parts at the measurement's station, as the project's coordinate
  /// system gives them (its elevation and projection scale factors), and their combination as the
  /// geometric ppm. Without a station or a usable perspective all three stay NaN, so Apply keeps
  /// the measurement's correction.
  /// </summary>
  private void ComputeHeightAndProjectionPPM() {
    HeightPPM = double.NaN;
    ProjectionPPM = double.NaN;
    GeometricPPM = double.NaN;

    var technicalPoint = measurement.Source?.TechnicalPoint;
    var perspective = documentContext.Perspective;
    if (technicalPoint == null || perspective == null || perspective.IsDisposed) {
      return;
    }

    var station = new ExtendedPosition(technicalPoint, perspective);
    HeightPPM = Alrinor.Sprout.Math.PPM.ScaleToPPM(station.ElevationScaleFactor);
    ProjectionPPM = Alrinor.Sprout.Math.PPM.ScaleToPPM(station.ProjectionScaleFactor);
    GeometricPPM = Alrinor.Sprout.Math.PPM.Combine(new[] { HeightPPM, ProjectionPPM });
    NotifyOfPropertyChange(string.Empty);
  }
}
