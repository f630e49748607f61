/*
 * Disposable host for a graphics control. It exposes its background, its camera, the element that
 * raises its input events and its shape manager. It offers camera navigation (centering, zooming,
 * predefined perspectives, reset), reloading and image export.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Interactivity
{
	public interface IGraphicsControlHost : IDisposable
	{
		Brush Background { get; }

		ICamera Camera { get; set; }

		FrameworkElement EventSource { get; }

		ShapeManager ShapeManager { get; }

		void CenterTo(IObjectReference reference);

		void RefreshCursor();

		void Reload(bool resetCamera);

		void ResetCamera();

		/// <summary>
		/// The WPF BitmapEncoder passed in decides the image format that is written to the target
		/// stream.
		/// </summary>
		void SaveAs(BitmapEncoder encoder, Stream target);

		void SetPredefinedPerspective(PredefinedDirection direction);

		void ZoomTo(IObjectReference reference);

		void ZoomTo(IObjectReference reference, bool considerVisibleShapesOnly);

		void ZoomAll(bool considerVisibleShapesOnly);
	}
}
