/*
 * Immutable progress payload holding the camera flight being recorded, the current frame and the
 * total frame count; it does not derive from EventArgs.
 */
using System;
using System.Runtime.CompilerServices;

using Alrinor.Sprout.Graphics.Xna.Contracts;

namespace Alrinor.Sprout.Windows.Components.Contracts;

public sealed class CameraFlightRecorderProgressEventArgs
{
	private readonly ICameraFlight cameraFlight;

	private readonly int frame;

	private readonly int frameCount;

	public ICameraFlight CameraFlight => cameraFlight;

	public int Frame => frame;

	public int FrameCount => frameCount;

	public CameraFlightRecorderProgressEventArgs(ICameraFlight cameraFlight, int frame, int frameCount)
	{
		// A null flight throws here, so CameraFlight is never null; frame and frameCount are
		// stored without any range check.
		this.cameraFlight = cameraFlight ?? throw new ArgumentNullException("cameraFlight");
		this.frame = frame;
		this.frameCount = frameCount;
	}
}
