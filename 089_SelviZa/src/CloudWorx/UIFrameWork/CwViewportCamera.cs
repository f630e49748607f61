using System;
using SelviZa.LinearAlgebra;
using SelviZa.CloudWorx.Interface;
using SelviZa.CloudWorx.CoClass;
using SelviZa.CloudWorx.GeomUtils;
using SelviZa.CloudWorx.UIFramework.Interface;

namespace SelviZa.CloudWorx.UIFramework
{

  /// <summary>
  /// Represents a virtual camera in 3D space.
  /// </summary>
  public class CwViewportCamera : ICloneable, ICuViewportCamera
  {
    /// <summary>
    /// Field of view to use for default camera
    /// </summary>
    public const double DefaultFieldOfView = 40.0;

    private Quaternion _CameraRotation;
    private Point3D _CameraOrigin;
    private double _FocalLength;
    private double _FieldOfView;
    private int _Width;
    private int _Height;
    private bool _HasNearClip;
    private bool _HasFarClip;
    private double _NearClip;
    private double _FarClip;
    private bool _NearClipAssigned;
    private bool _FarClipAssigned;
    private bool _IsOrtho;
    private Point3D _ObjectCenter;
    private double _ObjectRadius;

    /// <summary>
    /// Gets or sets the rotation quaternion of this camera.
    /// </summary>
    public Quaternion CameraRotation
    {
      get => _CameraRotation;
      set => _CameraRotation = new Quaternion(value);
    }

    /// <summary>
    /// Gets the aspect ratio.
    /// </summary>
    public double AspectRatio
    {
      get
      {
        // A zero height, for example before the first resize, would divide by zero, so a square
        // aspect is assumed instead.
        if (Height != 0)
          return (double)Width / (double)Height;
        else
          return 1.0;
      }
    }

    /// <summary>
    /// Gets or sets the origin (or eye position) of this camera.
    /// </summary>
    public Point3D Origin
    {
      get => _CameraOrigin;
      set => _CameraOrigin = value;
    }
    
    /// <summary>
    /// Gets the target position of this camera.
    /// </summary>
    public Point3D Target => _CameraOrigin + FocalLength * ViewDir;
    
    /// <summary>
    /// Gets or sets the focal length of this camera.
    /// </summary>
    public double FocalLength
    {
      get => _FocalLength;
      // Non-positive values are ignored silently, so the previous focal length stays; FocalLength
      // is a divisor in ScaleAtEye, GetErrorToPixel and GetDistOnImagePlaneByPixel and must stay
      // above zero.
      set { if (value > 0) _FocalLength = value; }
    }

    /// <summary>
    /// Gets of sets the field of view of this camera.
    /// </summary>
    public double FieldOfView
    {
      get => _FieldOfView;
      // Only the open range 0 to 180 degrees is accepted; any other value leaves the field of view
      // unchanged, which keeps the tangent in ImageSize finite.
      set { if ((value > 0) && (value < 180)) _FieldOfView = value; }
    }

    public bool IsOrtho { get => _IsOrtho; set => _IsOrtho = value; }

    /// <summary>
    /// Gets the up vector of this camera.
    /// </summary>
    public Vector3D UpVector => CameraRotation * new Vector3D(0.0, 1.0, 0.0);

    /// <summary>
    /// Gets the image size.
    /// </summary>
    public Vector2D ImageSize
    {
      get
      {
        // Full vertical extent of the image plane at focal distance: 2 * f * tan(fov / 2), with
        // fov in degrees. For f = 10 and fov = 45 this gives about 8.28.
        double height = 2.0 * this.FocalLength * Math.Tan(this.FieldOfView * Math.PI / (2.0 * 180.0));
        return new Vector2D(height * this.AspectRatio, height);
      }
    }

    /// <summary>
    /// Gets the view direction of this camera.
    /// </summary>
    public Vector3D ViewDir => CameraRotation * new Vector3D(0.0, 0.0, -1.0);

    /// <summary>
    /// Gets the X direction of this camera.
    /// </summary>
    public Vector3D XDir => CameraRotation * new Vector3D(1.0, 0.0, 0.0);

    /// <summary>
    /// Has the camera a explicit near clipping distance
    /// </summary>
    public bool HasNearClip { get => _HasNearClip; set => _HasNearClip = value; }

    /// <summary>
    /// Has the camera a explicit far clipping distance
    /// </summary>
    public bool HasFarClip { get => _HasFarClip; set => _HasFarClip = value; }
   
