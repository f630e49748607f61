/*
 * Draws a small orientation indicator in a WPF Viewport3D: three coloured axis lines with
 * arrowheads around a lit cube and a wireframe box, plus text labels on an overlay canvas. Each
 * Rendering event from the bound DxRenderTarget copies the main camera's look and up directions
 * into the local perspective camera. It then projects the axis endpoints to 2D, places a label
 * just beyond each endpoint, and removes any axis whose projected length is under 10 units.
 * ComputeAxes builds the axis geometry, using the active project's settings to reverse east or
 * north, and rebuilds the viewport contents; it runs at construction and again on each reloading
 * model change. Project activation and deactivation events set or clear the project that
 * ComputeAxes reads.
 */
namespace Alrinor.Sprout.Windows.Controls.GraphicalView
{
    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Media.Media3D;
    using Caliburn.Micro;
    using Alrinor.Sprout.Core.Modularity;
    using Alrinor.Sprout.Graphics.Xna.Contracts;
    using Alrinor.Sprout.Interactivity;
    using Alrinor.Sprout.Utility.Events;
    using Alrinor.Sprout.Windows.Controls.Xna;
    using Alrinor.Sprout.Workspace.Project;
    using Alrinor.Sprout.Workspace.Session;
    using Point = System.Windows.Point;
    using Vector = System.Windows.Vector;

    public sealed partial class AxisControl : IWeakEventListener<ProjectPostActivatedEventArgs>, IWeakEventListener<ProjectDeactivatingEventArgs>, IHandle<ModelChangedEventArgs>, IDisposable
    {
        /// <summary>
        /// The DxRenderTarget whose Rendering event drives Render; OnRenderTargetChanged moves the
        /// handler from the old target to the new one whenever this is set.
        /// </summary>
        public static readonly DependencyProperty RenderTargetProperty = DependencyProperty.Register("RenderTarget",
            typeof(DxRenderTarget), typeof(AxisControl), new PropertyMetadata(null, OnRenderTargetChanged));

        private static readonly Color BlueAxisColor = Colors.Blue;
        private static readonly Color BoxColor = Colors.Black;
        private static readonly FontFamily DefaultFontFamily = new FontFamily("Segoe UI");
        private static readonly Color GreenAxisColor = Colors.Green;
        /// <summary>
        /// Shared start point of all three axis lines, the reference point that label offsets are
        /// measured from, and the point the local camera is placed relative to.
        /// </summary>
        private static readonly Point3D Origin = new Point3D(0, 0, 0);
        private static readonly Color RedAxisColor = Colors.Red;

        /// <summary>
        /// Lights, cube and box are built once in the constructor and re-added by every ComputeAxes
        /// call, because ComputeAxes clears all viewport children first.
        /// </summary>
        private readonly ModelVisual3D ambientLight;
        private readonly IEventAggregator eventAggregator;
        private readonly ModelVisual3D cube;
        private readonly System.Collections.Generic.List<ScreenSpaceLines3D> box;
        private readonly System.Collections.Generic.List<ModelVisual3D> directionalLights;
        private readonly TextBlock xTextBlock;
        private readonly TextBlock yTextBlock;
        private readonly TextBlock zTextBlock;
        /// <summary>
        /// Set on project activation and cleared on deactivation; when null, ComputeAxes uses
        /// unreversed axis directions.
        /// </summary>
        private ProjectPerspective activeProject;
        /// <summary>
        /// Makes Dispose run its body only once and makes OnRendering ignore frames after disposal.
        /// </summary>
        private bool disposed;
        /// <summary>
        /// Axis lines, arrowheads and world endpoints are replaced by each ComputeAxes call; Render
        /// projects the endpoints, so they must stay equal to the line ends.
        /// </summary>
        private ScreenSpaceLines3D xAxis;
        private ModelVisual3D xAxisArrow;
        private Point3D xEnd;
        private ScreenSpaceLines3D yAxis;
        private ModelVisual3D yAxisArrow;
        private Point3D yEnd;
        private ScreenSpaceLines3D zAxis;
        private ModelVisual3D zAxisArrow;
        private Point3D zEnd;

