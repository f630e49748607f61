using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;

using SelviZa.LinearAlgebra;

namespace SelviZa.CycloneModel.Core
{
    /// <summary>
    /// <c>CmCamera</c> presents a camera placement. Objects in world space
    /// can be transformed into camera space. The camera does not support any
    /// depth-of-field effects.<br/>
    /// The camera is viewing into the negative z-direction of camera space.<br/>
    /// The camera could be created directly with the public constructor or by using the
    /// constructor of <c>CmView</c> class. The second way is prefered if the camera must
    /// be connected to a view, for illustration, the camera corresponds to
    /// the client rectangle of a window.
    /// </summary>
    public partial class CmCamera
    {
#region Constructors 

        /// <summary>
        /// Default constructor of <c>CmCamera</c> sets following default parameters:
        /// <ul>
        ///   <li>window - 200 * 200,</li>
        ///   <li>viewing frustum - position of viewer (1,1,1), viewing position (0,0,0), viewing is directed into the 
        ///       negative z-direction, up direction (0,0,1), </li>
        ///   <li>projection type – perspective.</li>
        /// </ul>
        /// </summary>
        public CmCamera()
        {
            _IsActive = false;
            _IsOrtho = false;
            _IsPlot = false;
            _FocalAngle = 1.0f;
            _FrontClipState = false;
            _BackClipState = false;
            _Window.left = _Window.top = 0;
            _Window.right = _Window.bottom = 200;
            // Starts dirty, so the first transform getter builds all matrices.
            _IsDirty = true;

            _Position = new Point3D(1.0f, 1.0f, 1.0f);
            _Target = new Point3D(0.0f, 0.0f, 0.0f);
            _UpDir = new Vector3D(0.0f, 0.0f, 1.0f);
            _NearCP = 0.0f;
            _FarCP = 0.0f;
            _NearCPAssigned = _FarCPAssigned = false;
            _LL = new Point2D(-1.0f, -1.0f);
            _UR = new Point2D(1.0f, 1.0f);
            _ScalePolicy = SCALE_MAX;
        }

        /// <summary>
        /// Copy constructor recreates the camera from <c>other</c>.
        /// </summary>
        /// <param name="other"></param>
        public CmCamera(CmCamera other)
        {
            _IsActive = other._IsActive;
            _IsOrtho = other._IsOrtho;
            _IsPlot = other._IsPlot;
            _FocalAngle = other._FocalAngle;
            _FrontClipState = other._FrontClipState;
            _BackClipState = other._BackClipState;
            _Window = other._Window;
            _Position = other._Position;
            _Target = other._Target;
            _UpDir = other._UpDir;
            _NearCP = other._NearCP;
            _FarCP = other._FarCP;
            _NearCPAssigned = other._NearCPAssigned;
            _FarCPAssigned = other._FarCPAssigned;
            _LL = other._LL;
            _UR = other._UR;
            _ScalePolicy = other._ScalePolicy;
            // The cached transforms are not copied, so the copy must rebuild them on first use.
            _IsDirty = true;
        }
#endregion

#region Public Properties

        /// <summary>
        /// Specifies if the camera is active.
        /// </summary>
        public bool IsOpen
        {
            get { return _IsActive; }
            set { _IsActive = value; }
        }

        /// <summary>
        /// Location of the camera, where the viewer is standing.
        /// </summary>
        public Point3D Position
        {
            get { return _Position; }
        }

        /// <summary>
        /// Target of the camera, where the viewer is looking at.
        /// </summary>
        public Point3D Target
        {
            get { return _Target; }
        }

        /// <summary>
        /// Up direction from the camera.
        /// </summary>
        public Vector3D Up
        {
            get { return _UpDir; }
        }

        /// <summary>
        /// Direction from the camera's position to the camera's traget.
        /// </summary>
        public Vector3D ViewDir
        {
            // Computed directly from position and target, without the cached transforms.
            get { return (_Target - _Position).UnitVector(); }
        }

        /// <summary>
        /// Focal angle which specifies the zoom factor of the camera.
        /// Coverage angle of the camera in the up direction. The angle
        /// is between the lines on the left and right sides of the viewport.
        /// This value is only important for the perspective projection
        /// and the respective zoom factor.
        /// </summary>
        public double FocalAngle
        {
            get { return _FocalAngle; }
            set { _FocalAngle = value; _IsDirty = true; }
        }

        /// <summary>
        /// Width of the client rectangle of the view belonging to the camera.
        /// </summary>
        public double ScreenWidth
        {
            get { return _Window.right - _Window.left; }
        }

        /// <summary>
        /// Height of the client rectangle of the view belonging to the camera.
        /// </summary>
        public double ScreenHeight
        {
            get { return _Window.bottom - _Window.top; }
        }

        /// <summary>
        /// Flag which specifies if the front clipping plane is set.
        /// </summary>
        public bool FrontClipState
        {
            get { return _FrontClipState; }
        }

        /// <summary>
        /// Flag which specifies if the back clipping plane is set.
        /// </summary>
        public bool BackClipState
        {
            get { return _BackClipState; }
        }

        /// <summary>
        /// Flag which specifies if the camera uses
        /// the projection:
        /// Orthogonal projection (used for plan view and profile views) if parameter is set to true.
        /// Perspective projection if parameter is set to false.
        /// </summary>
        public bool IsOrtho
        {
            get { return _IsOrtho; }
            set { _IsOrtho = value; _IsDirty = true; }
        }

        /// <summary>
        /// Flag which specifies if the camera is used
        /// for plotting.
        /// </summary>
        public bool IsPlot
        {
            get { return _IsPlot; }
            // This does not mark the camera dirty, because plot mode takes no part in the
            // transforms.
            set { _IsPlot = value; }
        }

        /// <summary>
        /// Focal length is the distance between the position and target of the camera.
        /// </summary>
        public double FocalLength
        {
            get { return (_Position - _Target).Length; }
        }