    /// <summary>
    /// Gets or sets the near clipping plane in (eye) camera space.
    /// </summary>
    public double NearClip
    {
      get
      {
        // An explicit clip wins first, then an assigned value; only when neither is set is the
        // plane derived from the object range or the focal length.
        if (_HasNearClip) return _NearClip;
        if (_NearClipAssigned) return _NearClip;
        if (_ObjectRadius > 0)
        {
          Vector3D v = this._ObjectCenter - this.Origin;
          // Distance along the view direction to the nearest point of the object's bounding
          // sphere; it is negative when the eye is inside or past the sphere.
          double dist = v.Dot(this.ViewDir) - _ObjectRadius;
          if (IsOrtho)
          {
            // Orthographic near planes may lie behind the eye, so the sign is kept and the plane
            // is only nudged outward by 0.1 percent in either direction.
            if (dist > 0)
              return dist * 0.999;
            else
              return dist * 1.001;
          }
          else
          {
            // A perspective near plane must stay positive; 0.1 percent of the radius is the floor.
            // With radius 50 and the sphere reaching the eye, near becomes 0.05.
            double minDist = 0.001 * _ObjectRadius; // 1 Promille
            if (dist > minDist)
              return dist * 0.999;
            else
              return minDist;
          }
        }
        else
        {
          // With no object range, orthographic clipping spans -300f to +300f symmetrically around
          // the eye.
          if (IsOrtho)
            return -300 * FocalLength;
          return 0.001 * FocalLength; // 0.001
        }
      }
      set
      {
        // Assigning marks the value as used even when HasNearClip is false, so the derived value
        // is never returned again.
        _NearClip = value;
        _NearClipAssigned = true;
      }
    }

    /// <summary>
    /// Gets of sets the far clipping plane in (eye) camera space.
    /// </summary>
    public double FarClip
    {
      get
      {
        if (_HasFarClip) return _FarClip;
        if (_FarClipAssigned) return _FarClip;
        if (_ObjectRadius > 0)
        {
          Vector3D v = this._ObjectCenter - this.Origin;
          // Distance along the view direction to the farthest point of the bounding sphere; the 1
          // percent margin below keeps points on the sphere from being clipped.
          double dist = v.Dot(this.ViewDir) + _ObjectRadius;
          if (IsOrtho)
          {
            if (dist > 0)
              return dist * 1.001;
            else
              return dist * 0.999;
          }
          else
          {
            // This floor is an absolute 0.01 and does not depend on the object radius.
            double maxDist = 0.01; // 10 Promille
            if (dist > maxDist)
              return dist * 1.01;
            else
              return maxDist; 
          }
        }
        else
        {
          if (IsOrtho)
            return 300 * FocalLength;
          return 1000 * FocalLength; //   1000.0
        }
      }
      set
      {
        // Assigning sticks, as with NearClip, until HasFarClip is cleared; the assigned flag
        // cannot be cleared.
        _FarClip = value;
        _FarClipAssigned = true;
      }
    }

    public int Width { get => _Width; set => _Width = value; }
    public int Height { get => _Height; set => _Height = value; }

    public CwViewportCamera()
    {
      _CameraRotation = new Quaternion();
      // Default eye at z = 10 with an identity rotation looks down -Z at the world origin, which
      // is 10 away, matching the default focal length.
      _CameraOrigin = new Point3D(0.0, 0.0, 10.0);
      _FocalLength = 10.0;
      _FieldOfView = 45.0;
      _NearClip = 0.0;
      _FarClip = 0.0;
      _NearClipAssigned = _FarClipAssigned = false;

      // The object radius is left at 0, so the clip planes use the focal-length fallbacks until
      // SetObjectRange is called.
      _ObjectCenter = new Point3D(0.0);
    }

    /// <summary>
    /// Creates a copy of this camera.
    /// </summary>
    /// <returns></returns>
    public object Clone()
    {
      CwViewportCamera camera = new CwViewportCamera();
      camera.CopyFrom(this);
      return camera;
    }

    /// <summary>
    /// Copies the parameters of the specified camera.
    /// </summary>
    /// <param name="camera"></param>
    public void CopyFrom(CwViewportCamera camera)
    {
      if (camera == null) return;
      // The rotation gets its own quaternion, so rotating the copy never changes the source.
      this._CameraRotation = new Quaternion(camera._CameraRotation);
      this._CameraOrigin = camera._CameraOrigin;
      this._FocalLength = camera._FocalLength;
      this._FieldOfView = camera._FieldOfView;
      this._HasNearClip = camera._HasNearClip;
      this._HasFarClip = camera._HasFarClip;
      this._NearClip = camera._NearClip;
      this._FarClip = camera._FarClip;
      _NearClipAssigned = camera._NearClipAssigned;
      _FarClipAssigned = camera._FarClipAssigned;
      this._IsOrtho = camera._IsOrtho;
      this._ObjectCenter = camera._ObjectCenter;
      this._ObjectRadius = camera._ObjectRadius;
    }

    /// <summary>
    /// Gets the hashcode of this camera (requred to overided Equals()).
    /// </summary>
    /// <returns></returns>
    public override int GetHashCode()
    {
      // Derived directions are hashed rather than the raw quaternion; the clip and object range
      // fields are left out of the hash.
      return this.Origin.GetHashCode() ^ this.ViewDir.GetHashCode()
        ^ this.UpVector.GetHashCode() ^ this.FocalLength.GetHashCode()
        ^ this.FieldOfView.GetHashCode() ^ IsOrtho.GetHashCode();
    }

