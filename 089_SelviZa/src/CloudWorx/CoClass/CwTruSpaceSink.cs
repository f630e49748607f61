/*
 * Passes Cyclone TruSpace events on to a CloudWorx sink. Each handler converts its points and
 * vectors with CwConvert.TOCW and hands scalar arguments such as tolerance, field of view and size
 * over unchanged.
 */
using System.Runtime.InteropServices;
using SelviZa.CloudWorx.Interface;
using SelviZa.LinearAlgebra;
using SelviZa.CloudWorx.Cyclone;

namespace SelviZa.CloudWorx.CoClass
{
	/// <summary>
	/// Forwards TruSpace events to a CloudWorx TruSpace sink.
	/// </summary>
	internal class CwTruSpaceSink : ICmTruSpaceSink
	{
		private readonly ICwTruSpaceSink _Sink;

		/// <summary>
		/// The sink may be null, and every handler checks for that before forwarding.
		/// </summary>
		public CwTruSpaceSink(ICwTruSpaceSink sink)
		{
			_Sink = sink;
		}

		#region ICmTruSpaceSink Members

		public void OnPoint(Point3D point)
		{
			if (_Sink != null)
				_Sink.OnPoint(CwConvert.TOCW(point));
		}

		public void OnPickPoint(Point3D point, Point3D cameraPoint, double pickTolerance)
		{
			if (_Sink != null)
				_Sink.OnPickPoint(CwConvert.TOCW(point), CwConvert.TOCW(cameraPoint), pickTolerance);
		}

		public void OnPickEnd()
		{
			if (_Sink != null)
				_Sink.OnPickEnd();
		}

		public void OnCameraChange(Point3D cameraPoint, Point3D target, Vector3D upDir, double fov)
		{
			if (_Sink != null)
				_Sink.OnCameraChange(CwConvert.TOCW(cameraPoint), CwConvert.TOCW(target),
									 CwConvert.TOCW(upDir), fov);
		}

		public void OnLimitBox(Point3D center, double size)
		{
			if (_Sink != null)
				_Sink.OnLimitBox(CwConvert.TOCW(center), size);
		}

		/// <summary>
		/// With no sink the message counts as handled and true is returned; otherwise the sink's
		/// own answer is returned.
		/// </summary>
		public bool OnMessage(string message)
		{
			if (_Sink != null)
				return _Sink.OnMessage(message);
			return true;
		}

		#endregion
	}
}