        /// <summary>
        /// Size of the image seen by the camera, taken along the axis chosen by <c>ScalePolicy</c>.
        /// </summary>
        public double FocalDiameter
        {
            get
            {
                Vector2D size = ImageSize;
                switch (ScalePolicy)
                {
                    case SCALE_X: return size.X;
                    case SCALE_Y: return size.Y;
                    case SCALE_MIN: return Math.Min(size.X, size.Y);
                    default: break;
                }
                // Used for SCALE_MAX and for any unknown policy value.
                return Math.Max(size.X, size.Y);
            }
        }

        /// <summary>
        /// This parameter specifies how the viewing volume must be
        /// adjusted to the window (client rectangle of the respective view).
        /// </summary>
        public int ScalePolicy
        {
            get { return _ScalePolicy; }
            set { _ScalePolicy = value; _IsDirty = true; }
        }

        /// <summary>
        /// Returns the size of the image that is seen by the camera. It is only of
        /// interest for the ortho projection.
        /// </summary>
        public Vector2D ImageSize
        {
            get { return _UR - _LL; }
        }
#endregion

#region Operators and Public Methods

        /// <summary>
        /// Get the window rectangle.
        /// </summary>
        /// <param name="x0">Left coordinate.</param>
        /// <param name="y0">Top coordinate.</param>
        /// <param name="x1">Right coordinate.</param>
        /// <param name="y1">Bottom coordinate.</param>
        public void GetWindowRect(out int x0, out int y0, out int x1, out int y1)
        {
            x0 = _Window.left;
            y0 = _Window.top;
            x1 = _Window.right;
            y1 = _Window.bottom;
        }

        /// <summary>
        /// Equality of two cameras.
        /// </summary>
        /// <param name="p1">First camera.</param>
        /// <param name="p2">Second camera.</param>
        /// <returns>True if they are equal.</returns>
        public static bool operator ==(CmCamera p1, CmCamera p2)
        {
            if (ReferenceEquals(p1, p2)) return true;
            if (ReferenceEquals(p1, null)) return false;
            if (ReferenceEquals(p2, null)) return false;
            if (p1._Position != p2._Position) return false;
            if (p1._Target != p2._Target) return false;
            if (p1._UpDir != p2._UpDir) return false;
            if (p1._FocalAngle != p2._FocalAngle) return false;
            if (p1._Window.left != p2._Window.left) return false;
            if (p1._Window.top != p2._Window.top) return false;
            if (p1._Window.right != p2._Window.right) return false;
            if (p1._Window.bottom != p2._Window.bottom) return false;
            if (p1._IsOrtho != p2._IsOrtho) return false;
            if (p1._IsPlot != p2._IsPlot) return false;
            if (p1._FrontClipState != p2._FrontClipState) return false;
            if (p1._BackClipState != p2._BackClipState) return false;
            // Clip distances are compared only when their state flag is set. Cameras that differ
            // only in an unused distance compare equal.
            if (p1._FrontClipState && (p1._NearCP != p2._NearCP)) return false;
            if (p1._BackClipState && (p1._FarCP != p2._FarCP)) return false;
            if (p1._LL != p2._LL) return false;
            if (p1._UR != p2._UR) return false;

            return true;
        }

        /// <summary>
        /// Un-equality of two cameras.
        /// </summary>
        /// <param name="p1">First camera.</param>
        /// <param name="p2">Second camera.</param>
        /// <returns>True if they are not equal.</returns>
        public static bool operator !=(CmCamera p1, CmCamera p2)
        {
            return !(p1 == p2);
        }

        /// <summary>
        /// Returns the direction of the camera in world coordinates.
        /// This ray is cast from the camera position into this direction.
        /// </summary>
        /// <returns></returns>
        public Vector3D GetViewingDirection()
        {
            return (GetTransformC_W() * new Vector3D(0, 0, -1)).UnitVector();
        }

        /// <summary>
        /// Sets the clip plane state.
        /// </summary>
        /// <param name="front">Flag which specifies if the front clipping plane is set.</param>
        /// <param name="back">Flag which specifies if the back clipping plane is set.</param>
        public void SetClipPlaneState(bool front, bool back)
        {
            _FrontClipState = front;
            _BackClipState = back;
            _IsDirty = true;
        }

        /// <summary>
        /// Sets the screen parameters.
        /// </summary>
        /// <param name="left">Left coordinate.</param>
        /// <param name="top">Top coordinate.</param>
        /// <param name="right">Right coordinate.</param>
        /// <param name="bottom">Bottom coordinate.</param>
        public void SetScreenParam(double left, double top, double right, double bottom)
        {
            // Casting to int truncates toward zero, so 199.7 becomes 199.
            _Window.left  = (int) left;
            _Window.top = (int) top;
            _Window.right = (int)right;
            _Window.bottom = (int)bottom;
            _IsDirty = true;
        }

        /// <summary>
        /// Sets both clipping distances.
        /// </summary>
        /// <param name="nearCP">Distance for the front clipping plane.</param>
        /// <param name="farCP">Distance for the back clipping plane.</param>
        public void SetClippingDistances(double nearCP, double farCP)
        {
            _NearCP = nearCP;
            _FarCP = farCP;

            // A span under 1e-05, including far below near, clears both flags. GetFrontClip and
            // GetBackClip then use their defaults unless a clip state flag is set. The raw values
            // are stored either way and are returned when a clip state flag is set.
            if (farCP - nearCP < 1e-05)
            {
                _NearCPAssigned = false;
                _FarCPAssigned = false;
            }
            else
            {
                // In perspective, a distance counts only if it is above 1e-05. For example, (0,
                // 50) assigns far only, so the front plane stays at 0.001 * FocalLength. The flags
                // are worked out here with the projection type at this moment, and a later change
                // of IsOrtho does not recompute them.
                if (!_IsOrtho)
                {
                    _NearCPAssigned = (nearCP > 1e-05);
                    _FarCPAssigned = (farCP > 1e-05) && (farCP > nearCP);
                }
                else
                {
                    // In ortho mode, zero and negative distances are valid, because there is no
                    // divide by depth.
                    _NearCPAssigned = true;
                    _FarCPAssigned = true;
                }
            }
            _IsDirty = true;
        }