    /// <summary>
    /// Compares if the specified object is equal to this camera.
    /// </summary>
    /// <param name="obj">Object to compare</param>
    /// <returns>True if the objects are equal.</returns>
    public override bool Equals(object obj)
    {
      return this.Equals(obj as CwViewportCamera);
    }

    /// <summary>
    /// Compares if another camera is equal to this camera.
    /// </summary>
    /// <param name="other">CwViewportCamera to compare.</param>
    /// <returns>True if the cameras are equal.</returns>
    public bool Equals(CwViewportCamera other)
    {
      if (other == null)
        return false;
      if (ReferenceEquals(this, other))
        return true;
      // Stored clip values count only when the explicit flag is set; values that were only
      // assigned are ignored, as are the assigned flags.
      if ((other._IsOrtho != this._IsOrtho)
        || (other._FieldOfView != this._FieldOfView)
        || (other._FocalLength != this._FocalLength)
        || (other._HasNearClip != this._HasNearClip)
        || (other._HasFarClip != this._HasFarClip)
        || (_HasNearClip && other._NearClip != this._NearClip)
        || (_HasFarClip && other._FarClip != this._FarClip)
        || (other._CameraOrigin != this._CameraOrigin)
        || (other._CameraRotation != this._CameraRotation)
        || (other._ObjectCenter != this._ObjectCenter)
        || (other._ObjectRadius != this._ObjectRadius)
        )
        return false;
      return true;
    }

    /// <summary>
    /// Sets the viewpoint of this camera.
    /// </summary>
    /// <param name="eye">Specifies the position of the viewpoint.</param>
    /// <param name="target">Specifies the target position of the viewpoint.</param>
    /// <param name="up">Specifies the up vector of the viewpoint.</param>
    /// <param name="fieldOfView">Specifies the field of view.
    /// If fieldOfView is less or equal than 0.0, the camera will be in orthogonal view.
    /// </param>
    public virtual void SetViewpoint(Point3D eye, Point3D target, Vector3D up, double fieldOfView)
    {
      this.Origin = eye;

      // The camera frame's third axis points from target to eye, because the camera looks down its
      // local -Z.
      Vector3D dir = eye - target;
      Vector3D n2 = dir.UnitVector();

      dir = eye - target;
      this.FocalLength = dir.Length;

      dir = up.UnitVector();
      Vector3D ns;
      // Fallback when up is parallel to the viewing axis: any perpendicular vector is taken, so
      // the roll of the result is arbitrary.
      if (!dir.IsParallel(n2))
      {
        dir = up.Cross(n2);
        ns = dir.UnitVector();
      }
      else
        ns = n2.PerpendicularVector();

      Vector3D nu = ns;
      Vector3D nv = n2.Cross(nu);

      // The rows nu, nv and n2 form the camera-to-world basis; the quaternion is negated when it
      // is stored.
      this.CameraRotation = -new Quaternion(new Matrix3x3(nu, nv, n2));

      // A field of view of zero or less switches to orthographic and keeps the previous field of
      // view.
      if (fieldOfView > 0.0)
      {
        this.FieldOfView = fieldOfView;
        this.IsOrtho = false;
      }
      else
        this.IsOrtho = true;
    }

    /// <summary>
    /// Sets the rotation of this camera.
    /// </summary>
    /// <param name="direction">Specifies the target position of the viewpoint.</param>
    /// <param name="up">Specifies the up vector of the viewpoint.</param>
    public virtual void SetRotation(Vector3D direction, Vector3D up)
    {
      Vector3D dir = direction;
      // The direction is negated to give the camera's +Z axis, because the view is along local -Z.
      var n2 = -dir.UnitVector();

      dir = up.UnitVector();
      Vector3D nu = n2.PerpendicularVector();
      if (!dir.IsParallel(n2))
      {
        dir = up.Cross(n2);
        nu = dir.UnitVector();
      }

      Vector3D nv = n2.Cross(nu);
      // The target is read before the rotation changes, so the camera orbits about the old target
      // and keeps its focal length.
      var target = Target;


      CameraRotation = -new Quaternion(new Matrix3x3(nu, nv, n2));
      Origin = target - ViewDir * FocalLength;
    }

    /// <summary>
    /// Sets the objects range in this camera.
    /// </summary>
    /// <param name="range">Specifies the objects range.</param>
    public virtual void SetObjectRange(CwBox3D range)
    {
      if (range.IsEmpty) // Empty cwBox
      {
        // A zero radius makes NearClip and FarClip use their focal-length fallbacks.
        _ObjectCenter = default(Point3D);
        _ObjectRadius = 0.0;
      }
      else
      {
        var dCenter = range.Center;
        this._ObjectCenter = new Point3D(dCenter.X, dCenter.Y, dCenter.Z);
        // The radius is half the box diagonal, so the sphere encloses the whole box.
        _ObjectRadius = range.Diagonal / 2.0;
      }
    }