        public AxisControl()
        {
            this.InitializeComponent();

            this.directionalLights = new System.Collections.Generic.List<ModelVisual3D>();

            // Construction requires an active session; without one it throws before building any
            // 3D content.
            var project = (Session) SessionManager.Instance.ActiveSession;

            if (project == null)
            {
                throw new ActiveSessionRequiredException();
            }

            var projectManager = project.ProjectManager;

            // Subscribes to the project manager's own aggregator; the exported IEventAggregator is
            // subscribed separately at the end of the constructor.
            projectManager.EventAggregator.Subscribe(this);

            this.ambientLight = new ModelVisual3D
                                {
                                    Content = new AmbientLight(Colors.DimGray)
                                };
            // Freezing the light content makes it unmodifiable, which lets the same instances be
            // re-added to the viewport after each clear in ComputeAxes.
            this.ambientLight.Content.Freeze();

            this.directionalLights.Add(new ModelVisual3D
                                       {
                                           Content = new DirectionalLight(Colors.White, new Vector3D(1, 1, -1))
                                       });

            this.directionalLights.Add(new ModelVisual3D
                                       {
                                           Content = new DirectionalLight(Colors.DimGray, new Vector3D(-1, -1, -1))
                                       });

            foreach (ModelVisual3D directionalLight in this.directionalLights)
            {
                directionalLight.Content.Freeze();
            }

            // The cube has half-size 0.1 and the box edges sit at 0.11, so the wireframe lies just
            // outside the cube faces.
            this.cube = CreateCube();
            this.box = CreateBox(BoxColor, 2);

            // Uses whatever activeProject holds at this point; while it is null the X and Y axes
            // take the default +X and +Y directions until ComputeAxes runs again.
            this.ComputeAxes();

            // The three labels share styling; Render moves them on TextCanvas every frame and
            // hides any whose axis is too short on screen.
            this.xTextBlock = new TextBlock
                              {
                                  Text = Properties.Resources.AxisControl_Label_Axis_Easting,
                                  Foreground = Brushes.White,
                                  FontFamily = DefaultFontFamily,
                                  FontSize = 14
                              };

            this.yTextBlock = new TextBlock
                              {
                                  Text = Properties.Resources.AxisControl_Label_Axis_Northing,
                                  Foreground = Brushes.White,
                                  FontFamily = DefaultFontFamily,
                                  FontSize = 14
                              };

            this.zTextBlock = new TextBlock
                              {
                                  Text = Properties.Resources.AxisControl_Label_Axis_Height,
                                  Foreground = Brushes.White,
                                  FontFamily = DefaultFontFamily,
                                  FontSize = 14
                              };

            this.TextCanvas.Children.Add(this.xTextBlock);
            this.TextCanvas.Children.Add(this.yTextBlock);
            this.TextCanvas.Children.Add(this.zTextBlock);

            // Equals what Render computes for a unit look direction of (0,0,-1): Origin minus 2.1
            // times the look vector gives (0,0,2.1).
            this.PerspectiveCamera.Position = new Point3D(0, 0, 2.1);

            // In the designer the constructor stops here, so the service lookup below is skipped
            // and eventAggregator is left unassigned.
            if (Execute.InDesignMode)
            {
                return;
            }

            // Handle for ModelChangedEventArgs is reached through this subscription, and Dispose
            // unsubscribes from this aggregator.
            this.eventAggregator = ServiceProvider.Current.GetExport<IEventAggregator>().Value;

            this.eventAggregator.Subscribe(this);
        }

        public DxRenderTarget RenderTarget
        {
            get { return (DxRenderTarget)this.GetValue(RenderTargetProperty); }

            set { this.SetValue(RenderTargetProperty, value); }
        }

        /// <summary>
        /// Runs at most once because of the disposed flag; after it, OnRendering returns at once
        /// even if a frame is still delivered.
        /// </summary>
        public void Dispose()
        {
            if (this.disposed)
            {
                return;
            }

            this.disposed = true;

            if (this.RenderTarget != null)
            {
                // Detaches from the current target only; OnRenderTargetChanged has already
                // detached from any earlier target.
                this.RenderTarget.Rendering -= this.OnRendering;
            }

            this.eventAggregator.Unsubscribe(this);
        }

