/*
 * Builds a WPF mesh of flat quads, one for each consecutive pair of points. The mesh is rebuilt
 * from scratch whenever the color, thickness or point list is set, and whenever Render is called.
 * Each quad uses the same emissive material on its front and back, so it shows in its set color
 * whatever the lighting and from either side.
 */
namespace Alrinor.Sprout.Windows.Controls.GraphicalView
{
    using System.Windows;
    using System.Windows.Media;
    using System.Windows.Media.Media3D;

    /// <summary>
    /// Line segments (point pairs of Points) drawn in Color as flat strips; Thickness is taken as hundredths of a model unit.
    /// </summary>
    public class ScreenSpaceLines3D : ModelVisual3D
    {
        public static readonly DependencyProperty ColorProperty =
            DependencyProperty.Register("Color", typeof(Color), typeof(ScreenSpaceLines3D), new PropertyMetadata(Colors.Black, OnChanged));

        public static readonly DependencyProperty ThicknessProperty =
            DependencyProperty.Register("Thickness", typeof(double), typeof(ScreenSpaceLines3D), new PropertyMetadata(1.0, OnChanged));

        public static readonly DependencyProperty PointsProperty =
            DependencyProperty.Register("Points", typeof(Point3DCollection), typeof(ScreenSpaceLines3D), new PropertyMetadata(null, OnChanged));

        public ScreenSpaceLines3D()
        {
            // Setting Points here already rebuilds through OnChanged. The Changed handler that
            // follows is attached only to this first collection, so in-place edits of a collection
            // assigned later don't trigger a rebuild.
            this.Points = new Point3DCollection();
            this.Points.Changed += (s, e) => this.Rebuild();
        }

        public Color Color { get => (Color)this.GetValue(ColorProperty); set => this.SetValue(ColorProperty, value); }

        public double Thickness { get => (double)this.GetValue(ThicknessProperty); set => this.SetValue(ThicknessProperty, value); }

        public Point3DCollection Points { get => (Point3DCollection)this.GetValue(PointsProperty); set => this.SetValue(PointsProperty, value); }

        /// <summary>
        /// Rebuilds the strips, as the axis control asks after each camera change.
        /// </summary>
        public void Render() => this.Rebuild();

        private static void OnChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) => ((ScreenSpaceLines3D)d).Rebuild();

        private void Rebuild()
        {
            var mesh = new MeshGeometry3D();
            var points = this.Points;
            // Points are read in pairs: (0,1), (2,3), and so on. An odd trailing point is ignored,
            // and a null collection gives an empty mesh.
            for (int i = 0; points != null && i + 1 < points.Count; i += 2)
            {
                Vector3D d = points[i + 1] - points[i];
                // The strip widens perpendicular to both the segment and Z. For a segment along Z
                // that cross product is zero, so Y is tried instead, and a zero-length segment is
                // skipped.
                Vector3D n = Vector3D.CrossProduct(d, new Vector3D(0, 0, 1));
                if (n.LengthSquared < 1e-12)
                {
                    n = Vector3D.CrossProduct(d, new Vector3D(0, 1, 0));
                }

                if (n.LengthSquared < 1e-12)
                {
                    continue;
                }

                n.Normalize();
                // The half-width is Thickness × 0.005, so the full strip is Thickness/100 wide.
                // The default Thickness of 1 gives 0.01 model units.
                n *= this.Thickness * 0.005;
                int k = mesh.Positions.Count;
                mesh.Positions.Add(points[i] - n);
                mesh.Positions.Add(points[i] + n);
                mesh.Positions.Add(points[i + 1] + n);
                mesh.Positions.Add(points[i + 1] - n);
                // Two triangles, (0,1,2) and (0,2,3), cover the four corners just added. Each
                // index is offset by k, the position of this segment's first corner.
                foreach (int t in new[] { 0, 1, 2, 0, 2, 3 })
                {
                    mesh.TriangleIndices.Add(k + t);
                }
            }

            var material = new EmissiveMaterial(new SolidColorBrush(this.Color));
            this.Content = new GeometryModel3D(mesh, material) { BackMaterial = material };
        }
    }
}