        /// <summary>
        /// Sets the projection volume when using the orthogonal projection.
        /// </summary>
        /// <param name="ll"></param>
        /// <param name="ur"></param>
        public void SetImageCorners(Point2D ll, Point2D ur)
        {
            _LL = ll;
            _UR = ur;
            _IsDirty = true;
        }

        /// <summary>
        /// Gets the projection volume when using the orthogonal projection.
        /// </summary>
        /// <param name="ll"></param>
        /// <param name="ur"></param>
        /// <returns></returns>
        public bool GetImageCorners(out Point2D ll, out Point2D ur)
        {
            ll = _LL;
            ur = _UR;
            return true;
        }

        /// <summary>
        /// Updates the camera regarding same viewing parameters.
        /// </summary>
        /// <param name="position">New camera position.</param>
        /// <param name="target">New view target of the camera.</param>
        /// <param name="up">New up vector.</param>
        public void SetViewParam(Point3D position, Point3D target, Vector3D up)
        {
            _Position = position;
            _Target = target;
            _UpDir = up;
            _IsDirty = true;
        }

        /// <summary>
        /// Gets the range of z values that are visible on screen.
        /// This is used to compute the depth range of the z buffer.
        /// </summary>
        /// <param name="nearZ">Receives the min z value.</param>
        /// <param name="farZ">Receives the max z value.</param>
        public void GetScreenDepth(out double nearZ, out double farZ)
        {
            CmTransform wToC = GetTransformW_C();
            CmTransform cToS = GetTransformP_S() * GetTransformC_P();
            // The camera looks down negative z, so clip distances become negative z coordinates.
            Point3D back = new Point3D(0, 0, -GetBackClip());
            Point3D front = new Point3D(0, 0, -GetFrontClip());

            back = cToS * back;
            front = cToS * front;

            nearZ = front.Z;
            // In perspective, an unset clip plane gives the full 0..1 depth range instead of the
            // projected default distance. Ortho always uses the projected values.
            if (!_IsOrtho && !_FrontClipState) nearZ = 0.0;

            farZ = back.Z;
            if (!_IsOrtho && !_BackClipState) farZ = 1.0;
        }

        /// <summary>
        /// Get the front clipping plane distance.
        /// If no front clipping distance is set, a large negative value is
        /// returned for the orthographic projection and a small fraction
        /// of the focal length for the perspective projection.
        /// </summary>
        /// <returns></returns>
        public double GetFrontClip()
        {
            if (_FrontClipState || _NearCPAssigned) return _NearCP;
            // The fallbacks scale with the position-target distance. For example, a distance of 10
            // gives a front clip of 0.01 and a back clip of 10000.
            return _IsOrtho ? -1.0e6 : 0.001 * FocalLength;
        }

        /// <summary>
        /// Get the back clipping plane distance.
        /// If no back clipping distance is set, a large positive value is
        /// returned for the orthographic projection and a large multiple
        /// of the focal length for the perspective projection.
        /// </summary>
        /// <returns></returns>
        public double GetBackClip()
        {
            if (_BackClipState || _FarCPAssigned) return _FarCP;
            return _IsOrtho ? 1.0e6 : 1000.0 * FocalLength;
        }

