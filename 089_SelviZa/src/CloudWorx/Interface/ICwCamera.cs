using System;
using System.Runtime.InteropServices;
using System.Reflection;

namespace SelviZa.CloudWorx.Interface
{
	/// <summary>
	/// Interface representing a camera.
	/// </summary>
	/// <remarks><para>A "camera", in this sense, is an object that knows
	/// how to create rays from 2D (e.g., screen) coordinates.
	/// Clipping fences derive from ICwCamera.</para></remarks>
	[System.Reflection.Obfuscation(Exclude=true, ApplyToMembers=true)]
	[GuidAttribute("7bb70525-7017-318f-e297-557e6b3b577a")]
	[System.Runtime.InteropServices.InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.ComVisible(true)]
	public interface ICwCamera
	{
		/// <summary>Position of the camera.</summary>
		CwDouble3D CameraOrigin { get; set; }

		/// <summary>Orientation of the camera.</summary>
		CwQuat4D CameraRotation { get; set; }

		/// <summary>Horizontal field of view for perspective cameras only. The unit is radian.</summary>
		double FieldOfView { get; set; }

		/// <summary>Height of camera image where depth so far in viewing direction is expressed (orthographic projections).</summary>
		double ImageHeight { get; set; }

		/// <summary>True if this is an orthographic camera, false if it is perspective.</summary>
		bool IsOrthographic { get; set; }

		/// <summary>Flag indicating whether a near clipping plane is defined.</summary>
		bool HasNearClip { get; set; }

		/// <summary>Flag indicating whether a far clipping plane is defined.</summary>
		bool HasFarClip { get; set; }

		/// <summary>Closest allowable distance of a point to the camera.</summary>
		double NearClip { get; set; }

		/// <summary>aka "Target" Point that is furthest away from the camera.</summary>
		double FarClip { get; set; }

		/// <summary>Vector that indicates what the up direction is.</summary>
		CwDouble3D UpVector { get; }

		/// <summary>Direction that the camera is looking.</summary>
		CwDouble3D ViewDir { get; }

		/// <summary>Focal length for cameras only. null otherwise.</summary>
		double FocalLength { get; }

		/// <summary>Point in space at which the camera is looking.</summary>
		CwDouble3D Target { get; }

		/// <summary>
		/// Sets up an orthographic camera.
		/// </summary>
		/// <param name="p_origin">Camera location.</param>
		/// <param name="p_target">Target point, direction will be point-origin.</param>
		/// <param name="p_upDir">Up direction.</param>
		/// <param name="p_imageHeight">Image height in view direction which specifies the parallel sections.</param>
		/// <param name="p_nearClip">Allows to specify a near clipping plane in direction of view; less or equal 0 means no near clip.</param>
		/// <param name="p_farClip">Allows to specify a far clipping plane in direction of view; less or equal 0 means no far clip.</param>
		void SetOrthoCamera(CwDouble3D p_origin, CwDouble3D p_target, CwDouble3D p_upDir, double p_imageHeight, double p_nearClip, double p_farClip);

		/// <summary>
		/// Sets up a perspective camera.
		/// </summary>
		/// <param name="p_origin">Camera location.</param>
		/// <param name="p_target">Target point, direction will be point-origin.</param>
		/// <param name="p_upDir">Up direction.</param>
		/// <param name="p_fov">Field of view where the angle referes to the horizontal view field edge.</param>
		/// <param name="p_nearClip">Allows to specify a near clipping plane in direction of view; less or equal 0 means no near clip.</param>
		/// <param name="p_farClip">Allows to specify a far clipping plane in direction of view; less or equal 0 means no far clip.</param>
		void SetPerspectiveCamera(CwDouble3D p_origin, CwDouble3D p_target, CwDouble3D p_upDir, double p_fov, double p_nearClip, double p_farClip);

		/// <summary>
		/// Sets the viewing params.
		/// </summary>
		/// <param name="p_origin">Camera location.</param>
		/// <param name="p_target">Target point, direction will be point-origin.</param>
		/// <param name="p_upDir">Up direction.</param>
		void SetCameraOrientation(CwDouble3D p_origin, CwDouble3D p_target, CwDouble3D p_upDir);

		/// <summary>
		/// Creates a camera based this orientation
		/// as specified by a world2camera matrix.
		/// Deprecated. Please use new SetViewMatrix method.
		/// </summary>
		[Obsolete("Deprecated. Please use new SetViewMatrix method.")]
		void SetOrientationMatrix(double[] p_world2CameraMatrix, bool p_rowMajor);

		/// <summary>
		/// Sets up the camera image specity parameters
		/// as resp. field of view (for perspective camera) and
		/// image height (as far cutting plane).
		/// The ortho attribute of the camera is not changed.
		/// </summary>
		/// <param name="p_fov">Field of view where the angle referes to the horizontal view field edge.</param>
		/// <param name="p_imageHeight">Image height in view direction which specifies the parallel sections.</param>
		/// <param name="p_nearClip">Allows to specify a near clipping plane in direction of view; less or equal 0 means no near clip.</param>
		/// <param name="p_farClip">Allows to specify a far clipping plane in direction of view; less or equal 0 means no far clip.</param>
		void SetCameraProjection(double p_fov, double p_imageHeight, double p_nearClip, double p_farClip);

		/// <summary>
		/// Set a general projection matrix by applying
		/// row major defines the ordering of the specified matrix:
		/// true: matrix (projectionMatrix[0], projectionMatrix[1]... is written into the first row!
		/// false: first column!
		/// Deprecated. Please use new SetViewMatrix method.
		/// </summary>
		[Obsolete("Deprecated. Please use new SetViewMatrix method.")]
		void SetProjectionMatrix(double[] p_projectionMatrix, bool p_rowMajor);

		/// <summary>
		/// Set a general projection matrix and general "world-to-camera" orientation.
		/// </summary>
		/// <param name="p_modelView">World-to-camera orientation matrix (use identity for default).</param>
		/// <param name="p_projection">General projection matrix.</param>
		/// <param name="p_rowMajor">True if the row of the matrix is written first.</param>
		void SetViewMatrix(double[] p_modelView, double[] p_projection, bool p_rowMajor);
	}
}
