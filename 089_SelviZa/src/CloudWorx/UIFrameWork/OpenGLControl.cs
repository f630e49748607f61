/*
 * Wraps an OpenGL rendering context in a Windows Forms control and draws a rendering viewport's
 * scene into it. The context must first be created by InitializeGraphics. After that, DrawScene
 * clears the buffers, sets the camera matrices and head light, has the viewport draw its entities,
 * and swaps buffers. The point, line, polyline, tessellation and bitmap methods emit OpenGL
 * primitives, and each adds the shared _LargeOffset that ApplyCamera recomputes every frame.
 * Cached points are only drawn when the cache fills or EndFrame runs. Mouse input is forwarded to
 * the viewport, and resizes update the camera's width and height.
 */
#region Using Directives.
using System;
using System.Windows.Forms;
using System.Drawing;
using CycloneModel = SelviZa.CycloneModel;
using Geometry = SelviZa.CycloneModel.Geometry;
using SelviZa.CloudWorx.UIFramework.Tools;
using SelviZa.CycloneModel.GeomFacet;
using SelviZa.LinearAlgebra;
using System.Security.Permissions;
using SelviZa.CloudWorx.Interface;
using SelviZa.CloudWorx.UIFramework;
using SelviZa.CloudWorx.UIFramework.Interface;
#endregion

namespace SelviZa.CloudWorx.UIFramework {
    /// <summary>
    /// Implements both the rendering-control contract the viewport works through and the
    /// draw-graphics contract for primitives, so the same object owns the context and does the
    /// drawing.
    /// </summary>
    public class OpenGLControl : System.Windows.Forms.UserControl, IRenderingControl, ICuDrawGraphics {
        #region Globals
        /// <summary>
        /// Created in InitializeGraphics and disposed in Dispose; it stays null until
        /// InitializeGraphics succeeds.
        /// </summary>
        private OpenGL.Context _RenderingContext;

        /// <summary>
        /// Built in the constructor with this control passed in, and never replaced, so camera,
        /// model and settings are always reached through this one viewport.
        /// </summary>
        readonly CwRenderingViewport _Viewport;
        #endregion // Globals

        #region IRenderingContext Members

        /// <summary>
        /// Gets the viewport.
        /// </summary>
        /// <value></value>
        public ICuRenderingViewport Viewport {
            // Returns the concrete viewport created in the constructor, typed as its interface.
            get { return _Viewport; }
        }
        /// <summary>
        /// Gets the View camera.
        /// </summary>
        /// <value>The camera.</value>
        public ICuViewportCamera ViewCamera {
            // Forwards to the viewport, so every read gets the viewport's current camera.
            get { return _Viewport.ViewCamera; }
        }
        /// <summary>
        /// Gets the world to NDC transformation.
        /// </summary>
        /// <value>The world 2 NDC transform.</value>
        public double[] WorldToNdcTransform { //---------------------------------------------
            // Null until the first ApplyCamera, then replaced with a new array each frame; it is
            // projection times model-view and maps world coordinates, not offset ones.
            get { return _World2NdcTransform; }
        }
        /// <summary>
        /// Gets the world to view transformation.
        /// </summary>
        /// <value>The world to view.</value>
        public double[] ModelViewTransform {
            // Holds the full camera transform, rotation times translation by minus the camera
            // origin, even when the large-offset path strips the translation from OpenGL's own
            // matrix.
            get { return _ModelViewMatrix; }
        }
        /// <summary>
        /// Gets the Projection matrix.
        /// </summary>
        /// <value>The projection matrix</value>
        public double[] ProjectionTransform {
            // The projection matrix read back from OpenGL at the end of the projection setup in
            // ApplyCamera; null before the first frame.
            get { return _ProjectionMatrix; }
        }
        /// <summary>
        /// Gets the rendering model.
        /// </summary>
        /// <value>The Rendering model</value>
        public ICuRenderingModel ViewModel {
            // Forwards to the viewport's model; ApplyCamera reads its PointRange every frame.
            get { return _Viewport.ViewModel; }
        }

        #endregion
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="OpenGLControl"/> class.
        /// </summary>
        public OpenGLControl( CwRenderingModel viewModel ) {
            // The viewport gets this control before InitializeComponent runs, so it exists before
            // any layout or resize event can reach OnResize.
            _Viewport = new CwRenderingViewport( this, viewModel, 10 );
            // Starts with no offset, so any draw call made before the first ApplyCamera adds zero
            // to its coordinates.
            _HasLargeOffset = false;
            _LargeOffset = new Vector3D( 0.0, 0.0, 0.0 );

            InitializeComponent();
        }
        #endregion // Constructors
        #region IRenderingControl Members

        /// <summary>
        /// Initializes the graphics.
        /// </summary>
        /// <returns>true if succeeded</returns>
        public bool InitializeGraphics() {
            // These styles route all painting through WM_PAINT, skip Windows Forms double
            // buffering and background erase, and repaint on resize; SwapBuffers in EndDrawScene
            // presents each frame instead.
            this.SetStyle( ControlStyles.AllPaintingInWmPaint, true );
            this.SetStyle( ControlStyles.OptimizedDoubleBuffer, false );
            this.SetStyle( ControlStyles.Opaque, true );
            this.SetStyle( ControlStyles.ResizeRedraw, true );
            this.SetStyle( ControlStyles.UserPaint, true );
            try {
                // Reading Handle forces the window to be created, so the context can be attached
                // to it; this window keeps its own device context because of CS_OWNDC in
                // CreateParams.
                _RenderingContext = new OpenGL.Context( this.Handle, 32, 32, 8 );
                // The clear colour comes from the viewport background colour, with each byte
                // scaled into the 0 to 1 range OpenGL expects; for example, R = 128 becomes about
                // 0.502, and alpha is fixed at 1.
                OpenGL.gl.ClearColor( _Viewport.Settings.BackgroundColor.R / 255.0f,
                    _Viewport.Settings.BackgroundColor.G / 255.0f,
                        _Viewport.Settings.BackgroundColor.B / 255.0f,
                            1.0f );
                OpenGL.gl.ShadeModel( OpenGL.gl.GL_SMOOTH );
            }
            catch {
                // Any failure while creating the context or setting the initial state is turned
                // into false. DrawScene needs a true result, because BeginDrawScene calls
                // MakeCurrent on this context.
                return false;
            }
            return true;
        }
        /// <summary>
        /// Explicit interface members that expose the control's pixel size to the viewport.
        /// </summary>
        int IRenderingControl.Width {
            get {
                return this.Width;
            }
        }
        int IRenderingControl.Height {
            get {
                return this.Height;
            }
        }
        #endregion