    /// <summary>
    /// Sets the rotation given by a named standard view
    /// </summary>
    /// <param name="name">Name of the standard view.</param>
    public virtual void SetStandardRotation(StandardViews name)
    {
      switch (name)
      {
        case StandardViews.Top:
          // Views are named by what is seen: Top looks down -Z with +Y up on the screen; the side
          // views keep +Z up.
          this.SetRotation(-Vector3D.ZAxis, Vector3D.YAxis);
          break;
        case StandardViews.Bottom:
          this.SetRotation(Vector3D.ZAxis, Vector3D.YAxis);
          break;
        case StandardViews.Left:
          this.SetRotation(Vector3D.XAxis, Vector3D.ZAxis);
          break;
        case StandardViews.Right:
          this.SetRotation(-Vector3D.XAxis, Vector3D.ZAxis);
          break;
        case StandardViews.Front:
          this.SetRotation(Vector3D.YAxis, Vector3D.ZAxis);
          break;
        case StandardViews.Back:
          this.SetRotation(-Vector3D.YAxis, Vector3D.ZAxis);
          break;
        case StandardViews.Isometric:
          this.SetRotation(new Vector3D(1.0, 1.0, -1.0), Vector3D.ZAxis);
          break;
        case StandardViews.RightIsometric:
          this.SetRotation(new Vector3D(-1.0, 1.0, -1.0), Vector3D.ZAxis);
          break;
      }
    }

    /// <summary>
    /// Picks the viewpoint from the specified screen coordinates.
    /// </summary>
    /// <param name="pick">Specifies the screen coordinates.</param>
    public virtual void PickViewpoint(Vector2D pick)
    {
      Vector3D v1 = this.UnifiedMapping(pick);
      int flags = 0;
      // The viewport is split into a 3x3 grid in unified coordinates (-1..1), with thirds at
      // ±0.33. Bit 1 is left, 2 right, 4 bottom and 8 top.
      if (v1.X < -0.33)
        flags++;
      else if (v1.X > 0.33)
        flags += 2;
      if (v1.Y < -0.33)
        flags += 4;
      else if (v1.Y > 0.33)
        flags += 8;
      // Only these combinations are mapped; the centre and the remaining corners leave the
      // rotation as it is.
      switch (flags)
      {
        case 1:
          this.SetStandardRotation(StandardViews.Left);
          break;
        case 2:
          this.SetStandardRotation(StandardViews.Right);
          break;
        case 4:
          this.SetStandardRotation(StandardViews.Bottom);
          break;
        case 5:
          this.SetStandardRotation(StandardViews.Isometric);
          break;
        case 6:
          this.SetStandardRotation(StandardViews.RightIsometric);
          break;
        case 8:
          this.SetStandardRotation(StandardViews.Top);
          break;
        case 9:
          SetStandardRotation(StandardViews.Front);
          break;
        case 10:
          SetStandardRotation(StandardViews.Back);
          break;
      }
    }

    /// <summary>
    /// Scales the camera at its eye.
    /// </summary>
    /// <param name="scale">Specifies the scale factor.</param>
    public virtual void ScaleAtEye(double scale)
    {
      Vector2D imageSize = ImageSize;
      double imageHeight = imageSize.Y / scale;
      // The focal length stays fixed and the field of view is recomputed so the image height
      // shrinks by the scale. The setter rejects results outside 0..180.
      FieldOfView = Math.Atan(imageHeight / 2.0 / FocalLength) * 360.0 / Math.PI;
    }

    /// <summary>
    /// Scales the camera around its eye.
    /// </summary>
    /// <param name="from">Specifies the start point (in screen coordinates).</param>
    /// <param name="to">Specifies the end point (in screen coordinates).</param>
    public virtual void ScaleAtEye(Vector2D from, Vector2D to)
    {
      Vector3D uMapping = this.UnifiedMapping(from);
      Vector3D uMapping2 = this.UnifiedMapping(to);
      // A vertical drag over the full viewport height is ±2 in unified units; doubled, this gives
      // num in -4..4.
      double num = -(uMapping2.Y - uMapping.Y) * 2.0;
      double scale;
      // Upward drags give scale = 1 + num and downward drags 1 / (1 - num), so opposite drags of
      // equal length undo each other. A drag of +0.5 scales by 1.5 and a drag of -0.5 by 1/1.5.
      if (num > 0.0)
        scale = 1.0 + num;
      else
        scale = 1.0 / (1.0 - num);
      ScaleAtEye(scale);
    }

    /// <summary>
    /// Scales the camera around its target.
    /// </summary>
    /// <param name="scale">Specifies the scale factor.</param>
    public virtual void ScaleAtTarget(double scale)
    {
      double focalLength = FocalLength;
      // The eye moves along the camera's local Z by f / scale - f, so the target stays fixed while
      // the distance is divided by scale.
      double focalVariety = -(focalLength - focalLength / scale);
      Vector3D vector3D = CameraRotation * new Vector3D(0.0, 0.0, focalVariety);
      Origin += vector3D;
      FocalLength = focalLength / scale;
      // In perspective mode the eye must not reach the target; the distance is clamped to 0.001
      // and the eye is placed back along the view direction.
      if (!IsOrtho && this.FocalLength < 0.001)
      {
        this.FocalLength = 0.001;
        this.Origin = this.Target - 0.001 * this.ViewDir;
      }
    }