        /// <summary>
        /// Only reloading changes rebuild the axes, since project settings such as reversed east or
        /// north axes are read only in ComputeAxes.
        /// </summary>
        void IHandle<ModelChangedEventArgs>.Handle(ModelChangedEventArgs message)
        {
            if (!message.Reload)
            {
                return;
            }

            // Passes ComputeAxes to Execute.DeferOnUIThread instead of calling it inline, because
            // it replaces Viewport children that belong to the UI thread.
            Execute.DeferOnUIThread(this.ComputeAxes);
        }

        void IWeakEventListener<ProjectDeactivatingEventArgs>.Listen(object sender, ProjectDeactivatingEventArgs message)
        {
            // Clearing the project makes the next ComputeAxes call fall back to unreversed X and Y
            // axes.
            this.activeProject = null;
        }

        void IWeakEventListener<ProjectPostActivatedEventArgs>.Listen(object sender, ProjectPostActivatedEventArgs message)
        {
            // The project is stored only; its axis settings take effect the next time ComputeAxes
            // runs.
            this.activeProject = (ProjectPerspective)message.Project;
        }

        /// <summary>
        /// Builds an arrowhead of four triangles over four corner points whose apex lies on +Y and
        /// whose base is centred on the origin in the y = 0 plane. The group applies its children
        /// in order: a 90-degree turn about rotationAxis points the apex along the wanted axis,
        /// then the scale sizes it, then the translation moves the base to offset. For the X arrow,
        /// a turn about -Z maps +Y to +X; scale 0.1 in X then puts the apex about 0.163 past an
        /// offset of 0.9, near x = 1.06.
        /// </summary>
        private static ModelVisual3D CreateArrow(Vector3D rotationAxis, Vector3D scale, Vector3D offset, Color color)
        {
            var meshGeometry3D = new MeshGeometry3D
                                 {
                                     Positions =
                                     {
                                         new Point3D(0.0, 0.0, 1.1547005383792515),
                                         new Point3D(1.0, 0.0, -0.5773502691896258),
                                         new Point3D(0.0, 1.632993161855452, 0.0),
                                         new Point3D(1.0, 0.0, -0.5773502691896258),
                                         new Point3D(-1.0, 0.0, -0.5773502691896258),
                                         new Point3D(0.0, 1.632993161855452, 0.0),
                                         new Point3D(-1.0, 0.0, -0.5773502691896258),
                                         new Point3D(0.0, 0.0, 1.1547005383792515),
                                         new Point3D(0.0, 1.632993161855452, 0.0),
                                         new Point3D(0.0, 0.0, 1.1547005383792515),
                                         new Point3D(-1.0, 0.0, -0.5773502691896258),
                                         new Point3D(1.0, 0.0, -0.5773502691896258)
                                     },
                                     TriangleIndices =
                                     {
                                         0, 1, 2,
                                         3, 4, 5,
                                         6, 7, 8,
                                         9, 10, 11
                                     }
                                 };


            Transform3DGroup transform3DGroup = new Transform3DGroup();
            transform3DGroup
                .Children.Add(new RotateTransform3D(new AxisAngleRotation3D(rotationAxis, 90.0)));
            transform3DGroup
                .Children.Add(new ScaleTransform3D(scale));
            transform3DGroup
                .Children.Add(new TranslateTransform3D(offset));
            // Each arrow gets its own frozen transform, so the visual can be built once in
            // ComputeAxes and re-added by Render without change tracking.
            transform3DGroup.Freeze();

            meshGeometry3D.Positions.Freeze();
            meshGeometry3D.TriangleIndices.Freeze();
            var solidColorBrush = new SolidColorBrush(color);
            solidColorBrush.Freeze();

            // BackMaterial uses the same brush so faces are coloured from either side; this
            // matters when a negative scale from a reversed axis mirrors the mesh and flips its
            // winding.
            var modelVisual3D = new ModelVisual3D
                   {
                       Content =
                           new GeometryModel3D(meshGeometry3D, new DiffuseMaterial(solidColorBrush))
                           {
                               BackMaterial = new DiffuseMaterial(solidColorBrush),
                               Transform = transform3DGroup
                           }
                   };
            modelVisual3D.Content.Freeze();

            return modelVisual3D;
        }