        #region Message Viewer
        /// <summary>
        /// Write to status panel
        /// </summary>
        /// <param name="message">The message</param>
        public void StatusText( string message ) {
            // Messages are passed on only when the direct parent is the MainForm; under any other
            // parent, or none, they are dropped.
            MainForm parentForm = this.Parent as MainForm;
            if (parentForm != null) {
                parentForm.StatusText( message );
            }
        }

        /// <summary>
        /// Write to status bar status panel
        /// </summary>
        /// <param name="message">The text of the message.</param>
        /// <param name="panelIndex">Index of the panel.</param>
        public void StatusPanelText( int panelIndex, string message ) {
            // Same parent rule as StatusText: without a MainForm parent the panel text is
            // discarded.
            MainForm parentForm = this.Parent as MainForm;
            if (parentForm != null) {
                parentForm.StatusPanelText( panelIndex, message );
            }
        }
        #endregion
        /// <summary>
        /// Backing field for RenderingControlContainer; nothing in this control sets it, so it
        /// stays null unless assigned from outside.
        /// </summary>
        IRenderingControlContainer _renderingControlContainer;
        /// <summary>
        /// Gets or sets the viewport container, if one is present.
        /// </summary>
        /// <value>The viewport container.</value>
        public IRenderingControlContainer RenderingControlContainer { //-----------------------------------------------
            get { return _renderingControlContainer; }
            set { _renderingControlContainer = value; }
        }
        public void InvalidateView() { //------------------------------------------------------------------------------
            // Refresh invalidates the control and repaints it at once, instead of waiting for the
            // message queue.
            Refresh();
        }

        #region ICuDrawGraphics Members

        public void BeginFrame() {
            // Only resets the point size from the viewport settings; it does not clear the point
            // cache, which EndFrame empties.
            OpenGL.gl.PointSize( _Viewport.Settings.PointSize );
        }

