using LinAlgTypes = SelviZa.LinearAlgebra;
using GeomTypes = SelviZa.CycloneModel.Geometry;
using ComTypes = SelviZa.CloudWorx.Cyclone.Com;
using CoreTypes = SelviZa.CycloneModel.Core;
using AlgTypes = SelviZa.LinearAlgebra;
using IntfTypes = SelviZa.CloudWorx.Interface;

namespace SelviZa.CloudWorx.Cyclone
{
	/// <summary>
	/// Renders a Cyclone view into a memory bitmap.
	/// <para>CmPointClouds::CreateRenderAsBitmap() is the factory method that creates an instance of ICmRenderAsBitmap.</para>
	/// <para>Once you have an instance of ICmRenderAsBitmap, call SetupBitmapRendering() to setup the 
	/// renderer for bitmap rendering, then call ICmView.RenderAll() to render the bitmap.</para>
	/// </summary>
	public interface ICmRenderAsBitmap
	{
		/// <summary>
		/// This is a write-only interface property.
		/// Set the size in pixels of the points to be rendered in the bitmap. Default value is 1 pixel.
		/// </summary>
		int PointSize { set; }

		/// <summary>
		/// This is a write-only interface property.
		/// Set the output bitmap format. Default value is THREE_DEE_BMP
		/// </summary>
		int BmpFormat { set; }

		/// <summary>
		/// This is a write-only interface property.
		/// Set whether the screen Y axis will be pointing up or Down. 
		/// If set to false, the top-left is the origin in which the Y axis is pointing down. If true, the bottom-left corner is the origin, in which the Y axis is pointing up. Default value is false
		/// </summary>
		bool ScreenYUp { set; }

		/// <summary>
		/// Background colour for pixels with no rendered point.
		/// </summary>
		GeomTypes.RGBA BkColor { set; } 

		/// <summary>
		/// This is a read-only interface property.
		/// The width in pixels of the rendered bitmap.
		/// <para>Caution: Invalid before calling CmView.RenderAll()</para>
		/// </summary>
		int BitmapWidth { get; }

		/// <summary>
		/// This is a read-only interface property.
		/// The height in pixels of the rendered bitmap.
		/// <para>Caution: Invalid before calling CmView.RenderAll()</para>
		/// </summary>
		int BitmapHeight { get; }

		/// <summary>
		/// This is a read-only interface property.
		/// Gets the data length in bytes of the rendered bitmap.
		/// <para>Caution: Invalid before calling CmView.RenderAll()</para>
		/// </summary>
		int BitmapDataSize { get; }

		/// <summary>
		/// This is a read-only interface property.
		/// Gets the data length in bytes of the rendered depth map.
		/// <para>Caution: Invalid before calling CmView.RenderAll()</para>
		/// </summary>
		int DepthDataSize { get; }

		/// <summary>
		/// Fills both arrays in a single call after RenderAll; their lengths correspond to
		/// BitmapDataSize and DepthDataSize, and the return value reports success.
		/// </summary>
		bool GetBitmapWithDepth(out byte[] bitmapData, out float[] depthData);

		/// <summary>
		/// This is a read-only interface property.
		/// Gets the total number of points render for one frame.
		/// </summary>
		int PointsRendered { get; }

	}
}