        /// <summary>
        /// Update all parameters of the camera. Called automatically by some functions
        /// like <c>GetTransformToScreen()</c>, thus need not be called by the user explicitly.
        /// </summary>
        public void UpdateTransform()
        {
            // Setters only mark the camera dirty, and the matrices are rebuilt here on next use.
            if (!_IsDirty) return;

            // world to camera
            _WorldToCamera = new CmTransform(_Position, _Target, _UpDir);

            // camera to perspective
            double clipN, clipF, clip1, clip2;
            if (_IsOrtho)
            {
                clipN = GetFrontClip();
                clipF = GetBackClip();
                _CameraToPers = new CmTransform(clipN, clipF);
            }
            else
            {
                clipN = GetFrontClip();
                clipF = GetBackClip();
                double d = Math.Abs(clipN - clipF);
                // Near and far are almost equal, so the depth range would collapse. Both fall back
                // to the widest range.
                if (d < Tolerances.Epsilon)
                {
                    clipN = 0.001;
                    clipF = 1.0e+10;
                }

                // The perspective transform needs a near distance above zero, so anything at or
                // below 0.001, including negative values, is raised to 0.001.
                if (clipN <= 0.001)  // Just to be safe
                {
                    clipN = 0.001;
                }
                // This runs after the near clamp, so far is compared with the clamped near. For
                // example, near -5 and far 0.0005 become 0.001 and 1e10.
                if (clipF <= clipN)
                {
                    clipF = 1.0e+10;
                }
                clip1 = clipN;
                clip2 = clipF;
                _CameraToPers = new CmTransform(_FocalAngle, clip1, clip2);
            }

            // perspective to screen
            Point3D persCtr = _WorldToCamera * _Target;
            // The image corners are placed at the target's camera-space depth, so the image size
            // is measured in the plane of the target.
            Point3D persLL = new Point3D(_LL.X, _LL.Y, persCtr.Z);
            Point3D persUR = new Point3D(_UR.X, _UR.Y, persCtr.Z);
            Point3D persCenter = 0.5 * (persLL + (Vector3D)persUR);

            persLL = _CameraToPers * persLL;
            persUR = _CameraToPers * persUR;
            persCtr = _CameraToPers * persCtr;
            persCenter = _CameraToPers * persCenter;
            // The translation moves the centre of the LL/UR rectangle onto the projected target.
            Vector3D win2cent = persCtr - persCenter;
            Vector2D winSize = new Vector2D(persUR.X - persLL.X, persUR.Y - persLL.Y);
            double xScale = ScreenWidth / winSize.X;
            double yScale = ScreenHeight / winSize.Y;
            // Each case first takes pixels per projected unit (window size over projected image
            // size). It then multiplies by 2/ScreenWidth or 2/ScreenHeight, which gives the factor
            // that maps the image rectangle onto the [-1, 1] range used by the view transform. A
            // zero-size window or image turns these into infinite or NaN values.
            switch (ScalePolicy)
            {
                // The width of the image fits the window exactly. The vertical extent then follows
                // from the window's aspect ratio, so parts of the image may be cut off or extra
                // space shown above and below.
                case SCALE_X:
                    {
                        xScale = yScale = xScale;
                        xScale = xScale * 2 / ScreenWidth;
                        yScale = yScale * 2 / ScreenHeight;
                    }
                    break;
                // The height of the image fits the window exactly. The horizontal extent follows
                // from the window's aspect ratio.
                case SCALE_Y:
                    {
                        yScale = xScale = yScale;
                        xScale = xScale * 2 / ScreenWidth;
                        yScale = yScale * 2 / ScreenHeight;
                    }
                    break;
                case SCALE_MIN:
                    {
                        // Both axes take the smaller pixels-per-unit, so the whole image fits and
                        // a unit spans the same number of pixels on both axes. For example, a
                        // 400x200 window with a 2x2 image gives 200 and 100; danger is 100, so
                        // xScale is 0.5 and yScale is 1.0, and the image covers 200 by 200 pixels.
                        double danger = Math.Min(xScale, yScale);
                        xScale = danger * 2 / ScreenWidth;
                        yScale = danger * 2 / ScreenHeight;
                    }
                    break;
                // Used for SCALE_MAX and for any unknown policy value. Each axis is scaled on its
                // own, so the image rectangle fills the window and is stretched when the two
                // aspect ratios differ. For example, 400x200 with 2x2 gives xScale 1 and yScale 1.
                default:
                    {
                        // SCALE_MAX
                        xScale = xScale * 2 / ScreenWidth;
                        yScale = yScale * 2 / ScreenHeight;
                    }
                    break;
            }

            CmTransform translate = new CmTransform(win2cent);
            CmTransform scale = new CmTransform(new double[3] { xScale, yScale, 1.0 });
            CmTransform view = new CmTransform(_Window.left, _Window.top, _Window.right, _Window.bottom);
            // Transforms apply right to left: translate, then scale, then the window mapping.
            _PersToScreen = view * scale * translate;

            // world to screen
            _WorldToScreen = _PersToScreen * _CameraToPers * _WorldToCamera;

            // camera to world
            _CameraToWorld = _WorldToCamera.Inverse();

            // screen to world
            _ScreenToWorld = _WorldToScreen.Inverse();

            // The inverses are taken from the finished matrices, so they must be computed last.
            // IsOpen is set as a side effect.
            _IsDirty = false;
            _IsActive = true;
        }

        /// <summary>
        /// Get the orthograhpic scaling factor.
        /// </summary>
        public double GetOrthoScale()
        {
            // This is pixels per world unit along x in ortho mode. For example, 800 px over an
            // image 20 wide gives 40. In perspective it is always 1.
            return _IsOrtho ? (ScreenWidth / ImageSize.X) : 1.0;
        }

        /// <summary>
        /// Get the error in camera space.
        /// </summary>
        public double GetErrorToPixel()
        {
            return GetErrorToPixel(1.0);
        }

        /// <summary>
        /// Get the error in camera space.
        /// </summary>
        /// <param name="dist">A distance.</param>
        public double GetErrorToPixel(double dist)
        {
            // In ortho mode this is world units per pixel along x. In perspective it is the width
            // one pixel covers at distance dist, with the focal angle in radians. For example, 1
            // rad, 1000 px and dist 10 give 2 * tan(0.5) / 1000 * 10, which is about 0.0109.
            return _IsOrtho ? (ImageSize.X / ScreenWidth)
                : 2 * Math.Tan(_FocalAngle / 2.0) / ScreenWidth * dist;
        }

        /// <summary>
        /// Screen coordinates to world coordinates.
        /// </summary>
        /// <returns>Transform to world.</returns>
        public CmTransform GetTransformToWorld()
        {
            UpdateTransform();
            return _ScreenToWorld;
        }

        /// <summary>
        /// World coordinates to screen coordinates.
        /// </summary>
        /// <returns>Transform to screen.</returns>
        public CmTransform GetTransformToScreen()
        {
            UpdateTransform();
            return _WorldToScreen;
        }

        /// <summary>
        /// Coordinates conversion from camera space into world space.
        /// </summary>
        /// <returns>Transform to world.</returns>
        public CmTransform GetTransformC_W()
        {
            UpdateTransform();
            return _CameraToWorld;
        }

        /// <summary>
        /// Coordinates conversion from world into camera.
        /// </summary>
        /// <returns>Transform to camera.</returns>
        public CmTransform GetTransformW_C()
        {
            UpdateTransform();
            return _WorldToCamera;
        }

        /// <summary>
        /// Coordinates transform from camera into perspective.
        /// </summary>
        /// <returns>The transform from camera space to perspective.</returns>
        public CmTransform GetTransformC_P()
        {
            UpdateTransform();
            return _CameraToPers;
        }

        /// <summary>
        /// Returns the coordinates transform from perspective to screen.
        /// </summary>
        /// <returns>The transform from perspective space to screen.</returns>
        public CmTransform GetTransformP_S()
        {
            UpdateTransform();
            return _PersToScreen;
        }

