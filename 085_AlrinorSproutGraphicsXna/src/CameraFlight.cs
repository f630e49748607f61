namespace Alrinor.Sprout.Graphics.Xna
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Timers;

  using Alrinor.Sprout.Geometry.Contracts;
  using Alrinor.Sprout.Geometry.Shapes;
  using Alrinor.Sprout.Graphics.Xna.Contracts;
  using Alrinor.Sprout.Math;

  /// <summary>
  /// Represents an animation of the <see cref="ICamera"/> along curves
  /// for both the camera position and the point the camera looks at.
  /// </summary>
  public sealed class CameraFlight : ICameraFlight
  {
    #region Constants and Fields

    /// <summary>
    /// The timer responsible to continuously drive the flight animation.
    /// </summary>
    private readonly Timer timer;

    /// <summary>
    /// <c>true</c> to adjust the velocity automatically to the relative velocity curve.
    /// </summary>
    private bool adjustVelocityAutomatically;

    /// <summary>
    /// The optional trajectory of the camera.
    /// </summary>
    private ICurve cameraTrajectory;

    /// <summary>
    /// The duration of the flight.
    /// </summary>
    private TimeSpan duration;

    /// <summary>
    /// The means to create a flight path.
    /// </summary>
    private Lazy<FlightDefinition> flightDefinition;

    /// <summary>
    /// The index of the current frame.
    /// </summary>
    private int frame;

    /// <summary>
    /// The frames per second, i.e. they determine the update <see cref="timer"/>.
    /// </summary>
    /// <remarks>
    /// A value smaller than or equal to zero means that the <see cref="timer"/> is not used.
    /// </remarks>
    private int framesPerSecond;

    /// <summary>
    /// The optional trajectory of the point to look at.
    /// </summary>
    private ICurve lookAtTrajectory;

    /// <summary>
    /// The optional velocity at which the camera is moving along its <see cref="cameraTrajectory"/>.
    /// </summary>
    /// <remarks>
    /// The more quickly the camera moves the faster it gets closer to the object it looks at.
    /// </remarks>
    private ICurve relativeVelocity;

    /// <summary>
    /// The optional function to calculate the cost of scaling.
    /// </summary>
    /// <remarks>
    /// By default the scale is taken from the <see cref="scaleTrajectory"/>.
    /// </remarks>
    private Func<IPoint3, IPoint3, double> scaleCost;

    /// <summary>
    /// The optional trajectory of the scale of the camera along its <see cref="cameraTrajectory"/>.
    /// </summary>
    private ICurve scaleTrajectory;

    /// <summary>
    /// The optional transformation function allows to mirror the flight path within 3D space.
    /// </summary>
    private Func<ICurve, Vector3D, Vector3D> transformation;

    /// <summary>
    /// The optional function to calculate the cost of velocity adjustment.
    /// </summary>
    /// <remarks>
    /// By default the cost is considered the linear euclidean distance.
    /// </remarks>
    private Func<IPoint3, IPoint3, double> velocityCost;

    #endregion

    #region Events

    /// <summary>
    /// Notifies about any progress on the flight path.
    /// </summary>
    public event EventHandler<CameraFlightProgressEventArgs> Progress;

    #endregion

    #region Constructors and Destructors

    /// <summary>
    /// Initializes a new instance of the <see cref="CameraFlight"/> class.
    /// </summary>
    /// <param name="camera">The camera to be animated.</param>
    public CameraFlight(ICamera camera)
    {
      adjustVelocityAutomatically = true;
      duration = TimeSpan.FromSeconds(10);
      frame = -1;
      framesPerSecond = 20;
      timer = new Timer();
      timer.Elapsed += this.TimerElapsed;

      // Builds the lazy definition for the first time, because other members read flightDefinition
      // without a null check.
      this.ResetFlightDefinition();

      this.Camera = camera ?? throw new ArgumentNullException(nameof(camera));
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="CameraFlight"/> class.
    /// </summary>
    /// <param name="camera">The camera to be animated.</param>
    /// <param name="other">The instance of the <see cref="CameraFlight"/> to base animation on.</param>
    public CameraFlight(ICamera camera, CameraFlight other)
    {
      adjustVelocityAutomatically = true;
      duration = TimeSpan.FromSeconds(10);
      frame = -1;
      framesPerSecond = 20;

      this.Camera = camera ?? throw new ArgumentNullException(nameof(camera));

      if (other == null)
      {
        throw new ArgumentNullException(nameof(other));
      }

      timer = new Timer();
      timer.Elapsed += this.TimerElapsed;

      this.adjustVelocityAutomatically = other.adjustVelocityAutomatically;
      this.cameraTrajectory = other.cameraTrajectory;
      this.duration = other.duration;
      // The frame index is copied, while the definition is rebuilt for this instance and the timer
      // is not shared.
      this.frame = other.frame;
      this.framesPerSecond = other.framesPerSecond;
      this.lookAtTrajectory = other.lookAtTrajectory;
      this.relativeVelocity = other.relativeVelocity;
      this.scaleCost = other.scaleCost;
      this.scaleTrajectory = other.scaleTrajectory;
      this.transformation = other.transformation;
      this.velocityCost = other.velocityCost;

      this.ResetFlightDefinition();
    }

    #endregion

    #region Public Properties

    /// <summary>
    /// Gets or sets a value indicating whether to adjust velocity automatically.
    /// </summary>
    /// <value><c>true</c> to to adjust velocity automatically; otherwise, <c>false</c>.</value>
    public bool AdjustVelocityAutomatically
    {
      get
      {
        return adjustVelocityAutomatically;
      }

      set
      {
        adjustVelocityAutomatically = value;
        ResetFlightDefinition();
      }
    }

    /// <summary>
    /// Gets the <see cref="ICamera"/> which is animated.
    /// </summary>
    public ICamera Camera { get; }

    /// <summary>
    /// Gets or sets the trajectory.
    /// </summary>
    /// <value>A <see cref="ICurve"/> that describes the trajectory.</value>
    public ICurve CameraTrajectory
    {
      get
      {
        return cameraTrajectory;
      }

      set
      {
        cameraTrajectory = value;
        this.ResetFlightDefinition();
      }
    }

    /// <summary>
    /// Gets the current index of the flight progress.
    /// </summary>
    public int CurrentFrame
    {
      get
      {
        // Before the definition is first evaluated the frame counter may hold a stale value, so -1
        // is reported instead.
        return this.flightDefinition?.IsValueCreated == true ? frame : -1;
      }
    }

    /// <summary>
    /// Gets or sets the duration.
    /// </summary>
    /// <value>The number of seconds the entire flight should take.</value>
    public TimeSpan Duration
    {
      get
      {
        return duration;
      }

      set
      {
        duration = value;
        ResetFlightDefinition();
      }
    }

    /// <summary>
    /// Gets the number of prepared frames.
    /// </summary>
    public int FrameCount => this.flightDefinition?.Value?.Count ?? 0;

    /// <summary>
    /// Gets or sets the frames per second.
    /// </summary>
    public int FramesPerSecond
    {
      get
      {
        return framesPerSecond;
      }

      set
      {
        framesPerSecond = value;
        this.ResetFlightDefinition();
      }
    }

    /// <summary>
    /// Gets a value indicating whether this <see cref="CameraFlight"/> is playing.
    /// </summary>
    /// <value><c>true</c> if playing; otherwise, <c>false</c>.</value>
    public bool IsPlaying => timer.Enabled;

    /// <summary>
    /// Gets or sets the trajectory of a point to look at.
    /// </summary>
    /// <value>A <see cref="ICurve"/> that describes the trajectory.</value>
    public ICurve LookAtTrajectory
    {
      get
      {
        return lookAtTrajectory;
      }

      set
      {
        lookAtTrajectory = value;
        this.ResetFlightDefinition();
      }
    }

    /// <summary>
    /// Gets or sets the velocity.
    /// </summary>
    /// <value>The velocity at which the camera is moving along its trajectory.</value>
    /// <remarks>The more quickly the camera moves the faster it gets closer to the object it looks at.</remarks>
    public ICurve RelativeVelocity
    {
      get
      {
        return relativeVelocity;
      }

      set
      {
        relativeVelocity = value;
        this.ResetFlightDefinition();
      }
    }

    /// <summary>
    /// Gets or sets the scale.
    /// </summary>
    /// <value>A <see cref="ICurve"/> that describes how the <see cref="Camera"/> is supposed to be scaled while the animation is running.</value>
    public ICurve Scale
    {
      get
      {
        return scaleTrajectory;
      }

      set
      {
        scaleTrajectory = value;
        this.ResetFlightDefinition();
      }
    }

    /// <summary>
    /// Gets or sets the function used to calculate the cost of the usage of the <see cref="Scale"/>.
    /// </summary>
    public Func<IPoint3, IPoint3, double> ScaleCost
    {
      get
      {
        return scaleCost;
      }

      set
      {
        scaleCost = value;
        this.ResetFlightDefinition();
      }
    }

    /// <summary>
    /// Gets or sets the transformation; if one is set it starts transforming the trajectory from that point onwards.
    /// </summary>
    public Func<ICurve, Vector3D, Vector3D> Transformation
    {
      get
      {
        return transformation;
      }

      set
      {
        transformation = value;
        this.ResetFlightDefinition();
      }
    }

    /// <summary>
    /// Gets or sets the function used to calculate the cost of the usage of the <see cref="RelativeVelocity"/>.
    /// </summary>
    public Func<IPoint3, IPoint3, double> VelocityCost
    {
      get
      {
        return velocityCost;
      }

      set
      {
        velocityCost = value;
        this.ResetFlightDefinition();
      }
    }

    #endregion

    #region Public Methods and Operators

    /// <summary>
    /// Creates a flight directing towards a given <paramref name="lookAt"/> along a given <paramref name="cameraTrajectory"/>
    /// with the camera being pointed to make a circle around the center, keeping the original distance to it.
    /// </summary>
    /// <param name="camera">The camera to create the animation for.</param>
    /// <param name="lookAt">Point that should be left behind.</param>
    /// <param name="cameraTrajectory">The curve describing the camera path.</param>
    /// <returns>The newly created <see cref="CameraFlight"/>.</returns>
    public static CameraFlight CreateFlightAroundLookAt(ICamera camera, IPoint3 lookAt, IContainsVertices cameraTrajectory)
    {
      if (camera == null)
      {
        throw new ArgumentNullException(nameof(camera));
      }

      if (lookAt == null)
      {
        throw new ArgumentNullException(nameof(lookAt));
      }

      if (cameraTrajectory == null)
      {
        throw new ArgumentNullException(nameof(cameraTrajectory));
      }

      // A zero-length segment keeps the look-at point fixed at the same point for every frame.
      var result = new CameraFlight(camera) { LookAtTrajectory = new LineSegment(lookAt, lookAt, DimensionKind.XYZ) };
      result.CameraTrajectory = new LineSegmentStrip(cameraTrajectory.GetVertices(), DimensionKind.XYZ);
      return result;
    }

    /// <summary>
    /// Creates a flight positioning the camera at a given <paramref name="cameraPosition"/>
    /// while pointing it along a given <paramref name="lookAtTrajectory"/>.
    /// </summary>
    /// <param name="camera">The camera to create the animation for.</param>
    /// <param name="cameraPosition">The position the <paramref name="camera"/> should be at.</param>
    /// <param name="lookAtTrajectory">The curve describing the points the <paramref name="camera"/> should point to.</param>
    /// <returns>The newly created <see cref="CameraFlight"/>.</returns>
    public static CameraFlight CreateFlightLookingAround(ICamera camera, IPoint3 cameraPosition, IContainsVertices lookAtTrajectory)
    {
      if (camera == null)
      {
        throw new ArgumentNullException(nameof(camera));
      }

      if (cameraPosition == null)
      {
        throw new ArgumentNullException(nameof(cameraPosition));
      }

      if (lookAtTrajectory == null)
      {
        throw new ArgumentNullException(nameof(lookAtTrajectory));
      }

      var result = new CameraFlight(camera);
      result.LookAtTrajectory = new LineSegmentStrip(lookAtTrajectory.GetVertices(), DimensionKind.XYZ);
      // A zero-length segment keeps the camera in place while the look-at point moves.
      result.CameraTrajectory = new LineSegment(cameraPosition, cameraPosition, DimensionKind.XYZ);
      return result;
    }

    /// <summary>
    /// Clears this instance and resets the camera.
    /// </summary>
    public void Clear()
    {
      this.cameraTrajectory = null;
      this.lookAtTrajectory = null;
      this.frame = -1;
      // Clearing both trajectories makes the next definition null, so playing afterwards does
      // nothing until new trajectories are set.
      this.Camera.Scale = Vector3D.One;
      this.Camera.NotifyCameraChanged();
      this.ResetFlightDefinition();
    }

    /// <summary>
    /// Sets the state of the attributes of the <see cref="ICamera"/> to the specified <paramref name="newFrame"/>.
    /// </summary>
    /// <param name="newFrame">The frame to move to.</param>
    /// <returns><c>true</c> if there were definitions for the given frame.</returns>
    public bool MoveToFrame(int newFrame)
    {
      this.frame = newFrame;

      // Reading Value builds the definition on first use, before FrameCount is checked, so the
      // range check sees the real frame count.
      var definition = this.flightDefinition.Value;

      // Out of range, and also when there is no definition, playback stops and the camera scale
      // returns to one, which is how timer playback ends after the last frame.
      if (this.frame < 0 || this.frame >= this.FrameCount)
      {
        this.timer.Stop();
        this.frame = -1;
        this.Camera.Scale = Vector3D.One;
        this.Camera.NotifyCameraChanged();
        return false;
      }

      var cameraPosition = definition.CameraTrajectory[this.frame];
      var lookAt = definition.LookAtTrajectory[this.frame];

      this.Camera.Position = cameraPosition;
      this.Camera.LookAt = lookAt;

      if (this.Camera is OrthographicCamera orthographicCamera)
      {
        // The orthographic width is set so it matches a view angle of 0.35 radians to each side of
        // the look vector at the current distance.
        orthographicCamera.Width = (float)(this.Camera.LookVector.Length() * Math.Tan(0.35) * 2);
      }

      //// Ensure that we never look directly towards up or down.
      var lookVector = cameraPosition - lookAt;
      var lookDirection = lookVector;
      lookDirection.Z = 0;
      Vector3D rotationAxis;

      // The horizontal part is at least half of the squared look length, meaning the view is no
      // steeper than 45 degrees; then the up vector is tilted by the elevation angle.
      if (lookDirection.LengthSquared() >= lookVector.LengthSquared() / 2)
      {
        Vector3D.Normalize(ref lookVector, out lookVector);
        Vector3D.Normalize(ref lookDirection, out lookDirection);
        rotationAxis = Vector3D.Cross(lookVector, lookDirection);
      }
      else
      {
        Vector3D.Normalize(ref lookVector, out lookVector);
        // For steep views the axis is taken from UnitZ crossed with the look vector, so it stays
        // defined when the horizontal part is near zero.
        rotationAxis = Vector3D.Cross(Vector3D.UnitZ, lookVector);
      }

      // A zero axis occurs for a level look vector or a vertical one; there the fixed up direction
      // is used.
      if (Vector3D.Zero.AlmostEqual(ref rotationAxis))
      {
        this.Camera.UpDirection = Vector3D.Up;
      }
      else
      {
        var angle = Vector3D.AngleBetween(lookDirection, lookVector, rotationAxis);
        this.Camera.UpDirection = XnaHelper.Rotate(Vector3D.UnitZ, Vector3D.Zero, rotationAxis, angle);
      }

      // The scale list is only filled when a scale curve or cost function was set; otherwise the
      // camera keeps its current scale.
      if (definition.ScaleTrajectory.Count != 0)
      {
        var scaleFactor = definition.ScaleTrajectory[this.frame];

        this.Camera.Scale = new Vector3D(scaleFactor, scaleFactor, scaleFactor);
      }

      this.Camera.NotifyCameraChanged();

      // The handler is copied to a local first so unsubscription on another thread cannot null it
      // between the check and the call.
      if (this.Progress is EventHandler<CameraFlightProgressEventArgs> handler)
      {
        handler(this, new CameraFlightProgressEventArgs(this));
      }

      return true;
    }

    /// <summary>
    /// Applies the next frame.
    /// </summary>
    /// <returns><c>true</c> if there were definitions for the given frame.</returns>
    public bool NextFrame()
    {
      // The counter is advanced before the move, so from -1 the first call shows frame 0.
      var newFrame = ++this.frame;
      return this.MoveToFrame(newFrame);
    }

    /// <summary>
    /// Applies the previous frame.
    /// </summary>
    /// <returns><c>true</c> if there were definitions for the given frame.</returns>
    public bool PreviousFrame()
    {
      // Stepping back from frame 0 reaches -1, which MoveToFrame treats as out of range and
      // resets.
      var newFrame = --this.frame;
      return this.MoveToFrame(newFrame);
    }

    /// <summary>
    /// Starts this instance by positioning the <see cref="ICamera"/> at the first frame of the flight.
    /// </summary>
    /// <param name="resume">
    /// <c>true</c> to resume from the latest <see cref="CurrentFrame"/> if possible;
    /// otherwise <c>false</c> to restart the animation.
    /// </param>
    /// <returns><c>true</c> if the animation was started, otherwise <c>false</c>.</returns>
    public bool Start(bool resume)
    {
      this.Stop();

      // Durations under one second are refused even though they may still yield enough frames.
      if (this.duration.TotalSeconds < 1)
      {
        return false;
      }

      if (this.framesPerSecond <= 0)
      {
        return false;
      }

      // A null definition means too few frames or a missing trajectory.
      if (this.flightDefinition.Value == null)
      {
        return false;
      }

      // Starting from -1 lets the first timer tick show frame 0.
      if (resume == false ||
          this.frame >= this.FrameCount)
      {
        this.frame = -1;
      }

      this.timer.Start();

      return true;
    }

    /// <summary>
    /// Stops this instance.
    /// </summary>
    public void Stop()
    {
      if (this.timer.Enabled == false)
      {
        return;
      }

      timer.Stop();
    }

    #endregion

    #region Methods

    /// <summary>
    /// Normalizes the velocity values such that their average equals <c>1</c>.
    /// </summary>
    /// <param name="velocity">
    /// The initially determined velocity of the camera
    /// while moving along its its <see cref="cameraTrajectory"/>.
    /// </param>
    /// <param name="scale">
    /// An optionally passed scaling value to be applied on top
    /// after the initial normalization was achieved.
    /// </param>
    /// <returns>
    /// <c>true</c> if the normalization process concluded successfully; otherwise, <c>false</c>.
    /// </returns>
    private static bool NormalizeVelocity(IList<Vector2D> velocity, double scale)
    {
      if (velocity.Count > 0)
      {
        // X holds the raw speed and Y receives the normalized one; a zero or negative average
        // cannot be normalized and the method reports failure.
        var average = velocity.Average(v => v.X);
        if (average > 0)
        {
          for (var ii = 0; ii < velocity.Count; ii++)
          {
            var v = velocity[ii];
            v.Y = v.X / average;
            // Scale stretches each value's distance from 1: with scale 1.05 a value of 1.2 becomes
            // 1.21 and 0.8 becomes 0.79, keeping the average at 1.
            if (scale > 0 && !MathPrecision.AlmostEqual(scale, 1))
            {
              v.Y -= 1;
              v.Y *= scale;
              v.Y += 1;
            }

            velocity[ii] = v;
          }

          return true;
        }
      }

      return false;
    }

    /// <summary>
    /// Creates a new flight definition holding the positions of the camera, the points to look at
    /// and the scale for every frame of the flight.
    /// </summary>
    /// <returns>The newly created flight definition.</returns>
    private FlightDefinition CreateFlightDefinition()
    {
      // Frame count is duration divided by frame length, truncated: 10 s at 20 fps gives 0.05 s
      // frames and 200 frames. A framesPerSecond of zero or less divides by zero or yields a
      // negative length, so Start rejects those values before the lazy definition is built.
      var frameDuration = TimeSpan.FromSeconds(1d / this.framesPerSecond);
      var length = (int)(this.duration.Ticks / frameDuration.Ticks);

      // Fewer than three frames produce no definition; FrameCount then reports zero and
      // MoveToFrame resets the camera.
      if (length < 3)
      {
        return null;
      }

      if (this.cameraTrajectory == null || this.lookAtTrajectory == null)
      {
        return null;
      }

      // The timer interval is set here, when the definition is built, not when FramesPerSecond is
      // assigned, so a rate change only takes effect once the definition is created again.
      this.timer.Interval = TimeSpan.FromSeconds(1d / this.framesPerSecond).TotalMilliseconds;

      var result = new FlightDefinition();

      result.CameraTrajectory.Capacity = length;
      result.LookAtTrajectory.Capacity = length;

      // Each step divides the full curve length by the frame count, so with velocity 1 the last
      // frame sits one step short of the end of the curve.
      var cameraTrajectoryStep = this.cameraTrajectory.GetLength(DimensionKind.XYZ) / length;
      var lookAtStep = this.lookAtTrajectory.GetLength(DimensionKind.XYZ) / length;

      var cameraTrajectoryLength = 0d;
      var lookAtLength = 0d;

      var velocity = new List<Vector2D>();

      // The velocity pass runs in its own loop before the frames are sampled, because the velocity
      // list must be normalized over all frames before any frame can use it.
      if (this.relativeVelocity != null || this.adjustVelocityAutomatically || this.velocityCost != null)
      {
        velocity.Capacity = length;

        // A relative velocity curve is sampled by its own length, independent of the camera and
        // look-at curves.
        var relativeLengthStep = this.relativeVelocity != null ? this.relativeVelocity.GetLength(DimensionKind.XY) / length : 0;
        var relativeLength = 0d;

        for (var ii = 0; ii < length; ii++)
        {
          // The Z of the relative velocity curve is used as the raw speed; the camera and look-at
          // lengths still advance in this branch even though only the velocity curve is read.
          if (this.relativeVelocity != null)
          {
            velocity.Add(new Vector2D(this.relativeVelocity.GetPointAtLength(relativeLength, DimensionKind.XY).GetZ(), 0));
            relativeLength += relativeLengthStep;
          }
          else
          {
            var velocityCurrent = this.cameraTrajectory.GetPointAtLength(cameraTrajectoryLength, DimensionKind.XYZ);
            var lookAtCurrent = this.lookAtTrajectory.GetPointAtLength(lookAtLength, DimensionKind.XYZ);

            // Without a cost function the raw speed is the distance between camera and look-at
            // point, so the camera moves faster when far away and slower when close.
            velocity.Add(new Vector2D(this.velocityCost?.Invoke(velocityCurrent, lookAtCurrent) ?? Math.Sqrt(Point3.DistanceSquared(velocityCurrent, lookAtCurrent)), 0));
          }

          cameraTrajectoryLength += cameraTrajectoryStep;
          lookAtLength += lookAtStep;
        }

        // Automatic adjustment widens deviations from the average by 5 percent; a failed
        // normalization clears the list so every frame falls back to velocity 1.
        if (!NormalizeVelocity(velocity, this.adjustVelocityAutomatically ? 1.05 : 1))
        {
          velocity.Clear();
        }

        // The lengths are rewound so the frame loop samples both curves again from their start.
        cameraTrajectoryLength = 0;
        lookAtLength = 0;
      }

      if (this.scaleTrajectory != null || this.scaleCost != null)
      {
        result.ScaleTrajectory.Capacity = length;
      }

      var scaleLengthStep = this.scaleTrajectory != null ? this.scaleTrajectory.GetLength(DimensionKind.XY) / length : 0;
      var scaleLength = 0d;

      for (var ii = 0; ii < length; ii++)
      {
        var cameraLocation = this.cameraTrajectory.GetPointAtLength(cameraTrajectoryLength, DimensionKind.XYZ);
        var lookAtLocation = this.lookAtTrajectory.GetPointAtLength(lookAtLength, DimensionKind.XYZ);

        // The untransformed point is sampled, and only the stored position goes through the
        // transformation, so cost functions see the untransformed points.
        result.CameraTrajectory.Add(this.Transform(this.cameraTrajectory, cameraLocation));
        result.LookAtTrajectory.Add(this.Transform(this.lookAtTrajectory, lookAtLocation));

        if (this.scaleTrajectory != null || this.scaleCost != null)
        {
          // A scale cost function takes precedence over the scale curve; the scale curve's Z value
          // is the uniform scale factor.
          var lengthScale = this.scaleCost?.Invoke(cameraLocation, lookAtLocation)
                            ?? this.scaleTrajectory.GetPointAtLength(scaleLength, DimensionKind.XY).GetZ();
          result.ScaleTrajectory.Add(lengthScale);
        }

        // Y holds the normalized speed, so with an average of 1 the frames still cover about the
        // full length of the curve: raw speeds 1, 2 and 3 average 2 and become 0.5, 1 and 1.5.
        var v = velocity.Count > 0 ? velocity[ii].Y : 1;
        cameraTrajectoryLength += v * cameraTrajectoryStep;
        lookAtLength += v * lookAtStep;
        scaleLength += scaleLengthStep;
      }

      return result;
    }

    /// <summary>
    /// Resets the animation.
    /// </summary>
    /// <remarks>
    /// Should be called when something has changed that prevents the currently
    /// stored animation definitions from being still correct. Instead of actively
    /// calling this method as part of using <see cref="Camera"/>
    /// the set is performing the reset implicitly.
    /// </remarks>
    private void ResetFlightDefinition()
    {
      // A fresh Lazy is only needed once the old one has been evaluated; an unevaluated one will
      // read the current settings anyway.
      if (this.flightDefinition == null || this.flightDefinition.IsValueCreated)
      {
        this.flightDefinition = new Lazy<FlightDefinition>(this.CreateFlightDefinition);
      }
    }

    /// <summary>
    /// Handles the <see cref="Timer.Elapsed"/> event of the <see cref="timer"/>.
    /// </summary>
    /// <param name="source">The source of the event.</param>
    /// <param name="e">The <see cref="ElapsedEventArgs"/> instance containing the event data.</param>
    private void TimerElapsed(object source, ElapsedEventArgs e)
    {
      // System.Timers.Timer raises this on a thread-pool thread, so camera updates and Progress
      // handlers run off the thread that called Start.
      this.NextFrame();
    }

    private Vector3D Transform(ICurve curve, IPoint3 p)
    {
      var result = Point3.ToVector3(p);
      if (this.transformation != null)
      {
        result = this.transformation(curve, result);
      }

      return result;
    }

    #endregion

    /// <summary>
    /// Describes a flight.
    /// </summary>
    private sealed class FlightDefinition
    {
      #region Constants and Fields

      /// <summary>
      /// The trajectory of the camera.
      /// </summary>
      private readonly List<Vector3D> cameraTrajectory;

      /// <summary>
      /// The trajectory of the object to look at.
      /// </summary>
      private readonly List<Vector3D> lookAtTrajectory;

      /// <summary>
      /// The scale trajectory.
      /// </summary>
      private readonly List<double> scaleTrajectory;

      #endregion

      #region Constructors and Destructors

      /// <summary>
      /// Initializes a new instance of the <see cref="FlightDefinition"/> class.
      /// </summary>
      public FlightDefinition()
      {
        this.cameraTrajectory = new List<Vector3D>();
        this.lookAtTrajectory = new List<Vector3D>();
        this.scaleTrajectory = new List<double>();
      }

      #endregion

      #region Public Properties

      /// <summary>
      /// Gets the camera trajectory.
      /// </summary>
      /// <value>
      /// The trajectory of the camera.
      /// </value>
      public List<Vector3D> CameraTrajectory => this.cameraTrajectory;

      /// <summary>
      /// Gets the count.
      /// </summary>
      /// <value>The total number of frames.</value>
      public int Count => Math.Min(this.CameraTrajectory.Count, this.LookAtTrajectory.Count);

      /// <summary>
      /// Gets the look at trajectory.
      /// </summary>
      /// <value>
      /// The trajectory of the point to look at.
      /// </value>
      public List<Vector3D> LookAtTrajectory => this.lookAtTrajectory;
      /// <summary>
      /// Gets the scale trajectory.
      /// </summary>
      /// <value>
      /// The scale trajectory.
      /// </value>
      public List<double> ScaleTrajectory => this.scaleTrajectory;

      #endregion
    }
  }
}
