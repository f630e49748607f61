/*
 * Reads and edits CameraMode values as bit sets. Each query masks the value's integer form with a
 * fixed bit and tests for a nonzero result. The two Modify overloads return a new value and leave
 * the input unchanged.
 */
namespace Alrinor.Sprout.Graphics.Xna.Contracts
{
	public static class CameraModeExtensions
	{
		public static bool Is2D(this CameraMode cameraMode)
		{
			return ((int)cameraMode & 1) > 0;
		}

		public static bool Is3D(this CameraMode cameraMode)
		{
			return ((int)cameraMode & 2) > 0;
		}

		public static bool IsClampToGround(this CameraMode cameraMode)
		{
			return ((int)cameraMode & 4) > 0;
		}

		public static bool IsClampToGroundOr2D(this CameraMode cameraMode)
		{
			// Mask 5 covers bits 1 and 4, so this is true when either the 2D bit or the
			// clamp-to-ground bit is set.
			return ((int)cameraMode & 5) > 0;
		}

		public static bool IsLightingEnabled(this CameraMode cameraMode)
		{
			return ((int)cameraMode & 0x10) > 0;
		}

		public static bool IsSolidEnabled(this CameraMode cameraMode)
		{
			return ((int)cameraMode & 0x40) > 0;
		}

		public static bool IsWireframeEnabled(this CameraMode cameraMode)
		{
			return ((int)cameraMode & 0x20) > 0;
		}

		public static CameraMode Modify(this CameraMode cameraMode, CameraMode remove, CameraMode add)
		{
			// Remove is cleared before add is set, so a flag in both ends up set; e.g. 0x13 with
			// remove 0x10 and add 0x20 gives 0x03, then 0x23.
			return (CameraMode)((int)(cameraMode & ~remove) | (int)add);
		}

		public static CameraMode Modify(this CameraMode cameraMode, bool value, CameraMode flag)
		{
			if (value)
			{
				return cameraMode | flag;
			}
			return (CameraMode)((int)cameraMode & ~(int)flag);
		}
	}
}