        /// <summary>
        /// Same effect as EnableDepthTest; both switch GL_DEPTH_TEST directly without saving the
        /// previous state.
        /// </summary>
        public void SetDepthTest( bool enable ) {

            if (enable) {
                OpenGL.gl.Enable( OpenGL.gl.GL_DEPTH_TEST );
            } else {
                OpenGL.gl.Disable( OpenGL.gl.GL_DEPTH_TEST );
            }
        }
        /// <summary>
        /// Draws one point immediately in its own Begin/End pair, bypassing the cache. Points still
        /// waiting in the cache are therefore drawn after this one.
        /// </summary>
        public void DrawPoint( Point3D point, CwRGBA color, int pointSize ) { //------------------------------
            // A size of zero or less keeps the current point size; a positive size applies only to
            // this point, because the settings size is restored afterwards.
            if (pointSize > 0)
                OpenGL.gl.PointSize( pointSize );
            OpenGL.gl.Begin( OpenGL.gl.GL_POINTS );
            OpenGL.gl.Color3ub( color.R, color.G, color.B );
            OpenGL.gl.Vertex3d( point.X + _LargeOffset.X, point.Y + _LargeOffset.Y, point.Z + _LargeOffset.Z );
            OpenGL.gl.End();
            OpenGL.gl.PointSize( _Viewport.Settings.PointSize );
        }
        public void DrawPoint( ref Point3D point, ref CwRGBA color ) {
            // Points are gathered in the chunk cache and drawn together by EndFrame.
            GuaranteeCachePoints();
            // When the cache holds ChunkSize points it is flushed first. For example, 250,000
            // calls flush at the 100,001st and 200,001st point, and the last 50,000 wait for an
            // explicit EndFrame.
            if (_CacheLenFilled == ChunkSize)
                EndFrame();
            _CachePoints[_CacheLenFilled] = point;
            _CacheColors[_CacheLenFilled++] = color;
        }
        /// <summary>
        /// Walks the two unmanaged arrays in step, so both must hold at least numPoint elements;
        /// each element goes through the cached DrawPoint.
        /// </summary>
        public unsafe void DrawPoints( int numPoint, Point3D* points, CwRGBA* colors ) {
            for (int i = 0; i < numPoint; ++i)
                DrawPoint( ref points[i], ref colors[i] );
        }
        /// <summary>
        /// Uses the immediate DrawPoint, so each point costs one Begin/End pair and shares the same
        /// colour and size.
        /// </summary>
        public void DrawPoints( System.Collections.Generic.IList<Point3D> points, CwRGBA color, int pointSize ) {
            foreach (Point3D point in points)
                DrawPoint( point, color, pointSize );
        }
        public void EndFrame() {
            // An empty cache returns early, so EndFrame is harmless to call more than once per
            // frame.
            if (_CacheLenFilled == 0) return;
            // All cached points go out in one GL_POINTS batch, each with its own colour and with
            // the large offset added at this moment, so the offset of the current frame applies.
            OpenGL.gl.Begin( OpenGL.gl.GL_POINTS );
            for (int i = 0; i < _CacheLenFilled; ++i) {
                OpenGL.gl.Color3ub( _CacheColors[i].R, _CacheColors[i].G, _CacheColors[i].B );
                OpenGL.gl.Vertex3d( _CachePoints[i].X + _LargeOffset.X, _CachePoints[i].Y + _LargeOffset.Y, _CachePoints[i].Z + _LargeOffset.Z );
            }
            OpenGL.gl.End();
            // Resetting the count reuses the same arrays for the next batch; the arrays themselves
            // are allocated only once.
            _CacheLenFilled = 0;
        }
        /// <summary>
        /// Renders a triangle or line tessellation, solid or as wireframe. All enable and lighting
        /// state changed here is saved first and restored in the finally block, even if drawing
        /// throws.
        /// </summary>
        public void DrawTessellation( ICwTesselation tesselation, ICwAppearance appearance, bool wireFrame ) {
            OpenGL.gl.PushAttrib( OpenGL.gl.GL_ENABLE_BIT | OpenGL.gl.GL_LIGHTING_BIT );
            try {
                // Green is the fallback wire and line colour when no appearance is given;
                // otherwise the diffuse colour is scaled from bytes to 0 to 1.
                float[] appColor = new float[3] { 0.0f, 1.0f, 0.0f };
                if (appearance != null) {
                    appColor[0] = (float)appearance.DiffusionColor.R / 255.0f;
                    appColor[1] = (float)appearance.DiffusionColor.G / 255.0f;
                    appColor[2] = (float)appearance.DiffusionColor.B / 255.0f;
                }
                if (tesselation is ICwTriTesselation) {
                    ICwTriTesselation tris = tesselation as ICwTriTesselation;
                    bool hasColor = tris.HasColor;
                    bool hasNormal = tris.HasNormal;
                    // Lighting is set up only for solid triangles without per-vertex colours and
                    // with an appearance; coloured or wireframe meshes are drawn unlit.
                    if (appearance != null && !wireFrame && !hasColor) {
                        OpenGL.gl.Enable( OpenGL.gl.GL_LIGHTING );
                        OpenGL.gl.Enable( OpenGL.gl.GL_COLOR_MATERIAL );
                        // Two-sided lighting makes back faces use the GL_BACK material set below
                        // instead of the front one.
                        OpenGL.gl.LightModeli( OpenGL.gl.GL_LIGHT_MODEL_TWO_SIDE, 1 );
                        float[] matColor = new float[4];
                        // Alpha is the inverse of transparency, so a transparency of 0.25 gives an
                        // alpha of 0.75.
                        matColor[3] = 1.0f - (float)appearance.Transparency;
                        // Shininess is scaled by 128, the top of OpenGL's shininess range; a
                        // shininess of 0.5 gives an exponent of 64.
                        OpenGL.gl.Materialf( OpenGL.gl.GL_FRONT, OpenGL.gl.GL_SHININESS, appearance.Shininess * 128.0f );
                        matColor[0] = appearance.DiffusionColor.R / 255.0f;
                        matColor[1] = appearance.DiffusionColor.G / 255.0f;
                        matColor[2] = appearance.DiffusionColor.B / 255.0f;
                        OpenGL.gl.Materialfv( OpenGL.gl.GL_FRONT, OpenGL.gl.GL_DIFFUSE, matColor );
                        matColor[0] = appearance.SpecularColor.R / 255.0f;
                        matColor[1] = appearance.SpecularColor.G / 255.0f;
                        matColor[2] = appearance.SpecularColor.B / 255.0f;
                        OpenGL.gl.Materialfv( OpenGL.gl.GL_FRONT, OpenGL.gl.GL_SPECULAR, matColor );
                        matColor[0] = appearance.EmmisiveColor.R / 255.0f;
                        matColor[1] = appearance.EmmisiveColor.G / 255.0f;
                        matColor[2] = appearance.EmmisiveColor.B / 255.0f;
                        OpenGL.gl.Materialfv( OpenGL.gl.GL_FRONT, OpenGL.gl.GL_EMISSION, matColor );
                        // on the back
                        if (!((ICwTriTesselation)tesselation).OneSided) {
                            // Two-sided meshes give the back face the same diffuse, specular and
                            // emission colours as the front.
                            OpenGL.gl.Materialf( OpenGL.gl.GL_BACK, OpenGL.gl.GL_SHININESS, appearance.Shininess * 128.0f );
                            matColor[0] = appearance.DiffusionColor.R / 255.0f;
                            matColor[1] = appearance.DiffusionColor.G / 255.0f;
                            matColor[2] = appearance.DiffusionColor.B / 255.0f;
                            OpenGL.gl.Materialfv( OpenGL.gl.GL_BACK, OpenGL.gl.GL_DIFFUSE, matColor );
                            matColor[0] = appearance.SpecularColor.R / 255.0f;
                            matColor[1] = appearance.SpecularColor.G / 255.0f;
                            matColor[2] = appearance.SpecularColor.B / 255.0f;
                            OpenGL.gl.Materialfv( OpenGL.gl.GL_BACK, OpenGL.gl.GL_SPECULAR, matColor );
                            matColor[0] = appearance.EmmisiveColor.R / 255.0f;
                            matColor[1] = appearance.EmmisiveColor.G / 255.0f;
                            matColor[2] = appearance.EmmisiveColor.B / 255.0f;
                            OpenGL.gl.Materialfv( OpenGL.gl.GL_BACK, OpenGL.gl.GL_EMISSION, matColor );
                        } else {
                            // One-sided meshes get a dull back: 0.3 grey diffuse, with no specular
                            // and no emission, so their inside still stands apart from the front.
                            OpenGL.gl.Materialf( OpenGL.gl.GL_BACK, OpenGL.gl.GL_SHININESS, 0.0f );
                            matColor[0] = 0.3f;
                            matColor[1] = 0.3f;
                            matColor[2] = 0.3f;
                            OpenGL.gl.Materialfv( OpenGL.gl.GL_BACK, OpenGL.gl.GL_DIFFUSE, matColor );
                            matColor[0] = 0.0f;
                            matColor[1] = 0.0f;
                            matColor[2] = 0.0f;
                            OpenGL.gl.Materialfv( OpenGL.gl.GL_BACK, OpenGL.gl.GL_SPECULAR, matColor );
                            OpenGL.gl.Materialfv( OpenGL.gl.GL_BACK, OpenGL.gl.GL_EMISSION, matColor );
                        }
                    }
                    // Each strip or fan is drawn from indices into the tessellation's shared
                    // vertex list, with the large offset added to every vertex.
                    foreach (CwTriStrip strip in tris.TriStrips) { //........................
                        if (!wireFrame) {
                            OpenGL.gl.Begin( strip.IsFan ? OpenGL.gl.GL_TRIANGLE_FAN : OpenGL.gl.GL_TRIANGLE_STRIP );
                            // A strip or fan of n triangles has n + 2 vertices; for example,
                            // FaceCount 3 means indices 0 to 4 are read.
                            int nIndices = strip.FaceCount + 2;
                            for (int i = 0; i < nIndices; ++i) {
                                int vert = strip[i];
                                Point3D pnt = tris.GetVertex( vert ) + _LargeOffset;
                                // Normal and colour are only sent when the tessellation has them,
                                // so unlit solid strips keep whatever colour is current.
                                if (hasNormal) {
                                    Vector3DFloat normal = tris.GetNormal( vert );
                                    OpenGL.gl.Normal3f( normal.X, normal.Y, normal.Z );
                                }
                                if (hasColor) {
                                    Geometry.RGBA color = tris.GetColor( vert );
                                    OpenGL.gl.Color3ub( color.r, color.g, color.b );
                                }
                                OpenGL.gl.Vertex3d( pnt.X, pnt.Y, pnt.Z );
                            }
                            OpenGL.gl.End();
                        } else {
                            if (strip.IsFan) {
                                int nIndices = strip.FaceCount + 2;
                                // A fan's wireframe is one closed loop through its vertices in
                                // stored order.
                                OpenGL.gl.Begin( OpenGL.gl.GL_LINE_LOOP );
                                OpenGL.gl.Color3fv( appColor );
                                for (int i = 0; i < nIndices; ++i) {
                                    Point3D pnt = tris.GetVertex( strip[i] ) + _LargeOffset;
                                    OpenGL.gl.Vertex3d( pnt.X, pnt.Y, pnt.Z );
                                }
                                OpenGL.gl.End();
                            } else {
                                int nIndices = strip.FaceCount + 2;
                                OpenGL.gl.Begin( OpenGL.gl.GL_LINE_STRIP );
                                OpenGL.gl.Color3fv( appColor );
                                // A strip's wireframe is drawn as three polylines: even indices,
                                // odd indices, then all indices in order. For indices 0 to 4 these
                                // are 0-2-4, 1-3 and 0-1-2-3-4, which together give every edge of
                                // triangles 012, 123 and 234.
                                for (int i = 0; i < nIndices; i += 2) {
                                    Point3D pnt = tris.GetVertex( strip[i] ) + _LargeOffset;
                                    OpenGL.gl.Vertex3d( pnt.X, pnt.Y, pnt.Z );
                                }
                                OpenGL.gl.End();
                                OpenGL.gl.Begin( OpenGL.gl.GL_LINE_STRIP );
                                OpenGL.gl.Color3fv( appColor );
                                for (int i = 1; i < nIndices; i += 2) {
                                    Point3D pnt = tris.GetVertex( strip[i] ) + _LargeOffset;
                                    OpenGL.gl.Vertex3d( pnt.X, pnt.Y, pnt.Z );
                                }
                                OpenGL.gl.End();
                                OpenGL.gl.Begin( OpenGL.gl.GL_LINE_STRIP );
                                OpenGL.gl.Color3fv( appColor );
                                for (int i = 0; i < nIndices; ++i) {
                                    Point3D pnt = tris.GetVertex( strip[i] ) + _LargeOffset;
                                    OpenGL.gl.Vertex3d( pnt.X, pnt.Y, pnt.Z );
                                }
                                OpenGL.gl.End();
                            }
                        }
                    }
                    // Loose triangles are drawn after the strips. Solid ones share a single
                    // GL_TRIANGLES batch, while wireframe ones get one closed loop per triangle.
                    if (tris.Faces.Count > 0)
                        if (!wireFrame) {
                            OpenGL.gl.Begin( OpenGL.gl.GL_TRIANGLES );
                            foreach (CwTriFace face in tris.Faces) {
                                for (int i = 0; i < 3; ++i) {
                                    int vert = face.Vertex( i );
                                    Point3D pnt = tris.GetVertex( vert ) + _LargeOffset;
                                    if (hasColor) {
                                        Geometry.RGBA color = tris.GetColor( vert );
                                        OpenGL.gl.Color3ub( color.r, color.g, color.b );
                                    }
                                    if (hasNormal) {
                                        Vector3DFloat normal = tris.GetNormal( vert );
                                        OpenGL.gl.Normal3f( normal.X, normal.Y, normal.Z );
                                    }
                                    OpenGL.gl.Vertex3d( pnt.X, pnt.Y, pnt.Z );
                                }
                            }
                            OpenGL.gl.End();
                        } else {
                            foreach (CwTriFace face in tris.Faces) {
                                OpenGL.gl.Begin( OpenGL.gl.GL_LINE_LOOP );
                                OpenGL.gl.Color3fv( appColor );
                                for (int i = 0; i < 3; ++i) {
                                    Point3D pnt = tris.GetVertex( face.Vertex( i ) ) + _LargeOffset;
                                    OpenGL.gl.Vertex3d( pnt.X, pnt.Y, pnt.Z );
                                }
                                OpenGL.gl.End();
                            }
                        }
                    if (!wireFrame) {
                        OpenGL.gl.Disable( OpenGL.gl.GL_LIGHTING );
                    }
                }
                // A tessellation can match both checks, in which case its triangle and line parts
                // are both drawn.
                if (tesselation is ICwLineTesselation) {
                    ICwLineTesselation lines = tesselation as ICwLineTesselation;
                    foreach (CwLineStrip strip in lines.LineStrips) {
                        // A strip of n line segments has n + 1 vertices.
                        int nIndices = strip.LineCount + 1;
                        OpenGL.gl.Begin( OpenGL.gl.GL_LINE_STRIP );
                        OpenGL.gl.Color3fv( appColor );
                        for (int i = 0; i < nIndices; ++i) {
                            Point3D pnt = lines.GetVertex( strip[i] ) + _LargeOffset;
                            OpenGL.gl.Vertex3d( pnt.X, pnt.Y, pnt.Z );
                        }
                        OpenGL.gl.End();
                    }
                    if (lines.LineSegments.Count > 0) {
                        OpenGL.gl.Begin( OpenGL.gl.GL_LINES );
                        OpenGL.gl.Color3fv( appColor );
                        foreach (CwLineSegment seg in lines.LineSegments) {
                            for (int i = 0; i < 2; ++i) {
                                Point3D pnt = lines.GetVertex( seg.Vertex( i ) ) + _LargeOffset;
                                OpenGL.gl.Vertex3d( pnt.X, pnt.Y, pnt.Z );
                            }
                        }
                        OpenGL.gl.End();
                    }
                    if (lines.PointCount > 0) {
                        // Loose points are drawn at size 2, then the size goes back to the
                        // viewport setting.
                        OpenGL.gl.PointSize( 2.0f );
                        OpenGL.gl.Begin( OpenGL.gl.GL_POINTS );
                        OpenGL.gl.Color3fv( appColor );
                        foreach (int index in lines.Points) {
                            Point3D pnt = lines.GetVertex( index ) + _LargeOffset;
                            OpenGL.gl.Vertex3d( pnt.X, pnt.Y, pnt.Z );
                        }
                        OpenGL.gl.End();
                        OpenGL.gl.PointSize( _Viewport.Settings.PointSize );
                    }
                }
            }
            finally {
                // Restores the enable and lighting state pushed at the start, including
                // GL_LIGHTING, the material and the two-sided light model.
                OpenGL.gl.PopAttrib();
            }
        }
        /// <summary>
        /// Writes a depth image and then a colour image of the same size, both at OpenGL's current
        /// raster position. Any format other than RGBA or RGB draws nothing.
        /// </summary>
        public void DrawBitmapWithDepth( int imageWidth, int ImageHeight, byte[] bitmapData, float[] depthData, BitmapFormat bitmapFormat ) { //-----------------------------------------------
            OpenGL.gl.PushAttrib( OpenGL.gl.GL_ENABLE_BIT );
            if (bitmapFormat == BitmapFormat.RGBA) {
                // Depth is written first, while depth testing is still in its current state. Depth
                // testing is then turned off so the colour pixels land even where they do not pass
                // the test.
                OpenGL.gl.DrawPixels( imageWidth, ImageHeight, OpenGL.gl.GL_DEPTH_COMPONENT, OpenGL.gl.GL_FLOAT, depthData );
                OpenGL.gl.Disable( OpenGL.gl.GL_DEPTH_TEST );
                OpenGL.gl.DrawPixels( imageWidth, ImageHeight, OpenGL.gl.GL_RGBA, OpenGL.gl.GL_UNSIGNED_BYTE, bitmapData );
            } else if (bitmapFormat == BitmapFormat.RGB) {
                OpenGL.gl.DrawPixels( imageWidth, ImageHeight, OpenGL.gl.GL_DEPTH_COMPONENT, OpenGL.gl.GL_FLOAT, depthData );
                OpenGL.gl.Disable( OpenGL.gl.GL_DEPTH_TEST );
                OpenGL.gl.DrawPixels( imageWidth, ImageHeight, OpenGL.gl.GL_RGB, OpenGL.gl.GL_UNSIGNED_BYTE, bitmapData );
            }
            // Restores the depth-test enable to its state before the call.
            OpenGL.gl.PopAttrib();
        }

