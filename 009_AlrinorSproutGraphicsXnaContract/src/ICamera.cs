namespace Alrinor.Sprout.Graphics.Xna.Contracts
{
    using System;
    using SharpDX;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Math;

    /// <summary>
    /// Interface describing the properties and functions of a camera.
    /// </summary>
    public interface ICamera : ICloneable
    {
        /// <summary>
        /// Event raised when the camera has been changed.
        /// </summary>
        event EventHandler<EventArgs> CameraChanged;

        /// <summary>
        /// Event raised after a change, if <see cref="CameraChanged"/> has been raised before.
        /// </summary>
        event EventHandler<EventArgs> PostCameraChanged;

        /// <summary>
        /// Gets or sets the effective bounding box of the camera.
        /// </summary>
        BoundingBox BoundingBox { get; set; }

        /// <summary>
        /// Gets the frustum defining the viewing area.
        /// </summary>
        BoundingFrustum BoundingFrustum { get; }

        /// <summary>
        /// Gets or sets the <see cref="CameraMode"/>.
        /// </summary>
        CameraMode CameraMode { get; set; }

        /// <summary>
        /// Collection of clip planes in world space.
        /// The coefficients of the clip planes are in world space.
        /// </summary>
        Plane3[] ClipPlanes { get; set; }

        /// <summary>
        /// Gets a value indicating whether the camera is using orbital orientation mode.
        /// </summary>
        bool IsOrbital { get; }

        /// <summary>
        /// Gets a value indicating if the camera is located in a plane.
        /// </summary>
        bool IsVisible2D { get; }

        /// <summary>
        /// Gets or sets the light intensities.
        /// </summary>
        Vector4 LightIntensities { get; set; }

        /// <summary>
        /// Gets or sets the light intensity.
        /// NOTE: Alpha is treated as specular light intensity so do not use it for alpha blending.
        /// </summary>
        float LightIntensity { get; set; }

        /// <summary>
        /// Gets or sets the point where the camera is looking at.
        /// </summary>
        Vector3D LookAt { get; set; }

        /// <summary>
        /// Gets the direction (dynamic parameter) where the camera is looking to.
        /// </summary>
        Vector3D LookDirection { get; }

        /// <summary>
        /// Gets the look vector from the position to lookAt.
        /// </summary>
        Vector3D LookVector { get; }

        /// <summary>
        /// Gets or sets whether the camera is in orbit mode.
        /// </summary>
        bool OrbitMode { get; set; }

        /// <summary>
        /// Gets the pixel scale factor.
        /// </summary>
        float PixelScale { get; }

        /// <summary>
        /// Gets the point cloud highlighting.
        /// </summary>
        PointCloudHighlighting PointCloudHighlighting { get; }

        /// <summary>
        /// Gets or sets the size of a point.
        /// </summary>
        float PointSize { get; set; }

        /// <summary>
        /// Gets or sets the position of the camera.
        /// </summary>
        Vector3D Position { get; set; }

        /// <summary>
        /// Gets the projection type of the viewport.
        /// </summary>
        ProjectionType ProjectionType { get; }

        /// <summary>
        /// Gets or sets the orientation of the camera as euler angles (static parameter).
        /// The y-component represents and sets the heading/yaw angle, x-component sets pitch angle, z-component sets the
        /// rotation angle around the look direction.
        /// The following idioms are possible:
        /// - Result = YawPitchRoll = z-component = 0 or singular
        /// - Result = z-component != 0 and YawPitchRoll = z-component = 0
        /// - Result &amp; YawPitchRoll are equal for z-component != 0 
        /// The z-component is also used for order management and sorting of points.
        /// </summary>
        Vector3D Rotation {get; set; }

        /// <summary>
        /// Gets or sets the view scale of the camera.
        /// It is coupled to and directly depends on the camera position. Changing the
        /// camera's distance to the scene, i.e. the distance where the camera is pointing
        /// to, directly correlates with the view scale.
        /// </summary>
        Vector3D Scale { get; set; }

        /// <summary>
        /// Gets or sets the up direction (dynamic parameter).
        /// </summary>
        Vector3D UpDirection { get; set; }

        /// <summary>
        /// Gets or sets the viewport.
        /// </summary>
        Viewport Viewport { get; set; }

        /// <summary>
        /// Gets or sets the orientation of the camera in terms of yaw/pitch/roll (dynamic parameter).
        /// This orientation is relative to the origin of the world geometry in cartesian coordinates.
        /// </summary>
        Vector3D YawPitchRoll {get; set; }

        /// <summary>
        /// Gets or sets whether the camera is using look around mode to rotate or not.
        /// </summary>
        bool LookAroundEnabled { get; set; }

        /// <summary>
        /// Gets the projection matrix.
        /// </summary>
        /// <param name="projection">The <see cref="Matrix"/> receiving the projection matrix.</param>
        void GetProjectionMatrix(out Matrix projection);

        /// <summary>
        /// Gets the projection matrix.
        /// </summary>
        /// <param name="projection">The <see cref="Matrix4D"/> receiving the projection matrix.</param>
        void GetProjectionMatrix(out Matrix4D projection);

        /// <summary>
        /// Gets the world space ray the corresponds
        /// to a point on the screen.
        /// </summary>
        /// <param name="screenPosition">The 2d position on the screen.</param>
        /// <param name="tolerance">Ray tolerance in World Space units.</param>
        /// <returns>The ray from camera to the world space point.</returns>
        Ray3 GetRay(Vector2D screenPosition, out double tolerance);

        /// <summary>
        /// Gets the world space ray the corresponds
        /// to a 2d position and a pixel tolerance value.
        /// </summary>
        /// <param name="screenPosition">The 2d position on the screen.</param>
        /// <param name="selectionToleranceInPixels">The ray tolerance in display units.</param>
        /// <param name="tolerance">Ray tolerance in World Space units.</param>
        /// <returns>The world space ray.</returns>
        Ray3 GetRay(Vector2D screenPosition, float selectionToleranceInPixels, out double tolerance);

        /// <summary>
        /// Gets the screen world transformation.
        /// This includes ScreenProjection, View and World without the projection.
        /// </summary>
        /// <param name="screenWorld">The screen world transformation.</param>
        void GetScreenWorldMatrix(out Matrix screenWorld);

        /// <summary>
        /// Gets the screen world transformation.
        /// This includes ScreenProjection, View and World without the projection.
        /// </summary>
        /// <param name="screenWorld">The screen world transformation.</param>
        void GetScreenWorldMatrix(out Matrix4D screenWorld);

        /// <summary>
        /// Gets the screen world view projection matrix.
        /// This includes ScreenProjection, View, World and Projection.
        /// ScreenProjection|View|World|Projection denote the individual transformation matrices.
        /// </summary>
        /// <param name="screenWorldViewProjection">The screen world view projection.</param>
        void GetScreenWorldViewProjectionMatrix(out Matrix screenWorldViewProjection);

        /// <summary>
        /// Gets the screen world view projection matrix.
        /// This includes ScreenProjection, View, World and Projection.
        /// ScreenProjection|View|World|Projection denote the individual transformation matrices.
        /// </summary>
        /// <param name="screenWorldViewProjection">The screen world view projection.</param>
        void GetScreenWorldViewProjectionMatrix(out Matrix4D screenWorldViewProjection);

        /// <summary>
        /// Gets the view matrix.
        /// </summary>
        /// <param name="view">The view matrix.</param>
        void GetViewMatrix(out Matrix view);

        /// <summary>
        /// Gets the view matrix.
        /// </summary>
        /// <param name="view">The view matrix.</param>
        void GetViewMatrix(out Matrix4D view);

        /// <summary>
        /// Gets the world matrix.
        /// </summary>
        /// <param name="world">The world matrix</param>
        void GetWorldMatrix(out Matrix world);

        /// <summary>
        /// Gets the world matrix.
        /// </summary>
        /// <param name="world">The world matrix</param>
        void GetWorldMatrix(out Matrix4D world);

        /// <summary>
        /// Gets the world space position that corresponds 
        /// to a 2d point near the screen.
        /// </summary>
        /// <param name="screenPosition">The 2d position on the screen.</param>
        /// <param name="intersectionProvider">
        /// An optional intersectionProvider over the functional drawables
        /// in the target.
        /// </param>
        /// <returns>
        /// The world space intersection point, or infinity (if no 
        /// intersection was possible)
        /// </returns>
        Vector3D GetWorldPosition(Vector2D screenPosition, IIntersectionProvider intersectionProvider);
        
        /// <summary>
        /// Gets the world space ray the corresponds
        /// to a point on the screen.
        /// </summary>
        /// <param name="screenPosition">The 2d position on the screen.</param>
        /// <param name="intersectionProvider">An optional intersectionProvider
        /// to be asked with every ray,  or null.</param>
        /// <returns>
        /// The world space ray.
        /// </returns>
        /// <remarks>
        /// An intersectionProvider may change the ray according to the
        /// transformation stack.
        /// </remarks>
        Ray3 GetWorldRay(Vector2D screenPosition, IIntersectionProvider intersectionProvider);

        /// <summary>
        /// Gets the World View Projection matrix.
        /// </summary>
        /// <param name="worldViewProjection">The World View Projection matrix.</param>
        void GetWorldViewProjectionMatrix(out Matrix worldViewProjection);

        /// <summary>
        /// Gets the World View Projection matrix.
        /// </summary>
        /// <param name="worldViewProjection">The World View Projection matrix.</param>
        void GetWorldViewProjectionMatrix(out Matrix4D worldViewProjection);

        /// <summary>
        /// Forces a notification to the camera that it should update. Generally used when 
        /// the camera configuration has been explicitly changed to show in viewports.
        /// </summary>
        void NotifyCameraChanged();

		/// <summary>
		/// Pans the camera from one screen point to another.
		/// </summary>
		/// <param name="oldScreenPosition">The old screen position.</param>
		/// <param name="newScreenPosition">The new screen position.</param>
		/// <param name="intersectionProvider">The intersection provider.</param>
		/// <param name="adjustLookAt">if set to <c>true</c> [adjust look at].</param>
		void Pan(Vector2D oldScreenPosition, Vector2D newScreenPosition, IIntersectionProvider intersectionProvider, bool adjustLookAt);
		
		/// <summary>
        /// Projects a 3D point into local window coordinates.
        /// The screen coordinates use this point's X,Y or Z,Z components
        /// as debth information
        /// </summary>
        /// <param name="worldPosition">The world position to project.</param>
        /// <returns>
        /// The screen position.
        /// </returns>
        Vector3 ScreenProject(Vector3 worldPosition);

        /// <summary>
        /// Projects a 3D point into local window coordinates.
        /// The screen coordinates use this point's X,Y or Z,Z components
        /// as debth information
        /// </summary>
        /// <param name="worldPosition">The world position to project.</param>
        /// <returns>
        /// The screen position.
        /// </returns>
        Vector3D ScreenProject(Vector3D worldPosition);

		/// <summary>
		/// Sets the free camera roaming mode.
		/// </summary>
		/// <param name="isActive">if set to <c>true</c> camera is in FreeRoam mode otherwise Orbit mode.</param>
		/// <param name="intersectionProvider">The intersection provider.</param>
		void SetFreeRoamMode(bool isActive, IIntersectionProvider intersectionProvider);

        /// <summary>
        /// Projects a 3D point into local window coordinates.
        /// </summary>
        /// <param name="worldPosition">The world position to project.</param>
        /// <returns>
        /// The screen position.
        /// </returns>
        Vector3 Project(Vector3 worldPosition);

        /// <summary>
        /// Projects a 3D point into local window coordinates.
        /// </summary>
        /// <param name="worldPosition">The world position to project.</param>
        /// <returns>
        /// The screen position.
        /// </returns>
        Vector3D Project(Vector3D worldPosition);

        /// <summary>
        /// Resets the camera settings to defaults.
        /// </summary>
        void Reset();

        /// <summary>
        /// Rotates the camera from one screen point to another.
        /// </summary>
        /// <param name="oldScreenPosition">The old screen position.</param>
        /// <param name="newScreenPosition">The new screen position.</param>
        void Rotate(Vector2D oldScreenPosition, Vector2D newScreenPosition);

		/// <summary>
	    /// Sets the camera's LookAt property to the specified position and updates the camera position if required to keep its Target constant.
	    /// </summary>
	    /// <param name="targetPosition">The new target position.</param>
	    void ShiftTo(Vector3D targetPosition);

        /// <summary>
        /// Unprojects a 3D point in local screen coordinates back to world space.
        /// </summary>
        /// <param name="screenPosition">Asume a screenposition in viewport with
        /// X,Y only in the Z,Y or X components repecitvely.</param>
        /// <returns>
        /// The world space intersection point, or the vector
        /// with X,Y components infinity if no intersection with the ray was possible.
        /// </returns>
        Vector3 Unproject(Vector3 screenPosition);

        /// <summary>
        /// Unprojects a 3D point in local screen coordinates back to world space.
        /// </summary>
        /// <param name="screenPosition">Asume a screenposition in viewport with
        /// X,Y only in the Z,Y or X components repecitvely.</param>
        /// <returns>
        /// The world space intersection point, or the vector
        /// with X,Y components infinity if no intersection with the ray was possible.
        /// </returns>
        Vector3D Unproject(Vector3D screenPosition);

        /// <summary>
        /// Unprojects a 2D point in local screen coordinates back to world space.
        /// </summary>
        /// <param name="screenPosition">The 2D position in the viewport.</param>
        /// <remarks>
        /// This method unprojects the screen position to world space.
        /// The interpolation point is between the near and the far plane.
        /// </remarks>
        /// <returns>
        /// The world space intersection point, or the vector
        /// with X,Y components infinity if no intersection with the ray was possible.
        /// </returns>
        Vector3 Unproject(Vector2 screenPosition);

        /// <summary>
        /// Unprojects a 2D point in local screen coordinates back to world space.
        /// </summary>
        /// <param name="screenPosition">The 2D position in the viewport.</param>
        /// <remarks>
        /// This method unprojects the screen position to world space.
        /// The interpolation point is between the near and the far plane.
        /// </remarks>
        /// <returns>
        /// The world space intersection point, or the vector
        /// with X,Y components infinity if no intersection with the ray was possible.
        /// </returns>
        Vector3D Unproject(Vector2D screenPosition);

        /// <summary>
        /// Zooms the specified position.
        /// </summary>
        /// <param name="screenPosition">The position.</param>
        /// <param name="wheelDelta">The wheel delta.</param>
        /// <param name="intersectionProvider">The intersection provider.</param>
        /// <param name="adjustLookAt">if set to <c>true</c> [adjust look at].</param>
        void Zoom(Vector2D screenPosition, int wheelDelta, IIntersectionProvider intersectionProvider, bool adjustLookAt);

        /// <summary>
        /// Zooms all objects into view.
        /// </summary>
        /// <param name="paddingFactor">The padding factor.</param>
        void ZoomAll(float paddingFactor);

		/// <summary>
		/// Zooms to scene extends.
		/// </summary>
		/// <param name="boundingBox">The bounding box.</param>
		/// <param name="paddingFactor">The padding factor.</param>
		void ZoomExtents(BoundingBox boundingBox, float paddingFactor);
	}
}