        /// <summary>
        /// Returns twelve screen-space lines, one per edge of a cube of half-size 0.11: four edges
        /// on the z = -0.11 face, four on the z = 0.11 face, and four joining them. All share the
        /// given colour and thickness.
        /// </summary>
        private static System.Collections.Generic.List<ScreenSpaceLines3D> CreateBox(Color color, double thickness)
        {
            var result = new System.Collections.Generic.List<ScreenSpaceLines3D>
                         {
                             new ScreenSpaceLines3D
                             {
                                 Points =
                                 {
                                     new Point3D(-0.11, -0.11, -0.11),
                                     new Point3D(-0.11, 0.11, -0.11)
                                 },
                                 Color = color,
                                 Thickness = thickness
                             },
                             new ScreenSpaceLines3D
                             {
                                 Points =
                                 {
                                     new Point3D(0.11, -0.11, -0.11),
                                     new Point3D(0.11, 0.11, -0.11)
                                 },
                                 Color = color,
                                 Thickness = thickness
                             },
                             new ScreenSpaceLines3D
                             {
                                 Points =
                                 {
                                     new Point3D(0.11, -0.11, -0.11),
                                     new Point3D(-0.11, -0.11, -0.11)
                                 },
                                 Color = color,
                                 Thickness = thickness
                             },
                             new ScreenSpaceLines3D
                             {
                                 Points =
                                 {
                                     new Point3D(0.11, 0.11, -0.11),
                                     new Point3D(-0.11, 0.11, -0.11)
                                 },
                                 Color = color,
                                 Thickness = thickness
                             },
                             new ScreenSpaceLines3D
                             {
                                 Points =
                                 {
                                     new Point3D(-0.11, -0.11, 0.11),
                                     new Point3D(-0.11, 0.11, 0.11)
                                 },
                                 Color = color,
                                 Thickness = thickness
                             },
                             new ScreenSpaceLines3D
                             {
                                 Points =
                                 {
                                     new Point3D(0.11, -0.11, 0.11),
                                     new Point3D(0.11, 0.11, 0.11)
                                 },
                                 Color = color,
                                 Thickness = thickness
                             },
                             new ScreenSpaceLines3D
                             {
                                 Points =
                                 {
                                     new Point3D(0.11, -0.11, 0.11),
                                     new Point3D(-0.11, -0.11, 0.11)
                                 },
                                 Color = color,
                                 Thickness = thickness
                             },
                             new ScreenSpaceLines3D
                             {
                                 Points =
                                 {
                                     new Point3D(0.11, 0.11, 0.11),
                                     new Point3D(-0.11, 0.11, 0.11)
                                 },
                                 Color = color,
                                 Thickness = thickness
                             },
                             new ScreenSpaceLines3D
                             {
                                 Points =
                                 {
                                     new Point3D(-0.11, -0.11, 0.11),
                                     new Point3D(-0.11, -0.11, -0.11)
                                 },
                                 Color = color,
                                 Thickness = thickness
                             },
                             new ScreenSpaceLines3D
                             {
                                 Points =
                                 {
                                     new Point3D(0.11, -0.11, 0.11),
                                     new Point3D(0.11, -0.11, -0.11)
                                 },
                                 Color = color,
                                 Thickness = thickness
                             },
                             new ScreenSpaceLines3D
                             {
                                 Points =
                                 {
                                     new Point3D(0.11, 0.11, 0.11),
                                     new Point3D(0.11, 0.11, -0.11)
                                 },
                                 Color = color,
                                 Thickness = thickness
                             },
                             new ScreenSpaceLines3D
                             {
                                 Points =
                                 {
                                     new Point3D(-0.11, 0.11, 0.11),
                                     new Point3D(-0.11, 0.11, -0.11)
                                 },
                                 Color = color,
                                 Thickness = thickness
                             }
                         };

            // Only the point collections are frozen; the line objects stay mutable, because Render
            // calls Render on each line in the viewport every frame.
            foreach (ScreenSpaceLines3D screenSpaceLine in result)
            {
                screenSpaceLine.Points.Freeze();
            }

            return result;
        }