        /// <summary>
        /// Screen coordinate to world.
        /// </summary>
        /// <param name="spoint">The screen point.</param>
        /// <returns>The screen coordinates in world coordinate system.</returns>
        public Point3D ScreenToWorld(Point2D spoint)
        {
            CmTransform t = GetTransformToWorld();
            return t * new Point3D(spoint.X, spoint.Y, 0.0);
        }

        /// <summary>
        /// World coordinate to screen.
        /// </summary>
        /// <param name="point">The world point.</param>
        /// <returns>The world coordinate in screen coordinate system.</returns>
        public Point2D WorldToScreen(Point3D point)
        {
            CmTransform t = GetTransformToScreen();
            Point3D p = t * point;
            return new Point2D(p.X, p.Y);
        }

        /// <summary>
        /// Retrieves a pick ray with the origin at the cursor pos, directed into the scene.
        /// For the orthographic projection the ray follows the viewing direction,
        /// otherwise it points away from the camera position.
        /// </summary>
        /// <param name="x">X-coordinate on screen.</param>
        /// <param name="y">Y-coordinate on screen.</param>
        /// <param name="pick_org">Beginning of the ray after conversion.</param>
        /// <param name="pick_dir">Direction of the ray after conversion.</param>
        public void GetPickRay(int x,
            int y,
            out Point3D pick_org,
            out Vector3D pick_dir)
        {
            if (_IsOrtho)
            {
                // Build a pick single direction and one point
                pick_org = GetTransformToWorld() * new Point3D(x, y, 0);
                // All ortho pick rays are parallel to the view direction. This is not rescaled to
                // unit length, unlike the perspective branch.
                pick_dir = GetTransformC_W() * new Vector3D(0, 0, -1);
            }
            else
            {
                // Build a pick ray and two points
                pick_org = GetTransformToWorld() * new Point3D(x, y, 0);
                // The perspective ray runs from the eye through the unprojected cursor point.
                pick_dir = (pick_org - _Position).UnitVector();
            }
        }
#endregion

#region Private members 

        // These are the limits of the client rectangle that are displayed on the screen 
        // when using the respective camera.
        [StructLayout(LayoutKind.Sequential)]
        private struct RECT
        {
            // x coordinate of the upper left corner of the rectangle.
            public int left;

            // y coordinate of the upper left corner of the rectangle.
            public int top;

            // x coordinate of the lower right corner of the rectangle.
            public int right;

            // y coordinate of the lower right corner of the rectangle.
            public int bottom;
        }

        // Flag which is set when camera is performed on screen.
        private bool _IsActive;

        // Coordinates in world space where the viewer is standing.
        private Point3D _Position;

        // Coordinates in world space of the point where the viewer is looking at.
        private Point3D _Target;

        // Up direction.
        private Vector3D _UpDir;

        // Coverage angle of the camera in the up direction. The angle
        // is between the lines on the left and right sides of the viewport.
        // This value is only important for the perspective projection
        // and the respective zoom factor.
        private Double _FocalAngle;

        // Flag which specifies if a clip plane should be used.
        private bool _FrontClipState;

        // Flag which specifies if a clip plane should be used.
        private bool _BackClipState;

        /// <summary>
        /// These are the raw distances from SetClippingDistances. They are used when the matching
        /// state flag or assigned flag is set.
        /// </summary>
        private double _NearCP;
        private double _FarCP;

        /// <summary>
        /// These are true only when the distance passed the checks in SetClippingDistances.
        /// </summary>
        private bool _NearCPAssigned;
        private bool _FarCPAssigned;


        // Lower left corner of the image seen by the camera.
        private Point2D _LL;

        // Upper right corner of the image seen by the camera.
        private Point2D _UR;

        // This parameter specifies how the viewing volume must be
        // adjusted to the window (client rectangle of the respective view).
        private int _ScalePolicy;

        // The window of the respective view.
        // These are the limits of the client rectangle that are displayed on the screen when using this camera.
        private RECT _Window;

        // Flag which specifies if the camera projection type in use is the orthogonal projection.
        // Otherwise, the perspective projection will be used.
        private bool _IsOrtho;

        // Flag which specifies if the camera is used for plotting.
        private bool _IsPlot;

        // Flag which indicates that the parameters of the camera were changed.
        // They must be updated which is only done if the matrices are used.
        private bool _IsDirty;

        // World coordinates transformation into the camera frame.
        private CmTransform _WorldToCamera;

        // Transformation from camera space into space in range [-1.0..1.0]
        // which uses the clipping frustum as defined by the focal angle
        // and the near and far clipping planes.
        private CmTransform _CameraToPers;

        // The transformation from perspective space into screen space.
        private CmTransform _PersToScreen;

        // Transformation which transforms coordinates defined in world space
        // into coordinates which are defined in screen space.
        private CmTransform _WorldToScreen;

        // Transformation which transforms coordinates defined in camera space
        // into coordinates which are defined in world space.
        private CmTransform _CameraToWorld;

        // Transformation which transforms coordinates defined in screen space
        // into coordinates which are defined in world space.
        private CmTransform _ScreenToWorld;

        // scale policies for width-height ratio adjust
        private const int SCALE_X = 0;
        private const int SCALE_Y = 1;
        private const int SCALE_MIN = 2;
        private const int SCALE_MAX = 3;
#endregion
    }

    public class CmClippingPlanes : ICmClipping, ICmClipTool
    {
        public CmClippingPlanes(IEnumerable<CmPlane> planes)
        {
            _Name = "ClippingPlanes";
            _Planes = new List<CmPlane>();
            foreach (CmPlane p in planes)
                _Planes.Add(new CmPlane(p));
            _ClipPlanes = new CmClipPlanes(_Planes);
        }