    /// <summary>
    /// Scales the camera around its target.
    /// </summary>
    /// <param name="from">Specifies the start point (in screen coordinates).</param>
    /// <param name="to">Specifies the end point (in screen coordinates).</param>
    public virtual void ScaleAtTarget(Vector2D from, Vector2D to)
    {
      Vector3D mapping = this.UnifiedMapping(from);
      Vector3D mapping2 = this.UnifiedMapping(to);
      double num = -(mapping2.Y - mapping.Y) * 2.0;
      double scale;
      if (num > 0.0)
        scale = 1.0 + num;
      else
        scale = 1.0 / (1.0 - num);
      ScaleAtTarget(scale);
    }

    /// <summary>
    /// Scales the camera at a fixed point.
    /// </summary>
    /// <param name="scale">Specifies the scale factor.</param>
    /// <param name="fixedPoint">Specifies the fixed point (in screen coordinates).</param>
    public virtual void ScaleAtPoint(double scale, Vector2D fixedPoint)
    {
      Vector3D uMapping = this.UnifiedMapping(fixedPoint);
      // The eye is shifted sideways in proportion to the fixed point's offset from the centre, so
      // that screen point keeps its world position while zooming.
      Vector3D viewTranslation = (1.0 - 1.0 / scale) * uMapping;
      double focalLength = FocalLength;
      Vector2D imageSize = ImageSize;
      double focalDistance = -(focalLength - focalLength / scale);
      double num5 = imageSize.X / 2.0 * viewTranslation.X;
      double num6 = imageSize.Y / 2.0 * viewTranslation.Y;
      Vector3D vector3D = CameraRotation * new Vector3D(num5, num6, focalDistance);
      Origin += vector3D;
      FocalLength = focalLength / scale;
    }

    public virtual void ScaleAtPoint(Vector2D from, Vector2D to, Vector2D fixedPoint)
    {
      Vector3D uMapping = this.UnifiedMapping(from);
      Vector3D uMapping2 = this.UnifiedMapping(to);
      double num = -(uMapping2.Y - uMapping.Y) * 2.0;
      double scale;
      if (num > 0.0)
        scale = 1.0 + num;
      else
        scale = 1.0 / (1.0 - num);
      this.ScaleAtPoint(scale, fixedPoint);
    }

    /// <summary>
    /// Rotates the camera around its target.
    /// </summary>
    /// <param name="from">Specifies the start point (in screen coordinates).</param>
    /// <param name="to">Specifies the end point (in screen coordinates).</param>
    /// <param name="up">Specifies the up vector of the rotation.</param>
    /// <param name="keepUpright">Specifies if the rotation should keep
    /// the camera in upright position.</param>
    public virtual void RotateAroundTarget(Vector2D from, Vector2D to, Vector3D up, bool keepUpright)
    {
      if (keepUpright)
      {
        var mapFrom = this.UnifiedMapping(from);
        var mapTo = this.UnifiedMapping(to);
        Vector3D upEx = up;
        // A full-width drag becomes a turn of π about the up axis; dy tilts the view about the
        // camera's X axis.
        double dx = (mapFrom.X - mapTo.X) / 2.0 * Math.PI;
        double dy = (mapFrom.Y - mapTo.Y) / 2.0 * Math.PI;

        Vector3D v = this.ViewDir;
        v = v.UnitVector();

        // The angle between the view direction and up, from 0 to π; dy is clamped so the view
        // never tilts past straight up or straight down, which would flip the image.
        double angle = Math.Acos(Math.Max(-1.0, Math.Min(1.0, v.Dot(upEx.UnitVector()))));
        if (angle + dy < 0.0) // nicht direkt nach oben
          dy = -angle;
        else if (angle + dy > Math.PI) // nicht direkt nach unten
          dy = Math.PI - angle;

        var qX = new Quaternion(upEx, dx);
        // The tilt axis is the camera X axis after the yaw, so the pitch is applied in the yawed
        // frame.
        var qY = new Quaternion(qX * this.XDir, -dy) * qX;
        double focalLength = FocalLength; // Entfernung zum Target
        Point3D target = this.Target;     // Target, beim drehen Konstant behandeln
        this.CameraRotation = qY * this.CameraRotation;
        // The eye is repositioned from the target saved before the rotation, so the camera orbits
        // rather than turns in place.
        this.Origin = target - focalLength * this.ViewDir;
      }
      else // freie Drehung 
      {
        Vector3D mapFrom = TrackballMapping(from);
        Vector3D mapTo = TrackballMapping(to);
        // The trackball axis is the normal of the plane through both sphere points. With identical
        // points the cross product is zero, and the unit vector of a zero vector is then used.
        Vector3D v = mapTo.Cross(mapFrom);
        Vector3D trackballAxis = v.UnitVector();
        v = mapTo.UnitVector();
        double trackballRotation = Math.Acos(Math.Max(-1.0, Math.Min(1.0, v.Dot(mapFrom.UnitVector()))));
        var trackballMap = new Quaternion(trackballAxis, trackballRotation);
        var rot = this.CameraRotation;
        var target = this.Target;
        double focalLength = FocalLength;
        this.CameraRotation = rot * trackballMap;
        this.Origin = target - focalLength * this.ViewDir;
      }
    }

