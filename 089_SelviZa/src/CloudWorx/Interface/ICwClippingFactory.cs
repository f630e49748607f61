using System.Runtime.InteropServices;
using System.Reflection;

namespace SelviZa.CloudWorx.Interface
{
	/// <summary>
	/// Access to the general clipping factories for optivis.
	/// </summary>
	[System.Reflection.Obfuscation(Exclude=true, ApplyToMembers=true)]
	[GuidAttribute("7bb70451-7017-318f-e297-557e6b3b577a")]
	[System.Runtime.InteropServices.InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.ComVisible(true)]
	public interface ICwClippingFactory : ICwFactory
	{
		/// <summary>
		/// LimitBox is defined by arbitrary defining points.
		/// </summary>
		/// <param name="p_corners">Corners of the limit box.</param>
		/// <returns>Interface for the limit box.</returns>
		ICwLimitBox CreateLimitBox(CwDouble3D[] p_corners);
        
		/// <summary>
		/// LimitBox is defined by defining rotation, size, and position
		/// </summary>
		/// <param name="p_rotation">Quaternion for rotation of limitbox.</param>
		/// <param name="p_center">Position in world coordinates of center of limit box.</param>
		/// <param name="p_size">Dimensions of limitbox.</param>
		ICwLimitBox CreateLimitBox(CwQuat4D p_rotation, CwDouble3D p_center, CwDouble3D p_size);

		/// <summary>
		/// Create half space clipping obejct.
		/// </summary>
		/// <param name="p_center">Center for half space in world.</param>
		/// <param name="p_normal">Normal in world.</param>
		/// <returns>Interface for the half space.</returns>
		ICwHalfSpace CreateHalfSpace(CwDouble3D p_center, CwDouble3D p_normal);

		/// <summary>
		/// Create slice interface (this slice is defined by the point and normal in world space, 
		/// such that all points within it are part of the inner surface of the slice and all points inside
		/// are part of the outside of the slice).
		/// </summary>
		/// <param name="p_center">Center point (world).</param>
		/// <param name="p_normal">Normal (world).</param>
		/// <param name="p_thickness">Thickness of the slice (world.)</param>
		/// <returns>Interface to the slice.</returns>
		ICwSlice CreateSlice(CwDouble3D p_center, CwDouble3D p_normal, double p_thickness);

		/// <summary>
		/// Create slice interface (this slice is defined by two points and one normal, 
		/// all three are in world coordinates and the two points are thought to be on the
		/// opposite surfaces of the slice).
		/// </summary>
		/// <param name="p_origin1">Origin 1 (world).</param>
		/// <param name="p_origin2">Origin 2 (world).</param>
		/// <param name="p_normal">Normal (world).</param>
		/// <returns>The slice clipping.</returns>
		ICwSlice CreateSliceFromPoints(CwDouble3D p_origin1, CwDouble3D p_origin2, CwDouble3D p_normal);

		/// <summary>
		/// Clipping relative to a camera.
		/// A pick aperture is a circle in a certain distance from the camera. The distance
		/// is calculated to allow the programs to choose actual geometrie entities to
		/// click on the computer screen in a certain viewpoint.
		/// </summary>
		/// <param name="p_camera">CwCamera to use to define relationship to target.</param>
		/// <param name="p_x">X location on the screen.</param>
		/// <param name="p_y">Y location on the screen.</param>
		/// <param name="p_aperture">Size of aperture (0 for exact point).</param>
		/// <returns>The pick aperture clipping region.</returns>
		ICwFence CreatePickAperture(ICwViewCamera p_camera, int p_x, int p_y, int p_aperture);

		/// <summary>
		/// Create a fence rectangle.
		/// </summary>
		/// <param name="p_camera">The fence camera.</param>
		/// <param name="p_x1">The left border.</param>
		/// <param name="p_y1">The top border.</param>
		/// <param name="p_x2">The right border.</param>
		/// <param name="p_y2">The bottom border.</param>
		/// <returns>The clipping rectangle.</returns>
		ICwFence CreateRectangle(ICwViewCamera p_camera, int p_x1, int p_y1, int p_x2, int p_y2);

		/// <summary>
		/// Create a polygon.
		/// </summary>
		/// <param name="p_camera">Camera to project the points onto.</param>
		/// <param name="p_vertexCount">Number of vertices for the polygon.</param>
		/// <param name="p_xypoints">X Y location of vertices on Camera image 
		/// array of length vertexCount * 2.</param>
		/// <returns>The polygon clipping region.</returns>

		ICwFence CreatePolygon(ICwViewCamera p_camera, int p_vertexCount, int[] p_xypoints);

		/// <summary>
		/// Create a fence circle.
		/// </summary>
		/// <param name="p_camera">Camera to project the points onto.</param>
		/// <param name="p_x">X center of the circle.</param>
		/// <param name="p_y">Y center of the circle.</param>
		/// <param name="p_radius">Radius of circle on the camera image.</param>
		/// <returns>The defined circle.</returns>
		ICwFence CreateCircle(ICwViewCamera p_camera, int p_x, int p_y, int p_radius);

		/// <summary>
		/// Create a clipping fence that fits to the surface.
		/// </summary>
		/// <param name="p_surface">The surface representing the clipping area.
		/// If the surface is a ray it will be converted to the ICwPickRay.</param>
		/// <returns>Interface for the clipping factor.</returns>
		ICwClipping CreateFromSurface(ICwSurface p_surface);

		/// <summary>
		/// Create a pick ray.
		/// </summary>
		/// <returns>The pick ray class.</returns>
		ICwPickRay CreatePickRay(CwDouble3D p_pickOrigin, 
			CwDouble3D p_pickDirection, 
			double p_aperture, 
			bool p_perspective,
			double p_nearClip, 
			double p_farClip);

		/// <summary>
		/// Create a fence from the reduces enveleop of the specified points.
		/// <param name="p_eye">Camera position.</param>
		/// Note that at least three points are required.
		/// <param name="p_viewDir">View direction of the camera.</param>
		/// <param name="p_isPerspective">Flag indicating if the camera is perspective.</param>
		/// <param name="p_pts">collection of 3d points to determine the fence from.</param>
		/// <returns>Access to the fence created from the points or null if no fence could be created.</returns>
		ICwFence CreateFence(CwDouble3D p_eye, CwDouble3D p_viewDir, bool p_isPerspective, CwDouble3D[] p_pts);

		/// <summary>
		/// Create a clipping object (as specified there) from planes.
		/// </summary>
		/// <param name="p_clipPlanes">The plane sin the array are stored consecutively.</param>
		/// <returns>Access to general clipping data.</returns>
		ICwClipping CreateFromPlanes(double[] p_clipPlanes);

		/// <summary>
		/// Fetch the inner planes defining the specified clipping.
		/// </summary>
		/// <param name="p_clipping">The object to fetch the planes from.</param>
		/// <param name="p_clipPlanes">Access to boundary planes.</param>
		/// <returns>True if there are planes existing.</returns>
		bool GetPlanes(ICwClipping p_clipping, out double[] p_clipPlanes);

		/// <summary>
		/// Create a clipping volume from a given surface.
		/// </summary>
		/// <param name="p_surface">Surface to create clipping from.</param>
		/// <param name="p_isAccurate">
		/// If the clipping region could not be created accurately it will be created using a bounding box.
		/// </param>
		ICwClipping CreateFromSurface(ICwSurface p_surface, out bool p_isAccurate);
	}
}