        /// <summary>
        /// Each of the six faces has its own four positions (24 in all) so that every face gets a
        /// full 0-to-1 texture square. The 36 indices form two triangles per face, always (a, a+1,
        /// a+2) and (a, a+2, a+3) for a face starting at index a.
        /// </summary>
        private static ModelVisual3D CreateCube()
        {
            var meshGeometry3D = new MeshGeometry3D
                                 {
                                     Positions =
                                     {
                                         new Point3D(0.1, 0.1, -0.1),
                                         new Point3D(0.1, -0.1, -0.1),
                                         new Point3D(-0.1, -0.1, -0.1),
                                         new Point3D(-0.1, 0.1, -0.1),
                                         new Point3D(0.1, 0.1, 0.1),
                                         new Point3D(-0.1, 0.1, 0.1),
                                         new Point3D(-0.1, -0.1, 0.1),
                                         new Point3D(0.1, -0.1, 0.1),
                                         new Point3D(0.1, 0.1, -0.1),
                                         new Point3D(0.1, 0.1, 0.1),
                                         new Point3D(0.1, -0.1, 0.1),
                                         new Point3D(0.1, -0.1, -0.1),
                                         new Point3D(0.1, -0.1, -0.1),
                                         new Point3D(0.1, -0.1, 0.1),
                                         new Point3D(-0.1, -0.1, 0.1),
                                         new Point3D(-0.1, -0.1, -0.1),
                                         new Point3D(-0.1, -0.1, -0.1),
                                         new Point3D(-0.1, -0.1, 0.1),
                                         new Point3D(-0.1, 0.1, 0.1),
                                         new Point3D(-0.1, 0.1, -0.1),
                                         new Point3D(0.1, 0.1, 0.1),
                                         new Point3D(0.1, 0.1, -0.1),
                                         new Point3D(-0.1, 0.1, -0.1),
                                         new Point3D(-0.1, 0.1, 0.1)
                                     },
                                     TriangleIndices =
                                     {
                                         0,
                                         1,
                                         2,
                                         0,
                                         2,
                                         3,
                                         4,
                                         5,
                                         6,
                                         4,
                                         6,
                                         7,
                                         8,
                                         9,
                                         10,
                                         8,
                                         10,
                                         11,
                                         12,
                                         13,
                                         14,
                                         12,
                                         14,
                                         15,
                                         16,
                                         17,
                                         18,
                                         16,
                                         18,
                                         19,
                                         20,
                                         21,
                                         22,
                                         20,
                                         22,
                                         23
                                     },
                                     TextureCoordinates =
                                     {
                                         new Point(0.0, 1.0),
                                         new Point(0.0, 0.0),
                                         new Point(1.0, 0.0),
                                         new Point(1.0, 1.0),
                                         new Point(1.0, 1.0),
                                         new Point(0.0, 1.0),
                                         new Point(0.0, 0.0),
                                         new Point(1.0, 0.0),
                                         new Point(1.0, 1.0),
                                         new Point(0.0, 1.0),
                                         new Point(0.0, 0.0),
                                         new Point(1.0, 0.0),
                                         new Point(1.0, 0.0),
                                         new Point(1.0, 1.0),
                                         new Point(0.0, 1.0),
                                         new Point(0.0, 0.0),
                                         new Point(0.0, 0.0),
                                         new Point(1.0, 0.0),
                                         new Point(1.0, 1.0),
                                         new Point(0.0, 1.0),
                                         new Point(1.0, 0.0),
                                         new Point(1.0, 1.0),
                                         new Point(0.0, 1.0),
                                         new Point(0.0, 0.0)
                                     }
                                 };

            meshGeometry3D.Positions.Freeze();
            meshGeometry3D.TriangleIndices.Freeze();
            meshGeometry3D.TextureCoordinates.Freeze();

            // The GeometryModel3D content is not frozen here, unlike the arrows; only the mesh
            // collections are.
            return new ModelVisual3D
                   {
                       Content = new GeometryModel3D(meshGeometry3D, new DiffuseMaterial(Brushes.White))
                   };
        }