    /// <summary>
    /// Rotates the camera around its eye.
    /// </summary>
    /// <param name="from">Specifies the start point (in screen coordinates).</param>
    /// <param name="to">Specifies the end point (in screen coordinates).</param>
    /// <param name="up">Specifies the up vector of the rotation.</param>
    /// <param name="keepUpright">Specifies if the rotation should keep
    /// the camera in upright position.</param>
    public virtual void RotateAroundEye(Vector2D from, Vector2D to, Vector3D up, bool keepUpright)
    {
      // Orthographic views have no perspective to look around in, so rotating about the eye
      // becomes a pan.
      if (IsOrtho)
        PanView(from, to);
      else
        if (keepUpright)
      {
        // Same clamped yaw and pitch as the orbit, but the eye stays where it is and the target
        // moves.
        Vector3D uMapping = this.UnifiedMapping(from);
        Vector3D uMapping2 = this.UnifiedMapping(to);
        Vector3D vector = up;
        double num = (uMapping2.X - uMapping.X) / 2.0 * Math.PI;
        double num2 = (uMapping2.Y - uMapping.Y) / 2.0 * Math.PI;

        Vector3D v = this.ViewDir;
        v = v.UnitVector();

        double angle = Math.Acos(Math.Max(-1.0, Math.Min(1.0, v.Dot(vector.UnitVector()))));
        if (angle + num2 < 0.0) // nich direkt nach oben
          num2 = -angle;
        else if (angle + num2 > Math.PI) // nicht direkt nach unten
          num2 = Math.PI - angle;

        var qX = new Quaternion(vector, num);

        var qY = new Quaternion(qX * this.XDir, -num2) * qX;
        var rot = this.CameraRotation;
        this.CameraRotation = qY * rot;
      }
      else // freie Drehung 
      {
        // Unlike the orbit, the free mode here uses flat unified coordinates, where Z is always 0,
        // rather than the trackball sphere.
        var mapFrom = this.UnifiedMapping(from);
        var mapTo = this.UnifiedMapping(to);
        Vector3D v = mapTo.Cross(mapFrom);
        Vector3D trackballAxis = v.UnitVector();
        v = mapTo.UnitVector();
        double trackballRotation = Math.Acos(Math.Max(-1.0, Math.Min(1.0, v.Dot(mapFrom.UnitVector()))));
        var trackballMap = new Quaternion(trackballAxis, trackballRotation);
        var rot = this.CameraRotation;
        this.CameraRotation = rot * trackballMap;
      }
    }

    /// <summary>
    /// Pans the camera.
    /// </summary>
    /// <param name="from">Specifies the start point (in screen coordinates).</param>
    /// <param name="to">Specifies the end point (in screen coordinates).</param>
    public virtual void PanView(Vector2D from, Vector2D to)
    {
      Vector3D uMapping = this.UnifiedMapping(from);
      Vector3D uMapping2 = this.UnifiedMapping(to);
      Vector2D imageSize = ImageSize;
      // Unified deltas are scaled to half the image size, so the drag is measured at the target
      // distance and the scene follows the cursor there.
      double dx = imageSize.X / 2.0 * (uMapping.X - uMapping2.X);
      double dy = imageSize.Y / 2.0 * (uMapping.Y - uMapping2.Y);
      Vector3D v = CameraRotation * new Vector3D(dx, dy, 0.0);
      Origin += v;
    }

    /// <summary>
    /// Sets another target point in this camera and updates the camera origin.
    /// </summary>
    /// <param name="target">Specifies the new target point.</param>
    public virtual void Retarget(Point3D target)
    {
      this.Origin = target - this.FocalLength * this.ViewDir;
    }

    /// <summary>
    /// Views the specified box in this camera.
    /// </summary>
    /// <param name="box">Specifies the box that should be contained
    /// in the view of this camera.</param>
    /// <param name="paddingFraction">Specifies the faction of how much
    /// the specified box should be reduced before projecting.</param>
    public virtual void ViewBox(CwBox3D box, double paddingFraction)
    {
      if (box.IsEmpty)
        return;

      // The box diagonal is padded by a fraction; 0.1 enlarges it by 10 percent.
      var dim1 = box.Diagonal * (1 + paddingFraction);

      Point3D point1 = CwConvert.ToPoint3D(box.Center);

      // An eye at the exact world origin is treated as "no real camera": the eye is kept and only
      // the aim and the field of view are changed.
      if (Origin == Point3D.Origin) // no real camera used
      {
        var v = Origin - point1;
        var dist = v.Length;
        if (dist < dim1 * 0.3)
          FieldOfView = 120.0;
        else if (dist < dim1 * 0.6)
        {
          FieldOfView = 120.0;
          SetViewpoint(Origin, point1, UpVector, 120.0);
        }
        else
        {
          // The field of view is the full angle under which a sphere of diameter dim1 appears from
          // distance dist: 2 * asin(r / d).
          FieldOfView = Math.Asin(dim1 / 2.0 / dist) * 360.0 / Math.PI;
          SetViewpoint(Origin, point1, UpVector, FieldOfView);
        }
      }
      else
      {
        Vector3D viewDirection = ViewDir;
        FieldOfView = DefaultFieldOfView;
        // A sphere of diameter dim1 fits inside the default 40-degree cone when f = r / sin(20°),
        // which is about 1.46 * dim1.
        FocalLength = dim1 / 2.0 / Math.Sin(FieldOfView * Math.PI / (2.0 * 180.0));
        Origin = point1 - FocalLength * viewDirection;
      }
    }