        public bool IsPlanar { get { return true; } }

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public ICollection<CmPlane> GetPlanes()
        {
            List<CmPlane> planeColl = new List<CmPlane>();

            // Returns a new list each call, so callers cannot change the internal list.
            for (int i = 0; i < _Planes.Count; i++)
                planeColl.Add(new CmPlane(_Planes[i]));

            return planeColl;
        }

        public bool Contains(Point3D point) { return _ClipPlanes.Contains(point); }

        public int Intersects(CmBbox3d box) { return _ClipPlanes.Intersects(box); }

        private string _Name;
        private readonly CmClipPlanes _ClipPlanes;
        private readonly List<CmPlane> _Planes = new List<CmPlane>();
    }

    public class CmClipViewBox : ICmClipTool
    {
        public CmClipViewBox(Point3D center, Vector3D size, Vector3D x, Vector3D y, Vector3D z)
        {
            for (int i = 0; i < 3; i++)
            {
                Vector3D normal = (i == 0) ? x : (i == 1) ? y : z;
                double hi = normal.Dot((Vector3D)center);
                _Normal[i] = normal;
                // Each axis forms a slab of width size[i] centred on the centre's projection onto
                // that axis. For example, centre (5,0,0), x=(1,0,0) and size.X 2 give 4..6. The
                // width is in world units only for unit-length axes.
                _Dmin[i] = hi - size[i]/2;
                _Dmax[i] = hi + size[i]/2;
            }
            _Center = center;
        }

        public bool Contains(Point3D pnt)
        {
            for (int i = 0; i < 3; i++)
            {
                double h = _Normal[i].Dot((Vector3D)pnt);
                // Points exactly on a face count as inside.
                if (h < _Dmin[i] || h > _Dmax[i])
                    return false;
            }
            return true;
        }

        private bool RelationWith(Point3D pnt, int[] relations)
        {
            Vector3D v = (Vector3D)pnt;
            for (int i = 0; i < 3; i++)
            {
                double h = _Normal[i].Dot(v);
                relations[i] = h < _Dmin[i] ? -1 : h > _Dmax[i] ? 1 : 0;
            }
            return relations[0] == 0 && relations[1] == 0 && relations[2] == 0;
        }

        public int Intersects(CmBbox3d box)
        {
            int[] sum = new int[3];
            int[] relation = new int[3];

            bool all_in = false;
            bool all_out = false;

            foreach (Point3D corner in box.Corners)
            {
                bool ret = RelationWith(corner, relation);
                sum[0] += relation[0];
                sum[1] += relation[1];
                sum[2] += relation[2];

                // The first corner sets the side. Any later corner on the other side means the box
                // crosses, and the result returns at once.
                if (ret)
                {
                    if (all_out)
                        return 0;
                    else
                        all_in = true;
                }
                else
                {
                    if (all_in)
                        return 0;
                    else
                        all_out = true;
                }
            }

            // No corner fell outside, so the box is fully inside. This also gives 1 when the box
            // has no corners.
            if (all_out == false)
                return 1;

            // Every corner lies outside. If all eight lie beyond the same face of one axis, the
            // sum for that axis is -8 or 8 and the box is fully outside. This assumes the box has
            // eight corners.
            for (int i = 0; i < 3; i++)
                if (sum[i] == -8 || sum[i] == 8)
                    return -1;

            // The corners are outside but on different faces, so the box may still pass through
            // the view box. It is reported as crossing.
            return 0;
        }

        public static bool operator ==(CmClipViewBox a, CmClipViewBox b)
        {
            if (ReferenceEquals(a, b)) return true;
            if (ReferenceEquals(a, null)) return false;
            if (ReferenceEquals(b, null)) return false;

            if (a._Normal[0] != b._Normal[0]) return false;
            if (a._Normal[1] != b._Normal[1]) return false;
            if (a._Normal[2] != b._Normal[2]) return false;
            if (a._Dmin[0] != b._Dmin[0]) return false;
            if (a._Dmin[1] != b._Dmin[1]) return false;
            if (a._Dmin[2] != b._Dmin[2]) return false;
            if (a._Dmax[0] != b._Dmax[0]) return false;
            if (a._Dmax[1] != b._Dmax[1]) return false;
            if (a._Dmax[2] != b._Dmax[2]) return false;

            return true;
        }

        public static bool operator !=(CmClipViewBox a, CmClipViewBox b) { return !(a == b); }

        private readonly Point3D _Center;
        private readonly Vector3D[] _Normal = new Vector3D[3];
        private readonly double[] _Dmin = new double[3];
        private readonly double[] _Dmax = new double[3];
    }

    public class CmClipPlane : ICmClipTool
    {
        public Vector3D Normal { get { return _Normal; } }

        public double Dmin { get { return _Dmin; } }

        public CmClipPlane(CmPlane plane)
        {
            _Normal = plane.Normal;
            // Dmin is the projection of the plane origin onto the normal. A point is inside when
            // its projection is at least Dmin, so points on the plane are inside.
            _Dmin = _Normal.Dot((Vector3D)plane.PlaneOrigin);
        }

        public CmClipPlane(CmPlane plane, bool reverse)
        {
            // Reversing flips the normal, so both the inside and the sign of Dmin change.
            _Normal = reverse ? -plane.Normal : plane.Normal;
            _Dmin = _Normal.Dot((Vector3D)plane.PlaneOrigin);
        }

        public bool Contains(Point3D pnt)
        {
            Vector3D v = _Normal;
            double h = v.Dot((Vector3D)pnt);
            return h >= _Dmin;
        }

        public int Intersects(CmBbox3d box)
        {
            return Intersects(box.Corners);
        }

        public int Intersects(Point3D[] corners)
        {
            bool all_in = false;  // all points are in the half space
            bool all_out = false;  // all points are out the half space

            foreach (Point3D corner in corners)
            {
                if (Contains(corner))
                {
                    if (all_out) return 0;
                    all_in = true;
                }
                else
                {
                    if (all_in) return 0;
                    all_out = true;
                }
            }
            // Returns 1 when every corner is inside and -1 when every corner is outside. An empty
            // array gives -1.
            return all_in ? 1 : -1;
        }

