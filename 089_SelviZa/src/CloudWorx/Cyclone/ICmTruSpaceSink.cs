/*
 * Callback contract that receives points, and picks with camera position and tolerance. It also
 * receives the end of picking, camera changes, and a limit box given as centre and size. Messages
 * are answered with a bool.
 */
using LinAlgTypes = SelviZa.LinearAlgebra;

namespace SelviZa.CloudWorx.Cyclone
{
	public interface ICmTruSpaceSink
	{
		void OnPoint(LinAlgTypes.Point3D point);

		void OnPickPoint(LinAlgTypes.Point3D point, LinAlgTypes.Point3D cameraPoint, double pickTolerance);

		void OnPickEnd();

		void OnCameraChange(LinAlgTypes.Point3D cameraPoint, LinAlgTypes.Point3D target, LinAlgTypes.Vector3D upDir, double fov);

		void OnLimitBox(LinAlgTypes.Point3D center, double size);

		bool OnMessage(string message);
	}
}