        public void DrawPolyline( Point3D[] boundingPoints, Color color, bool closed, int stride ) { //--------------------
            // A null array or fewer than two points draws nothing, since one point cannot form a
            // line.
            if (boundingPoints == null) return;
            int nPoints = boundingPoints.Length;
            if (nPoints < 2) return;

            if (closed) {
                OpenGL.gl.Begin( OpenGL.gl.GL_LINE_LOOP );
            } else {
                OpenGL.gl.Begin( OpenGL.gl.GL_LINE_STRIP );
            }
            OpenGL.gl.Color3ub( color.R, color.G, color.B );
            // Stride picks every n-th point; for example, five points with stride 2 send indices
            // 0, 2 and 4.
            for (int i = 0; i < nPoints; i += stride) {
                Point3D q = boundingPoints[i] + _LargeOffset;
                OpenGL.gl.Vertex3d( q.X, q.Y, q.Z );
            }
            OpenGL.gl.End();
        }

        /// <summary>
        /// A single segment, with the large offset applied to both ends.
        /// </summary>
        public void DrawLine( Point3D start, Point3D end, Color color ) { //----------------------------------------------
            OpenGL.gl.Begin( OpenGL.gl.GL_LINES );
            OpenGL.gl.Color3ub( color.R, color.G, color.B );
            OpenGL.gl.Vertex3d( start.X + _LargeOffset.X, start.Y + _LargeOffset.Y, start.Z + _LargeOffset.Z );
            OpenGL.gl.Vertex3d( end.X + _LargeOffset.X, end.Y + _LargeOffset.Y, end.Z + _LargeOffset.Z );
            OpenGL.gl.End();
        }