        public double DistanceTo(Point3D pnt)
        {
            // This is a signed distance, positive on the inside and scaled by the normal's length.
            return _Normal.Dot((Vector3D)pnt) - _Dmin;
        }

        public static bool operator ==(CmClipPlane a, CmClipPlane b)
        {
            if (ReferenceEquals(a, b)) return true;
            if (ReferenceEquals(a, null)) return false;
            if (ReferenceEquals(b, null)) return false;
            return (a._Normal == b._Normal) && (a._Dmin == b._Dmin);
        }

        public static bool operator !=(CmClipPlane a, CmClipPlane b) { return !(a == b); }

        private readonly Vector3D _Normal;
        private readonly double _Dmin;
    }

    public class CmClipSlice : ICmClipTool
    {
        public CmClipSlice(CmPlane plane, double thickness)
        {
            _Normal = plane.Normal;
            // The slab is centred on the plane origin. For example, a projection of 10 and
            // thickness 4 give 8..12. A negative thickness leaves Dmax below Dmin, so no point is
            // contained.
            _Dmin = _Normal.Dot((Vector3D)plane.PlaneOrigin) - thickness / 2;
            _Dmax = _Dmin + thickness;
            // A zero thickness is treated as a half space (at or above Dmin), not as a zero-width
            // slab.
            _IsPlane = thickness == 0;
        }

        public bool Contains(Point3D pnt)
        {
            Vector3D v = _Normal;
            double h = v.Dot((Vector3D)pnt);
            return _IsPlane ? h >= _Dmin : h >= _Dmin && h <= _Dmax;
        }

        private int RelationWith(Point3D pnt)
        {                                                  // -1 : on the outer side, 0 : inside, 1 : on the inner side
            Vector3D v = _Normal;
            double h = v.Dot((Vector3D)pnt);
            // For a plane, a point is never reported as 1. The only outcomes are 0 (at or above
            // Dmin) and -1.
            return _IsPlane ? (h >= _Dmin) ? 0 : -1 : (h >= _Dmin) ? (h <= _Dmax) ? 0 : 1 : -1;
        }

        public int Intersects(CmBbox3d box)
        {

            int num_cross = 0;
            int num_out = 0;
            // num_out counts corners above Dmax upward and corners below Dmin downward. A change
            // of sign means corners lie on both sides of the slab, so the box spans it and 0 is
            // returned. An empty corner list gives -1.
            foreach (Point3D corner in box.Corners)
            {
                int ret = RelationWith(corner);
                if (ret == 0)
                {
                    if (num_out != 0) return 0;
                    num_cross++;
                }
                else
                {
                    if (num_cross > 0) return 0;
                    if (ret>0)
                    {
                        if (num_out < 0)  return 0;
                        ++num_out;
                    }
                    else
                    {
                        if ( num_out > 0)    return 0;
                        --num_out;
                    }
                }
            }
            return (num_cross > 0) ?  1 : -1;
        }

        public static bool operator ==(CmClipSlice a, CmClipSlice b)
        {
            if (ReferenceEquals(a, b)) return true;
            if (ReferenceEquals(a, null)) return false;
            if (ReferenceEquals(b, null)) return false;
            return (a._Normal == b._Normal) && (a._Dmin == b._Dmin) && (a._Dmax == b._Dmax)
                && (a._IsPlane == b._IsPlane);
        }

        public static bool operator !=(CmClipSlice a, CmClipSlice b) { return !(a == b); }

        private readonly Vector3D _Normal;
        private readonly double _Dmin;
        private readonly double _Dmax;
        private readonly bool _IsPlane;
    }

    public class CmClipPlanes : ICmClipTool
    {
        public CmClipPlanes(ICollection<CmPlane> planes)
        {
            int num_planes = planes.Count;
            _ClipPlanes = new CmClipPlane[num_planes];
            int i = 0;
            foreach (CmPlane plane in planes)
                _ClipPlanes[i++] = new CmClipPlane(plane);
        }

        public bool Contains(Point3D pnt)
        {
            // With no planes, every point is contained.
            foreach (CmClipPlane cp in _ClipPlanes)
                if (!cp.Contains(pnt))
                    return false;
            return true;
        }

        public int Intersects(CmBbox3d box)
        {
            int crossCnt = 0;
            Point3D[] corners = box.Corners;

            // The region is the overlap of all half spaces. If one plane has the box fully
            // outside, the box is outside the whole region.
            foreach (CmClipPlane cp in _ClipPlanes)
            {
                int value = cp.Intersects(corners);
                if (value < 0) return -1;
                if (value == 0) crossCnt++;
            }
            // 0 means at least one plane crosses the box, and the box may still miss the region
            // where all planes overlap. With no planes the result is 1.
            return crossCnt == 0 ? 1 : 0;
        }

        private readonly CmClipPlane[] _ClipPlanes;
    }

    /// <summary>
    /// Time measure tool.
    /// </summary>
    public class CmTimeLapse : IFormattable
    {
        /// <summary>
        /// Returns the lapsed time since last call to Reset.
        /// </summary>
        public double Lapse { get { int currTick = Environment.TickCount; return (currTick - _StartTick) / 1000.0; } }

        /// <summary>
        /// Constructor.
        /// </summary>
        public CmTimeLapse()
        {
            Reset();
        }

        /// <summary>
        /// Resets the start tick.
        /// </summary>
        public void Reset()
        {
            // Environment.TickCount is an int that wraps around. Because the subtraction in Lapse
            // is an unchecked int subtraction, it stays correct across one wrap for spans below
            // about 24.8 days.
            _StartTick = Environment.TickCount;
        }