    /// <summary>
    /// Maps the specified screen point to the trackball.
    /// </summary>
    /// <param name="screenPoint">Specifies the screen coordinates.</param>
    /// <returns>The associated point in trackball space.</returns>
    private Vector3D TrackballMapping(Vector2D screenPoint)
    {
      double cx = _Width;
      double cy = _Height;

      var v = new Vector3D();
      // Pixels are mapped to -1..1 with Y flipped, since screen Y grows downward.
      v.X = (2.0 * screenPoint.X - cx) / cx;
      v.Y = (cy - 2.0 * screenPoint.Y) / cy;
      v.Z = 0.0;
      var f = v.Length;
      f = f < 1.0 ? f : 1.0;
      // The 1.001 keeps Z above zero at or beyond the rim, so the point never lies flat in the
      // screen plane.
      v.Z = Math.Sqrt(1.001 - f * f);
      return v.UnitVector();
    }

    /// <summary>
    /// Maps the specified screen point to the unified space.
    /// </summary>
    /// <param name="screenPoint">Specifies the screen coordinates.</param>
    /// <returns>The associated point in unified space.</returns>
    private Vector3D UnifiedMapping(Vector2D screenPoint)
    {
      double cx = _Width;
      double cy = _Height;

      var v = new Vector3D();
      // The width and height must be set and non-zero, otherwise this divides by zero.
      v.X = (2.0 * screenPoint.X - cx) / cx;
      v.Y = (cy - 2.0 * screenPoint.Y) / cy;
      v.Z = 0.0;
      return v;
    }

    /// <summary>
    /// Gets the world to camera matrix.
    /// </summary>
    public Matrix4x4 World2Camera {  get => new Matrix4x4(_CameraOrigin, _CameraRotation); }

    /// <summary>
    /// Projects the specified 3D input point from world to camera space.
    /// </summary>
    /// <param name="pt">Specifies a 3D point in world space.</param>
    /// <returns>The 3D output point in camera space.</returns>
    public Point3D WorldToCamera(Point3D pt) => World2Camera * pt;

    /// <summary>
    /// Gets the camera to noramlized device coordinates (NDC) matrix.
    /// </summary>
    public Matrix4x4 Camera2Ndc
    {
      get
      {
        if (IsOrtho)
        {
          var wScale = new double[] { 2.0 / ImageSize.X, 2.0 / ImageSize.Y, 1.0 };
          var scale = new Matrix4x4(wScale);
          var clip = new Matrix4x4(NearClip, FarClip);
          return scale * clip;
        }
        else
        {
          // The height/width factor corrects the horizontal extent for a non-square viewport in
          // perspective mode.
          var wScale = new double[] { 1.0 * _Height / _Width, 1.0, 1.0 };
          var scale = new Matrix4x4(wScale);
          var clip = new Matrix4x4(_FieldOfView * Math.PI / 180.0, NearClip, FarClip);
          return scale * clip;
        }
      }
    }

    /// <summary>
    /// Gets the normalized device coordinates (NDC) to viewport matrix.
    /// </summary>
    public Matrix4x4 Ndc2Screen { get => new Matrix4x4(0.0, 0.0, (double)_Width, (double)_Height); }

    /// <summary>
    /// Gets the world to viewport matrix.
    /// </summary>
    public Matrix4x4 World2Screen
    {
      get
      {
        Matrix4x4 screen = Ndc2Screen;
        Matrix4x4 ndc = Camera2Ndc;
        Matrix4x4 look = World2Camera;
        Matrix4x4 world = screen * ndc * look;
        return world;
      }
    }

    /// <summary>
    /// Gets the viewport to camera matrix.
    /// </summary>
    public Matrix4x4 Screen2Camera
    {
      get
      {
        Matrix4x4 screen = World2Screen;
        Matrix4x4 inverse_s = screen.Inverse();
        Matrix4x4 world = World2Camera;
        return world * inverse_s;
      }
    }

    /// <summary>
    /// Projects the specified 3D point from world to viewport (or screen)
    /// space. Please note that the resulting pixel coordinates have a fractional part.
    /// This means that the resulting pixel coordinates are somewhere within the returned
    /// pixel rectangle. Usually the pixel center is defined as the upper left corner + (0.5, 0.5),
    /// but neglecting the fractional part and taking only the integer part of the result
    /// leads to the upper left corner of the pixel rectangle. At this time no save way is known
    /// to overcome this problem because we would need to know what the display driver implements.
    /// </summary>
    /// <param name="point">Specifies a 3D input point in world space.</param>
    /// <returns>A 3D output point in viewport space.</returns>
    public Point3D WorldToScreen(Point3D point) => World2Screen * point;