        public void DrawLineEx( Point3D start, Point3D end, Color color, bool dashed ) { //--------------------------
            // use line stipple to make a dashed line when specified
            if (dashed) {
                OpenGL.gl.Enable( OpenGL.gl.GL_LINE_STIPPLE );
                // The stipple is switched off again after drawing without restoring its earlier
                // state, so a stipple enabled by the caller is also turned off.
                OpenGL.gl.LineStipple( 1, (short)0x0101 );
            }

            OpenGL.gl.Begin( OpenGL.gl.GL_LINES );
            OpenGL.gl.Color3ub( color.R, color.G, color.B );
            OpenGL.gl.Vertex3d( start.X + _LargeOffset.X, start.Y + _LargeOffset.Y, start.Z + _LargeOffset.Z );
            OpenGL.gl.Vertex3d( end.X + _LargeOffset.X, end.Y + _LargeOffset.Y, end.Z + _LargeOffset.Z );
            OpenGL.gl.End();

            // disable stipple if needed.
            if (dashed) {
                OpenGL.gl.Disable( OpenGL.gl.GL_LINE_STIPPLE );
            }
        }

        /// <summary>
        /// Consecutive points pair up into separate segments under GL_LINES, so points 0-1, 2-3 and
        /// so on; with an odd count, OpenGL drops the last point.
        /// </summary>
        public void DrawLines( Point3D[] points, Color color, bool dashed ) { //-------------------------------------------
            // use line stipple to make a dashed line when specified
            if (dashed) {
                OpenGL.gl.Enable( OpenGL.gl.GL_LINE_STIPPLE );
                OpenGL.gl.LineStipple( 1, (short)0x0101 );
            }

            OpenGL.gl.Begin( OpenGL.gl.GL_LINES );
            OpenGL.gl.Color3ub( color.R, color.G, color.B );
            foreach (Point3D point in points) {
                OpenGL.gl.Vertex3d( point.X + _LargeOffset.X, point.Y + _LargeOffset.Y, point.Z + _LargeOffset.Z );
            }
            OpenGL.gl.End();

            // disable stipple if needed.
            if (dashed) {
                OpenGL.gl.Disable( OpenGL.gl.GL_LINE_STIPPLE );
            }
        }

        #endregion
        #region render entity member

        /// <summary>
        /// Allocates the point and colour caches on first use, both ChunkSize long, and keeps them
        /// for the life of the control.
        /// </summary>
        private void GuaranteeCachePoints() {
            if (this._CachePoints == null) {
                this._CachePoints = new Point3D[ChunkSize];
                this._CacheColors = new CwRGBA[ChunkSize];
                this._CacheLenFilled = 0;
            }
        }
        public void EnableDepthTest( bool bTest ) {
            if (bTest) {
                OpenGL.gl.Enable( OpenGL.gl.GL_DEPTH_TEST );
            } else {
                OpenGL.gl.Disable( OpenGL.gl.GL_DEPTH_TEST );
            }
        }