        /// <summary>
        /// Formats the lapsed time in seconds with three decimals.
        /// </summary>
        public override string ToString() { return ToString(null, null); }

        /// <summary>
        /// Formats the lapsed time to given format.
        /// <br/>
        /// sn (hours:minutes:seconds with <c>n</c> decimals, at most 3).
        /// e.g. "s3" : {0}:{1}:{2}.{3}
        /// </summary>
        public string ToString(string format) { return ToString(format, null); }

        /// <summary>
        /// Formats the lapsed time to given format.
        /// <br/>
        /// sn (hours:minutes:seconds with <c>n</c> decimals, at most 3).
        /// e.g. "s3" : {0}:{1}:{2}.{3}
        /// </summary>
        public string ToString(string format, IFormatProvider formatProvider)
        {
            double t = Lapse;

            if (format != null && format.StartsWith("s"))
            {
                try
                {
                    // Splits seconds into hours, minutes and remaining seconds. For example,
                    // 3725.4567 s gives hour 1, min 2 and t 5.4567, and "s3" formats this as
                    // "1:2:5.456". Hours, minutes and seconds are not zero-padded.
                    int min = (int)(t / 60.0); t -= min * 60; int hour = min / 60; min %= 60;
                    format = format.Replace("s", "");
                    // Every 's' is removed, so "s" alone leaves an empty string. Convert.ToInt32
                    // then throws FormatException, and the result falls back to the seconds
                    // format.
                    int dec = Convert.ToInt32(format);
                    // Decimals are clamped to 0..3. For example, "s5" gives 3 and "s-1" gives 0.
                    if (dec > 3) dec = 3; if (dec < 0) dec = 0;
                    if (dec == 0)
                    {
                        int sec = (int)t;
                        return string.Format("{0}:{1}:{2}", hour, min, sec);
                    }
                    else
                    {
                        int sec = (int)t;
                        // This is the fraction of a second scaled by 10^dec and truncated, then
                        // left-padded with zeros. For example, 0.05 s with dec 3 gives "050".
                        int f = (int)(Math.Exp(dec * Math.Log(10)) * (t - sec));
                        return string.Format("{0}:{1}:{2}.{3}", hour, min, sec, f.ToString().PadLeft(dec, '0'));
                    }
                }
                catch (FormatException) { }
            }

            // Used when format is null, does not start with "s", or fails to parse. formatProvider
            // is never used, so the decimal separator comes from the current culture.
            return string.Format("{0:f3}", t);
        }

        int _StartTick;
    }

    /// <summary>
    /// Represents a half space.
    /// </summary>
    public class CmHalfSpace : ICmClipping, ICmClipTool
    {
        /// <summary>
        /// Name of the object.
        /// </summary>
        public string Name { get { return _Name; } set { _Name = value; } }

        /// <summary>
        /// The underlying plane.
        /// </summary>
        public CmPlane Plane { get { return _Plane; } }

        /// <summary>
        /// Visibility.
        /// </summary>
        public bool IsVisible { get { return _IsVisible; } set { _IsVisible = value; } }

        /// <summary>
        /// Locks and protects the object
        /// </summary>
        public bool IsLocked { get { return _IsLocked; } set { _IsLocked = value; } }

        /// <summary>
        /// Deleted.
        /// </summary>
        public bool IsDeleted { get { return _IsDeleted; } set { _IsDeleted = value; } }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="plane">The plane which restricts the half space.</param>
        /// <param name="reverse">Reverse the plane. That means the half space will be on the other side of the plane</param>
        public CmHalfSpace(CmPlane plane, bool reverse)
        {
            _Name = "CutPlane";
            _Plane = reverse ? -plane : new CmPlane(plane);
            _IsVisible = true;
            // Zero thickness makes the slice act as the half space on the plane's normal side.
            _ClipSlice = new CmClipSlice(_Plane, 0.0);
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="other">The other CmHalfSpace object.</param>
        public CmHalfSpace(CmHalfSpace other)
        {
            _Name = other._Name;
            _Plane = new CmPlane(other._Plane);
            _IsVisible = other._IsVisible;
            _IsLocked = other._IsLocked;
            _IsDeleted = other._IsDeleted;
            // The slice is rebuilt from the copied plane instead of being shared with other.
            _ClipSlice = new CmClipSlice(_Plane, 0.0);
        }

        /// <summary>
        /// Compares two half spaces by their names.
        /// </summary>
        /// <param name="a">First half space.</param>
        /// <param name="b">Second half space.</param>
        /// <returns>-1/0/1.</returns>
        public static int Compare(CmHalfSpace a, CmHalfSpace b)
        {
            string s1 = a.Name;
            string s2 = b.Name;
            // Names that start with '~' sort before all others, and '~' names are compared without
            // that prefix. For example, "~b" comes before "a". An empty or null name throws here.
            if (s1[0] == '~' && s2[0] != '~')
                return -1;
            if (s1[0] != '~' && s2[0] == '~')
                return 1;
            if (s1[0] == '~' && s2[0] == '~')
                return string.Compare(s1.Substring(1), s2.Substring(1));
            return string.Compare(s1, s2);
        }

        public bool IsPlanar { get { return true; } }

        public ICollection<CmPlane> GetPlanes()
        {
            // Returns a new single-element array built from the plane's origin and normal.
            CmPlane[] planes = new CmPlane[1];
            Vector3D v = Plane.Normal;
            Point3D p = Plane.PlaneOrigin;
            planes[0] = new CmPlane(p, v);
            return planes;
        }

        public bool Contains(Point3D point)
        {
            return _ClipSlice.Contains(point);
        }

        public int Intersects(CmBbox3d box) { return _ClipSlice.Intersects(box); }

        private string _Name;
        private readonly CmPlane _Plane;
        private bool _IsVisible;
        private bool _IsLocked;
        private bool _IsDeleted;
        private readonly CmClipSlice _ClipSlice;
    }
}