        /// <summary>
        /// Projects a world point to 2D viewport coordinates and drops the depth. The
        /// Viewport3DVisual is reached as the visual parent of the first viewport child, which
        /// ComputeAxes always makes the ambient light and Render never removes. When MathUtils
        /// reports that no transform is available, the result is (0,0), so all four projected
        /// points collapse together and every axis is then shorter than the 10-unit threshold.
        /// </summary>
        private static Point Get2DPoint(Point3D point, object viewport)
        {
            bool flag;
            Matrix3D matrix = MathUtils.TryWorldToViewportTransform(
                VisualTreeHelper.GetParent(((Viewport3D)viewport).Children[0]) as Viewport3DVisual,
                out flag);

            if (flag)
            {
                Point3D point3D = matrix.Transform(point);

                return new Point(point3D.X, point3D.Y);
            }

            return new Point(0, 0);
        }

        /// <summary>
        /// Chooses where the label's top-left corner goes relative to the projected axis end so
        /// that the label extends away from the origin. Screen Y grows downward, and a component
        /// counts as positive only above 0.001. For example, direction (30, -20) points right and
        /// up, so the offset is (0, -ActualHeight) and the label sits on top of the endpoint.
        /// Direction (-30, 20) gives (-ActualWidth, 0), placing it to the left. A direction of
        /// exactly zero takes the last branch and offsets by the full width and height.
        /// </summary>
        private static Point GetMarkerOffset(Vector direction, object element)
        {
            if (direction.X > 1E-3)
            {
                if (direction.Y > 1E-3)
                {
                    return new Point(0, 0);
                }

                return new Point(0, -((FrameworkElement)element).ActualHeight);
            }

            if (direction.Y > 1E-3)
            {
                return new Point(-((FrameworkElement)element).ActualWidth, 0);
            }

            return new Point(-((FrameworkElement)element).ActualWidth,
                -((FrameworkElement)element).ActualHeight);
        }

        /// <summary>
        /// Removing the handler from the old target before adding it to the new one keeps a single
        /// target driving OnRendering; a null new value leaves the control with no render target.
        /// </summary>
        private static void OnRenderTargetChanged(object d, DependencyPropertyChangedEventArgs e)
        {
            var axisControl = d as AxisControl;

            if (axisControl == null)
            {
                return;
            }

            if (e.OldValue != null)
            {
                ((DxRenderTarget)e.OldValue).Rendering -= axisControl.OnRendering;
            }

            if (e.NewValue == null)
            {
                return;
            }

            ((DxRenderTarget)e.NewValue).Rendering += axisControl.OnRendering;
        }

        /// <summary>
        /// Converts the engine's vector type into the WPF type component by component, so the local
        /// camera can copy the main camera's directions.
        /// </summary>
        private static Vector3D ToVector3D(Alrinor.Sprout.Math.Vector3D vector3)
        {
            return new Vector3D(vector3.X, vector3.Y, vector3.Z);
        }