        #endregion
        #region Draw Helpers
        /// <summary>
        /// The three steps must run in this order: context current and camera set, then entities,
        /// then flush and swap.
        /// </summary>
        public void DrawScene() { //-----------------------------------------------------------------------------------
            BeginDrawScene();
            DrawEntities();
            EndDrawScene();
        }
        protected void DrawEntities() { //-----------------------------------------------------------------------------
            // The viewport draws first. The target cross and origin axes are then drawn over it
            // unless the settings ask for points only.
            _Viewport.DrawEntities();
            if (!_Viewport.Settings.PointsOnly) {
                DrawTarget( 0.01 );
                DrawOrigin( 1.0 );
            }
        }
        protected void BeginDrawScene() { //---------------------------------------------------------------------------
            // Made current before any GL call, because all later calls in the frame go to
            // whichever context is current.
            _RenderingContext.MakeCurrent();
            OpenGL.gl.Enable( OpenGL.gl.GL_DEPTH_TEST );
            OpenGL.gl.ClearDepth( 1.0 );
            OpenGL.gl.Clear( OpenGL.gl.GL_COLOR_BUFFER_BIT | OpenGL.gl.GL_DEPTH_BUFFER_BIT );
            // The GL viewport follows the control's current pixel size on every frame, so a resize
            // needs no separate GL call.
            OpenGL.gl.Viewport( 0, 0, Width, Height );
            // The camera must be applied before the head light, because a light position is
            // transformed by the model-view matrix current when it is set.
            ApplyCamera();
            CreateHeadLight();
        }
        protected void EndDrawScene() { //-----------------------------------------------------------------------------
            // Flush sends the queued commands before SwapBuffers presents the back buffer.
            OpenGL.gl.Flush();
            _RenderingContext.SwapBuffers();
        }
        protected void CreateHeadLight() { //-------------------------------------------------------------------------
            // Light 0 gets 0.2 grey ambient, white diffuse and specular, and no attenuation.
            // GL_LIGHTING itself is switched on only by DrawTessellation.
            OpenGL.gl.Enable( OpenGL.gl.GL_LIGHT0 );
            OpenGL.gl.Lightf( OpenGL.gl.GL_LIGHT0, OpenGL.gl.GL_CONSTANT_ATTENUATION, 1.0f );
            OpenGL.gl.Lightf( OpenGL.gl.GL_LIGHT0, OpenGL.gl.GL_LINEAR_ATTENUATION, 0.0f );
            OpenGL.gl.Lightf( OpenGL.gl.GL_LIGHT0, OpenGL.gl.GL_QUADRATIC_ATTENUATION, 0.0f );
            float[] lightColor = new float[4];
            lightColor[3] = 1.0f;
            lightColor[0] = 0.2f;
            lightColor[1] = 0.2f;
            lightColor[2] = 0.2f;
            OpenGL.gl.Lightfv( OpenGL.gl.GL_LIGHT0, OpenGL.gl.GL_AMBIENT, lightColor );
            lightColor[0] = 1.0f;
            lightColor[1] = 1.0f;
            lightColor[2] = 1.0f;
            OpenGL.gl.Lightfv( OpenGL.gl.GL_LIGHT0, OpenGL.gl.GL_DIFFUSE, lightColor );
            OpenGL.gl.Lightfv( OpenGL.gl.GL_LIGHT0, OpenGL.gl.GL_SPECULAR, lightColor );
            float[] lightPos = new float[4] { 0.0f, 0.0f, 0.0f, 1.0f };
            // An orthographic camera puts the light 1e10 units back along the view direction from
            // the camera origin, so its rays are nearly parallel. A perspective camera puts it at
            // the camera origin. Both include the large offset, matching the vertices.
            if (ViewCamera.IsOrtho) {
                Point3D pos = ViewCamera.Origin;
                Vector3D dir = ViewCamera.ViewDir;
                pos = pos - 1.0E+10 * dir;
                lightPos[0] = (float)( pos.X + _LargeOffset.X );
                lightPos[1] = (float)( pos.Y + _LargeOffset.Y );
                lightPos[2] = (float)( pos.Z + _LargeOffset.Z );
                lightPos[3] = 1.0f;
            } else {
                Point3D pos = ViewCamera.Origin;
                lightPos[0] = (float)( pos.X + _LargeOffset.X );
                lightPos[1] = (float)( pos.Y + _LargeOffset.Y );
                lightPos[2] = (float)( pos.Z + _LargeOffset.Z );
                lightPos[3] = 1.0f;
            }
            OpenGL.gl.Lightfv( OpenGL.gl.GL_LIGHT0, OpenGL.gl.GL_POSITION, lightPos );
        }

