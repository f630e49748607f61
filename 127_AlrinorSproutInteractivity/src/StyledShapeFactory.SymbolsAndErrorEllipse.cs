/*
 * Builds display shapes for the styled shape factory. It makes a transparent direction indicator
 * sprite from an existing sprite's segment, and an error ellipsoid solid scaled to the drawing's
 * extent and rotated about Z.
 */
using System;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Windows.Components.Contracts;


namespace Alrinor.Sprout.Interactivity
{
  /// <summary>
  /// Represents the shape factory when using embedded styled shape components
  /// </summary>
  public partial class StyledShapeFactory : IStyledShapeFactory
  {
   
    /// <inheritdoc/>
    public IShape CreateDirectionIndicatorSymbol(DynamicSprite<LineSegment> sprite)
    {
      // Only the segment value is carried over; position, insertion point and source rectangle
      // come from this factory's members, and the color function always returns transparent.
      return new DynamicSprite<LineSegment>(sprite.Value, null, GetMeasurementDirectionIndicatorPosition, DirectionIndicatorInsertionPoint, DirectionIndicatorSourceRectangle, s => Color.Transparent);
    }

    /// <inheritdoc/>
    public Solid CreateErrorEllipseShape(double majorRadius, double minorRadius, double heightRadius, double phi, IImagingSettings imagingSettings)
    {
      var center = new Vector3D();
      // Example: a scale factor of 10 and MaxExtend 1000 give 10 * 1000 * 0.001 = 10, so a major
      // radius of 0.5 becomes 5.
      var scaleFactor =  imagingSettings.AbsoluteErrorEllipseVisualisationScaleFactor * drawTransformationProvider.Invoke().MaxExtend* (0.001);


      majorRadius *= scaleFactor;
      minorRadius *= scaleFactor;
      heightRadius *= scaleFactor;

      var m = Matrix4D.CreateScale(majorRadius, minorRadius, heightRadius) * Matrix4D.CreateRotationZ(phi);

      // Checked after scaling. A height of 0.001 or less gives an upper half sphere with every
      // normal set to UnitZ; otherwise the full sphere keeps each point's original normal.
      if (heightRadius > (0.001))
      {
        Func<Point3N, Point3N> transformPoint = p =>
        {
          var v = new Vector3D(p.GetX(), p.GetY(), p.GetZ());

          v = Vector3D.Transform(v, m);
          return new Point3N(center + v, p.Normal, DimensionKind.XYZ);
        };

        return Solid.CreateSphere(FaceKind.Spherical, transformPoint);
      }
      return Solid.CreateUpperHalfSphere(FaceKind.Spherical, p =>
      {
        var v = new Vector3D(p.GetX(), p.GetY(), p.GetZ());

        v = Vector3D.Transform(v, m);
        return new Point3N(center + v, Vector3D.UnitZ, DimensionKind.XYZ);
      });
    }

    /// <summary>
    /// Resolved through the current service provider on every access; nothing is cached.
    /// </summary>
    internal static IGNSSProposedBaselineEstablisher GNSSProposedBaselineEstablisher { get => Alrinor.Sprout.Core.Modularity.ServiceProvider.Current.GetExport<IGNSSProposedBaselineEstablisher>().Value; }
    }
}