        /// <summary>
        /// Rebuilds the viewport from scratch: clears it, works out the endpoints, creates new axis
        /// lines and arrows, then adds lights, cube and box. The axis lines and arrows are not
        /// added here; Render adds each one once its projected length reaches 10 units. Until the
        /// next frame after a rebuild, only the cube and box are visible.
        /// </summary>
        private void ComputeAxes()
        {
            this.Viewport.Children.Clear();

            if (this.activeProject != null)
            {
                Alrinor.Sprout.Dom.Persistence.Settings.ProjectSettings projectSettings = this.activeProject.ProjectSettings.Current;
                // A reversed north axis flips Y to -1 and a reversed east axis flips X to -1; Z
                // always points to +1.
                this.yEnd = projectSettings.ReverseNorthAxis ? new Point3D(0, -1, 0) : new Point3D(0, 1, 0);
                this.xEnd = projectSettings.ReverseEastAxis ? new Point3D(-1, 0, 0) : new Point3D(1, 0, 0);
            }
            else
            {
                this.xEnd = new Point3D(1, 0, 0);
                this.yEnd = new Point3D(0, 1, 0);
            }

            this.zEnd = new Point3D(0, 0, 1);

            this.xAxis = new ScreenSpaceLines3D
                         {
                             Points = new Point3DCollection
                                      {
                                          Origin, this.xEnd
                                      },
                             Color = RedAxisColor,
                             Thickness = 3
                         };
            // Scaling the arrow's length by 0.1 times xEnd.X makes it negative for a reversed
            // axis, so the apex points along -X. The base centre is placed at 0.9 times the
            // endpoint: 0.9 for +X, -0.9 for -X.
            this.xAxisArrow =
                (ModelVisual3D)
                    CreateArrow(new Vector3D(0.0, 0.0, -1.0), new Vector3D(0.1 * this.xEnd.X, 0.08, 0.08),
                        new Vector3D(this.xEnd.X - 0.1 * this.xEnd.X, this.xEnd.Y, this.xEnd.Z), RedAxisColor);
            this.yAxis = new ScreenSpaceLines3D
                         {
                             Points = new Point3DCollection
                                      {
                                          Origin, this.yEnd
                                      },
                             Color = BlueAxisColor,
                             Thickness = 3
                         };
            // The Y arrow passes a zero rotation axis and takes its direction from the Y scale:
            // 0.1 times yEnd.Y. With the base centre at 0.9 times yEnd.Y, the mesh's built-in +Y
            // apex, or its mirror for a reversed north axis, points along the axis.
            this.yAxisArrow =
                (ModelVisual3D)
                    CreateArrow(new Vector3D(0.0, 0.0, 0.0), new Vector3D(0.08, 0.1 * this.yEnd.Y, 0.08),
                        new Vector3D(this.yEnd.X, this.yEnd.Y - 0.1 * this.yEnd.Y, this.yEnd.Z), BlueAxisColor);
            this.zAxis = new ScreenSpaceLines3D
                         {
                             Points = new Point3DCollection
                                      {
                                          Origin, this.zEnd
                                      },
                             Color = GreenAxisColor,
                             Thickness = 3
                         };
            // A turn about +X maps the mesh's +Y apex onto +Z, and since Z is never reversed the
            // scale and offset use fixed 0.1 values, placing the base at z = 0.9.
            this.zAxisArrow =
                (ModelVisual3D)
                    CreateArrow(new Vector3D(1.0, 0.0, 0.0), new Vector3D(0.08, 0.08, 0.1),
                        new Vector3D(this.zEnd.X, this.zEnd.Y, this.zEnd.Z - 0.1), GreenAxisColor);
            // The point collections are frozen after each line is created; both axis endpoints are
            // fixed for the lifetime of these lines.
            this.xAxis.Points.Freeze();
            this.yAxis.Points.Freeze();
            this.zAxis.Points.Freeze();

            // The ambient light goes in first so it is always Children[0], which Get2DPoint relies
            // on to reach the Viewport3DVisual.
            this.Viewport.Children.Add(this.ambientLight);

            foreach (ModelVisual3D directionalLight in this.directionalLights)
            {
                this.Viewport.Children.Add(directionalLight);
            }

            this.Viewport.Children.Add(this.cube);

            foreach (ScreenSpaceLines3D screenSpaceLine in this.box)
            {
                this.Viewport.Children.Add(screenSpaceLine);
            }
        }

        /// <summary>
        /// Skips frames after disposal and frames that carry no camera, so Render always receives a
        /// camera.
        /// </summary>
        private void OnRendering(object sender, RenderEventArgs e)
        {
            if (this.disposed)
            {
                return;
            }

            if (e.Camera == null)
            {
                return;
            }

            this.Render(e.Camera);
        }