        protected void ApplyCamera() { //-------------------------------------------------------------------------------
            // The object range is passed in before NearClip and FarClip are read below.
            ViewCamera.SetObjectRange( ViewModel.PointRange );
            //
            // Set up the projection
            //
            OpenGL.gl.MatrixMode( OpenGL.gl.GL_PROJECTION );
            OpenGL.gl.LoadIdentity();
            // The orthographic volume is centred on the view axis; for example, an ImageSize of 20
            // x 10 gives left -10, right 10, lower -5 and upper 5.
            if (ViewCamera.IsOrtho) {
                Vector2D imageSize = ViewCamera.ImageSize;
                double left = -imageSize.X / 2.0;
                double right = imageSize.X / 2.0;
                double lower = -imageSize.Y / 2.0;
                double upper = imageSize.Y / 2.0;
                double near = ViewCamera.NearClip;
                double far = ViewCamera.FarClip;
                OpenGL.gl.Ortho( left, right, lower, upper, near, far );
            } else {
                double fieldOfView = ViewCamera.FieldOfView;
                double aspectRatio = ViewCamera.AspectRatio;
                double clipNear = ViewCamera.NearClip;
                double clipFar = ViewCamera.FarClip;
                OpenGL.glu.Perspective( fieldOfView, aspectRatio, clipNear, clipFar );
            }
            _ProjectionMatrix = OpenGL.gl.GetDoublev( OpenGL.gl.GL_PROJECTION_MATRIX, 16 );
            //
            // Set up the Model-View transform
            //
            OpenGL.gl.MatrixMode( OpenGL.gl.GL_MODELVIEW );
            OpenGL.gl.LoadIdentity();

            // The rotation is the inverse of the camera rotation, converted from radians to
            // degrees; an angle of pi/2 becomes -90 degrees.
            Point3D target = ViewCamera.Origin;
            Vector3D axis = ViewCamera.CameraRotation.Axis;
            OpenGL.gl.Rotated(
                -ViewCamera.CameraRotation.Angle * ( 180.0 / Math.PI ),
                axis.X, axis.Y, axis.Z );
            // Read back while only the rotation is applied; the translation is then appended to
            // this copy on the CPU to match the GL stack.
            _ModelViewMatrix = OpenGL.gl.GetDoublev( OpenGL.gl.GL_MODELVIEW_MATRIX, 16 );

            OpenGL.gl.Translated( -target.X, -target.Y, -target.Z );
            // A column-major translation by minus the camera origin, with the translation in
            // elements 12 to 14, matching OpenGL's storage order.
            double[] offSetMat = new double[16] { 
                1.0, 0.0, 0.0, 0.0, 
                0.0, 1.0, 0.0, 0.0, 
                0.0, 0.0, 1.0, 0.0, 
                -target.X, -target.Y, -target.Z, 1.0 
            };
            _ModelViewMatrix = GLMatrixMultiply( _ModelViewMatrix, offSetMat );

            double maxOffset = ( (Vector3D)target ).LargestAbsoluteComponent;
            // When the camera origin lies more than LARGE_OFFSET from the world origin on any
            // axis, the GL translation is undone and each vertex is shifted on the CPU instead.
            // For example, an origin of (25000, 300, 0) gives an offset of (-25000, -300, 0), so
            // values passed to OpenGL stay near zero.
            if (maxOffset > LARGE_OFFSET) {
                _HasLargeOffset = true;
                _LargeOffset = new Vector3D( -target.X, -target.Y, -target.Z );
                // Translate the camera back to its real position.
                OpenGL.gl.Translated( target.X, target.Y, target.Z );
            } else {
                _HasLargeOffset = false;
                _LargeOffset = Vector3D.ZeroVector;
            }
            // Built from the world-space model-view matrix, so it maps real coordinates even when
            // the large-offset path is active.
            _World2NdcTransform = GLMatrixMultiply( _ProjectionMatrix, _ModelViewMatrix );
        }
        /// <summary>
        /// The CPU copies of the matrices are filled in by ApplyCamera and read through the public
        /// transform properties.
        /// </summary>
        private double[] _ModelViewMatrix;
        private double[] _ProjectionMatrix;
        private double[] _World2NdcTransform;
        /// <summary>
        /// Recomputed in every ApplyCamera; _LargeOffset is added to every vertex, light position
        /// and overlay point sent to OpenGL.
        /// </summary>
        private bool _HasLargeOffset;
        private Vector3D _LargeOffset;
        /// <summary>
        /// The threshold, in world units, on the largest absolute component of the camera origin.
        /// </summary>
        private const double LARGE_OFFSET = 10000.0;
        /// <summary>
        /// Multiplies two column-major 4x4 matrices into a new array, m1 times m2. Element
        /// m[col*4+row] is the sum over k of m1[k*4+row] * m2[col*4+k]; for example, m[4] is row 0
        /// of m1 dotted with column 1 of m2.
        /// </summary>
        private static double[] GLMatrixMultiply( double[] m1, double[] m2 ) { //----------------------------------------------
            double[] m = new double[16] {
				m1[0]*m2[0] + m1[4]*m2[1] + m1[8]*m2[2] + m1[12]*m2[3], 0.0, 0.0, 0.0,
				m1[0]*m2[4] + m1[4]*m2[5] + m1[8]*m2[6] + m1[12]*m2[7], 0.0, 0.0, 0.0,
				m1[0]*m2[8] + m1[4]*m2[9] + m1[8]*m2[10] + m1[12]*m2[11], 0.0, 0.0, 0.0, 
				m1[0]*m2[12]+ m1[4]*m2[13]+ m1[8]*m2[14]+ m1[12]*m2[15],0.0, 0.0, 0.0 };
            m[1] = m1[1] * m2[0] + m1[5] * m2[1] + m1[9] * m2[2] + m1[13] * m2[3];
            m[5] = m1[1] * m2[4] + m1[5] * m2[5] + m1[9] * m2[6] + m1[13] * m2[7];
            m[9] = m1[1] * m2[8] + m1[5] * m2[9] + m1[9] * m2[10] + m1[13] * m2[11];
            m[13] = m1[1] * m2[12] + m1[5] * m2[13] + m1[9] * m2[14] + m1[13] * m2[15];

            m[2] = m1[2] * m2[0] + m1[6] * m2[1] + m1[10] * m2[2] + m1[14] * m2[3];
            m[6] = m1[2] * m2[4] + m1[6] * m2[5] + m1[10] * m2[6] + m1[14] * m2[7];
            m[10] = m1[2] * m2[8] + m1[6] * m2[9] + m1[10] * m2[10] + m1[14] * m2[11];
            m[14] = m1[2] * m2[12] + m1[6] * m2[13] + m1[10] * m2[14] + m1[14] * m2[15];

            m[3] = m1[3] * m2[0] + m1[7] * m2[1] + m1[11] * m2[2] + m1[15] * m2[3];
            m[7] = m1[3] * m2[4] + m1[7] * m2[5] + m1[11] * m2[6] + m1[15] * m2[7];
            m[11] = m1[3] * m2[8] + m1[7] * m2[9] + m1[11] * m2[10] + m1[15] * m2[11];
            m[15] = m1[3] * m2[12] + m1[7] * m2[13] + m1[11] * m2[14] + m1[15] * m2[15];

            return m;
        }
        /// <summary>
        /// Draws red, green and blue axes from the offset world origin along X, Y and Z.
        /// </summary>
        protected void DrawOrigin( double radius ) { //------------------------------------------------------------------
            CwViewportCamera camera = ViewCamera as CwViewportCamera;
            Point3D org = Point3D.Origin + _LargeOffset;
            // For a CwViewportCamera the passed radius is replaced by 100 times the camera's
            // error-to-pixel value at the origin's distance. Otherwise it is scaled by 0.1 of the
            // larger image side times the focal ratio; for an orthographic image of 40 x 30 and
            // radius 1, the result is 4.
            if (camera != null) {
                Vector3D camPos = camera.Origin - org;
                double camPosLength = camPos.Length;
                radius = camera.GetErrorToPixel( camPosLength ) * 100.0;
            } else {
                Vector2D size = ViewCamera.ImageSize;
                double focalRatio;
                if (ViewCamera.IsOrtho) {
                    focalRatio = 1.0;
                } else {
                    Vector3D camPos = ViewCamera.Origin - org;
                    focalRatio = camPos.Length / ViewCamera.FocalLength;
                }
                radius = Math.Max( size.X, size.Y ) * 0.1 * focalRatio * radius;
            }
            Point3D[] points = new Point3D[4] {
				org,
				org + new Vector3D( radius, 0.0, 0.0 ),
				org + new Vector3D( 0.0, radius, 0.0 ),
				org + new Vector3D( 0.0, 0.0, radius ) };
            // The line width set here is not restored, so later lines keep the point-size width.
            OpenGL.gl.LineWidth( _Viewport.Settings.PointSize );
            OpenGL.gl.Begin( OpenGL.gl.GL_LINES );
            OpenGL.gl.Color3ub( 255, 0, 0 );
            OpenGL.gl.Vertex3d( points[0].X, points[0].Y, points[0].Z );
            OpenGL.gl.Color3ub( 255, 0, 0 );
            OpenGL.gl.Vertex3d( points[1].X, points[1].Y, points[1].Z );
            OpenGL.gl.Color3ub( 0, 255, 0 );
            OpenGL.gl.Vertex3d( points[0].X, points[0].Y, points[0].Z );
            OpenGL.gl.Color3ub( 0, 255, 0 );
            OpenGL.gl.Vertex3d( points[2].X, points[2].Y, points[2].Z );
            OpenGL.gl.Color3ub( 0, 0, 255 );
            OpenGL.gl.Vertex3d( points[0].X, points[0].Y, points[0].Z );
            OpenGL.gl.Color3ub( 0, 0, 255 );
            OpenGL.gl.Vertex3d( points[3].X, points[3].Y, points[3].Z );
            OpenGL.gl.End();
        }
        /// <summary>
        /// Draws a grey cross at the camera target, lying in the camera's image plane because its
        /// arms follow the rotated X and Y axes.
        /// </summary>
        protected void DrawTarget( double ratio ) { //-----------------------------------------------------------------
            // Create the points by doing like this setting up the 3D cursor and move it accordingly.
            Point3D target = ViewCamera.Target + _LargeOffset;
            Quaternion camRotation = ViewCamera.CameraRotation;

            Vector3D xDir = camRotation * new Vector3D( 1.0, 0.0, 0.0 );
            Vector3D yDir = camRotation * new Vector3D( 0.0, 1.0, 0.0 );

            Vector2D imageSize2d = ViewCamera.ImageSize;
            // Each arm reaches ratio times the larger image side from the target; with ratio 0.01
            // and a 40 x 30 image, that is 0.4 each way.
            double dist = Math.Max( imageSize2d.X, imageSize2d.Y ) * ratio;
            Point3D p0 = target - dist * xDir;
            Point3D p1 = target + dist * xDir;
            Point3D p2 = target - dist * yDir;
            Point3D p3 = target + dist * yDir;
            OpenGL.gl.LineWidth( _Viewport.Settings.PointSize * 2.0f );
            OpenGL.gl.Begin( OpenGL.gl.GL_LINES );
            OpenGL.gl.Color3ub( 128, 128, 128 );
            OpenGL.gl.Vertex3d( p0.X, p0.Y, p0.Z );
            OpenGL.gl.Vertex3d( p1.X, p1.Y, p1.Z );
            OpenGL.gl.Vertex3d( p2.X, p2.Y, p2.Z );
            OpenGL.gl.Vertex3d( p3.X, p3.Y, p3.Z );
            OpenGL.gl.End();
        }