    /// <summary>
    /// Unproject the specified (2D) screen-point to the (3D) world-space into a z-plane, that running through this cameras target.
    /// </summary>
    /// <param name="sx">Left-right coordinate value of the screen space.</param>
    /// <param name="sy">Up-down coordinate value of the screen space</param>
    /// <returns>Back projected viewport x and y coordinates onto world space target z-plane</returns>
    public Point3D ScreenToWorld(int sx, int sy)
    {
      Matrix4x4 screen = World2Screen;

      // The screen depth of the target is used, so the result lies in the plane through the target
      // that faces the camera.
      Point3D v = screen * Target;
      Matrix4x4 inverse_ws = screen.Inverse();
      return inverse_ws * new Point3D(sx, sy, v.Z);
    }

    /// <summary>
    /// Unproject the specified (2D) screen-point to the (3D) camera-space.
    /// </summary>
    /// <param name="sx">Left-right coordinate value of the screen space.</param>
    /// <param name="sy">Up-down coordinate value of the screen space</param>
    /// <returns>Back projected viewport x and y coordinates onto camera space target z-plane</returns>
    public Point3D ScreenToCamera(int sx, int sy)
    {
      Point3D v = this.World2Screen * this.Target;
      return this.Screen2Camera * new Point3D(sx, sy, v.Z);
    }

    /// <summary>
    /// Transform the selected pixels to a plane in 3d space.
    /// </summary>
    /// <param name="sx">Specifies the x screen coordinate.</param>
    /// <param name="sy">Specifies the y screen coordinate.</param>
    /// <param name="planeOrigin">Specifies the plane origin.</param>
    /// <param name="planeNormal">Specifies the normal of the plane.</param>
    /// <returns>The corresponding point in 3D of the transformed pixel.</returns>
    public Point3D ScreenToPlane(int sx, int sy, Point3D planeOrigin, Vector3D planeNormal)
    {
      Point3D point3dWorld = this.ScreenToWorld(sx, sy);
      Matrix4x4 worldToEye = this.World2Camera.Inverse();
      // In orthographic mode all rays share the view direction; in perspective mode the ray runs
      // from the eye through the unprojected point.
      Vector3D viewDirection = IsOrtho ? worldToEye * new Vector3D(0.0, 0.0, -1.0) : (point3dWorld - this._CameraOrigin).UnitVector();
      Vector3D v = point3dWorld - planeOrigin;
      double num = v.Dot(planeNormal);
      double consinus = planeNormal.Dot(viewDirection);
      // When the ray is almost parallel to the plane, no intersection is computed and the point on
      // the target plane is returned unchanged.
      return
        Math.Abs(consinus) < (1.0E-5) ? point3dWorld :
          point3dWorld - num / consinus * viewDirection;
    }

    /// <summary>
    /// Transform the selected pixels to one of the three work planes in 3d
    /// space. The work plane is the one that is closest to being parallel
    /// to the view plane. Unlike WorldToPlane, this method does not
    /// require a normal vector on input. It will return the probable normal
    /// with its output.
    /// </summary>
    /// <param name="sx">specifies the x screen coordinate.</param>
    /// <param name="sy">specifies the y screen coordinate.</param>
    /// <param name="normal">returns a normal.</param>
    /// <returns>The corresponding work plane point in 3D of the transformed
    /// pixel.</returns>
    public Point3D ScreenToWorkPlane(int sx, int sy, ref Vector3D normal)
    {
      Point3D point3d;
      // The planes are tried in the order Z, X, Y; the first one not edge-on to the view is used,
      // even when another faces the camera more squarely.
      if (Math.Abs(this.ViewDir.Dot(Vector3D.ZAxis)) > (1.0E-5))
      {
        point3d = this.ScreenToPlane(sx, sy, Point3D.Origin, Vector3D.ZAxis);
        normal = Vector3D.ZAxis;
        return point3d;
      }
      if (Math.Abs(this.ViewDir.Dot(Vector3D.XAxis)) > (1.0E-5))
      {
        point3d = this.ScreenToPlane(sx, sy, Point3D.Origin, Vector3D.XAxis);
        normal = Vector3D.XAxis;
        return point3d;
      }
      point3d = this.ScreenToPlane(sx, sy, Point3D.Origin, Vector3D.YAxis);
      normal = Vector3D.YAxis;
      return point3d;
    }

    public double GetErrorToPixel(double dist)
    {
      if (_IsOrtho)
        return ImageSize.X / Width;
      // World size of one pixel at depth dist; in orthographic mode it does not depend on depth.
      return (ImageSize.X / Width * dist / FocalLength);
    }

    public double GetDistOnImagePlaneByPixel(int pixels)
    {
      if (_IsOrtho)
        return pixels * ImageSize.X / Width;
      return (ImageSize.X / Width * pixels / FocalLength);
    }
  }

}