        /// <summary>
        /// Keeps the local camera looking at Origin from the main camera's direction, then updates
        /// label positions and axis visibility for that view. The order matters: the camera must be
        /// updated before projecting, and axes must be added or removed before the line loop, so
        /// that only visible lines are refreshed.
        /// </summary>
        private void Render(ICamera camera)
        {
            // Throws when called off the thread that owns the camera, because the rest of the
            // method changes WPF objects that belong to that thread.
            this.PerspectiveCamera.VerifyAccess();

            this.PerspectiveCamera.LookDirection = ToVector3D(camera.LookDirection);
            // Keeps the camera 2.1 times the look vector's length behind Origin, so only
            // orientation follows the main camera, not position or zoom.
            this.PerspectiveCamera.Position = Origin - 2.1 * this.PerspectiveCamera.LookDirection;
            this.PerspectiveCamera.UpDirection = ToVector3D(camera.UpDirection);

            // All four projections use the camera set just above; each label position below is the
            // projected endpoint plus the offset from GetMarkerOffset.
            Point point = Get2DPoint(Origin, this.Viewport);
            Point point2 = Get2DPoint(this.xEnd, this.Viewport);
            Point point3 = Get2DPoint(this.yEnd, this.Viewport);
            Point point4 = Get2DPoint(this.zEnd, this.Viewport);

            Vector vector = point2 - point;
            Point offset = GetMarkerOffset(vector, this.xTextBlock);
            point2 = new Point(point2.X + offset.X, point2.Y + offset.Y);

            Vector vector2 = point3 - point;
            Point offset2 = GetMarkerOffset(vector2, this.yTextBlock);
            point3 = new Point(point3.X + offset2.X, point3.Y + offset2.Y);

            Vector vector3 = point4 - point;
            Point offset3 = GetMarkerOffset(vector3, this.zTextBlock);
            point4 = new Point(point4.X + offset3.X, point4.Y + offset3.Y);

            // An axis pointing nearly at or away from the viewer projects to under 10 viewport
            // units. In that case its label is hidden and its line and arrow are taken out, so no
            // stray dot or tiny arrow is drawn; an axis pointing straight at the camera projects
            // to length 0 and is hidden.
            if (vector.Length < 10.0)
            {
                this.xTextBlock.Visibility = Visibility.Hidden;
                this.Viewport.Children.Remove(this.xAxisArrow);
                this.Viewport.Children.Remove(this.xAxis);
            }
            else
            {
                this.xTextBlock.Visibility = Visibility.Visible;

                // The Contains checks keep each visual from being added twice across frames, since
                // Render runs on every Rendering event.
                if (!this.Viewport.Children.Contains(this.xAxisArrow))
                {
                    this.Viewport.Children.Add(this.xAxisArrow);
                }

                if (!this.Viewport.Children.Contains(this.xAxis))
                {
                    this.Viewport.Children.Add(this.xAxis);
                }
            }

            if (vector2.Length < 10.0)
            {
                this.yTextBlock.Visibility = Visibility.Hidden;
                this.Viewport.Children.Remove(this.yAxisArrow);
                this.Viewport.Children.Remove(this.yAxis);
            }
            else
            {
                this.yTextBlock.Visibility = Visibility.Visible;

                if (!this.Viewport.Children.Contains(this.yAxisArrow))
                {
                    this.Viewport.Children.Add(this.yAxisArrow);
                }

                if (!this.Viewport.Children.Contains(this.yAxis))
                {
                    this.Viewport.Children.Add(this.yAxis);
                }
            }

            if (vector3.Length < 10.0)
            {
                this.zTextBlock.Visibility = Visibility.Hidden;
                this.Viewport.Children.Remove(this.zAxisArrow);
                this.Viewport.Children.Remove(this.zAxis);
            }
            else
            {
                this.zTextBlock.Visibility = Visibility.Visible;

                if (!this.Viewport.Children.Contains(this.zAxisArrow))
                {
                    this.Viewport.Children.Add(this.zAxisArrow);
                }

                if (!this.Viewport.Children.Contains(this.zAxis))
                {
                    this.Viewport.Children.Add(this.zAxis);
                }
            }

            // Runs after the add and remove steps, so only the box edges and the axes currently
            // shown are asked to Render for the new camera.
            foreach (ScreenSpaceLines3D screenSpaceLines3D in this.Viewport.Children.OfType<ScreenSpaceLines3D>())
            {
                screenSpaceLines3D.Render();
            }

            // Hidden labels are still moved, so a label that reappears starts at the current
            // projected position.
            Canvas.SetTop(this.xTextBlock, point2.Y);
            Canvas.SetLeft(this.xTextBlock, point2.X);
            Canvas.SetTop(this.yTextBlock, point3.Y);
            Canvas.SetLeft(this.yTextBlock, point3.X);
            Canvas.SetTop(this.zTextBlock, point4.Y);
            Canvas.SetLeft(this.zTextBlock, point4.X);
        }
    }
}