        protected override CreateParams CreateParams {
            // The link demand requires immediate callers to hold unmanaged-code permission to read
            // these window creation parameters.
            [SecurityPermission( SecurityAction.LinkDemand,
                Flags = SecurityPermissionFlag.UnmanagedCode )]
            get {
                // CS_HREDRAW and CS_VREDRAW redraw the whole window on horizontal or vertical
                // resize. CS_OWNDC gives the window a private device context that persists across
                // paints, which the context built on Handle uses.
                CreateParams cp = base.CreateParams;
                cp.ClassStyle = cp.ClassStyle |
                    (int)SelviZa.Intrepid.WinApi.ConstantDefinitions.CS_HREDRAW |
                    (int)SelviZa.Intrepid.WinApi.ConstantDefinitions.CS_VREDRAW |
                    (int)SelviZa.Intrepid.WinApi.ConstantDefinitions.CS_OWNDC;
                return cp;
            }
        }
        protected override void OnPaint( PaintEventArgs e ) {
            // In design mode (in VS Studio explorer) the rendering crashes
            // so just clear the framebuffer.
            if (DesignMode) {
                // In design mode the control is cleared with GDI, and the base painting is
                // skipped.
                e.Graphics.Clear( BackColor );
                e.Graphics.Flush();
            } else base.OnPaint( e );
        }
        /// <summary>
        /// Left empty so that no background erase happens between OpenGL frames; the clear in
        /// BeginDrawScene covers the whole area.
        /// </summary>
        protected override void OnPaintBackground( PaintEventArgs pevent ) {
        }

        protected override void OnResize( EventArgs e ) {
            // In design mode (in VS Studio explorer) the rendering crashes
            // so the camera is left untouched.
            if (DesignMode) {
                base.OnResize( e );
                return;
            }
            // The camera takes the client size before base.OnResize raises Resize, so handlers and
            // the next frame see the new size.
            ViewCamera.Width = this.ClientRectangle.Width;
            ViewCamera.Height = this.ClientRectangle.Height;
            base.OnResize( e );
        }

        protected override void OnMouseWheel( MouseEventArgs e ) {
            _Viewport.OnMouseEvent( ViewTool.MouseAction.Wheel, e );
            base.OnMouseWheel( e );
        }

        protected override void OnMouseDown( MouseEventArgs e ) {
            // The clicked viewport is made the model's active one before the press is forwarded,
            // so the tool handling the press sees it as active.
            _Viewport.ViewModel.ActiveViewport = Viewport;
            _Viewport.OnMouseEvent( ViewTool.MouseAction.Down, e );

            base.OnMouseDown( e );
        }

        protected override void OnMouseMove( MouseEventArgs e ) {
            _Viewport.OnMouseEvent( ViewTool.MouseAction.Move, e );

            base.OnMouseMove( e );
        }

        protected override void OnMouseUp( MouseEventArgs e ) {
            _Viewport.OnMouseEvent( ViewTool.MouseAction.Up, e );

            base.OnMouseUp( e );
        }

        protected override void Dispose( bool disposing ) {
            if (disposing && ( components != null ))
                components.Dispose();

            // The rendering context is released only on an explicit dispose, not from the
            // finalizer path.
            if (disposing && ( _RenderingContext != null ))
                _RenderingContext.Dispose();
            base.Dispose( disposing );
        }
        private void InitializeComponent() {
            this.SuspendLayout();
            // 
            // OpenGLControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "OpenGLControl";
            this.Size = new System.Drawing.Size( 800, 600 );
            this.ResumeLayout( false );

        }
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The number of points the cache holds before DrawPoint flushes it with EndFrame.
        /// </summary>
        const int ChunkSize = 100000;
        private Point3D[] _CachePoints;
        private CwRGBA[] _CacheColors;
        /// <summary>
        /// The number of valid entries in the two cache arrays; EndFrame resets it to zero.
        /// </summary>
        private int _CacheLenFilled;
        #endregion
        private int fontBase = -1;
    }
}
