namespace Alrinor.Sprout.Graphics.Xna
{
	using Alrinor.Sprout.Graphics.Xna.Contracts;

	public sealed partial class OrthographicCamera
	{
		/// <summary>
		/// Takes over the state of another camera, as the perspective camera does.
		/// </summary>
		public OrthographicCamera(ICamera other)
		{
			Position = other.Position;
			LookAt = other.LookAt;
			CameraMode = other.CameraMode;
			LightIntensity = other.LightIntensity;
			LightIntensities = other.LightIntensities;
			OrbitMode = other.OrbitMode;
			YawPitchRoll = other.YawPitchRoll;
			Rotation = other.Rotation;
			UpDirection = other.UpDirection;
			BoundingBox = other.BoundingBox;
			PointCloudHighlighting = other.PointCloudHighlighting;
			Viewport = other.Viewport;
			ClipPlanes = other.ClipPlanes;
			PointSize = other.PointSize;
			// The width is copied from another orthographic camera; a perspective source gives the
			// width it sees at the look-at distance.
			OrthographicCamera orthographicCamera = other as OrthographicCamera;
			PerspectiveCamera perspectiveCamera = other as PerspectiveCamera;
			if (orthographicCamera != null)
			{
				Width = orthographicCamera.Width;
			}
			else if (perspectiveCamera != null)
			{
				Width = (float)((LookAt - Position).Length() * System.Math.Tan(perspectiveCamera.FieldOfView / 2.0) * 2.0);
			}

			NotifyCameraChanged();
		}
	}
}
