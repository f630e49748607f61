using LinAlgTypes = SelviZa.LinearAlgebra;
using GeomTypes = SelviZa.CycloneModel.Geometry;
using ComTypes = SelviZa.CloudWorx.Cyclone.Com;
using CoreTypes = SelviZa.CycloneModel.Core;
using AlgTypes = SelviZa.LinearAlgebra;
using IntfTypes = SelviZa.CloudWorx.Interface;

namespace SelviZa.CloudWorx.Cyclone
{
	/// <summary>
	/// Render a Cyclone view points into an external OpenGL context.
	/// <para>CmPointClouds::CreateRenderForOpenGL() creates an instance of ICmRenderPointList.</para>
	/// <para>Once you have an instance of ICmRenderPointList setup with an XForm (sepecify visible region through CmPointBlocks.RenderDisplayMatrix), 
	/// iterate through the enumerator and 
	/// move next until the renderer reaches the end of the points. This wrapper class conforms to the .NET IEnumerator interface.</para>
	/// <para>The rendering viewpoint can be set through ICmRenderPointList.RenderDisplayMatrix. 
	/// The output point coordinate will be transformed into normalized device coordinates (NDC)
	/// where coordinates are between -1 to 1</para>
	/// </summary>
	public interface ICmRenderPointList
	{
		/// <summary>
		/// Restarts the traversal; call before the first MoveNext when rendering again.
		/// </summary>
		void		Reset ();
		CmPointVisualBlock	Current { get; }
		bool		MoveNext ();
		/// <summary>
		/// Writes up to maxFill points into buffers the caller supplies. points must hold 3 *
		/// maxFill doubles (x, y, z per point) and colors enough bytes for maxFill colours; the
		/// return value is the count actually written, and 0 marks the end.
		/// </summary>
		unsafe int 	MoveNextBatch (int maxFill, double *points, byte *colors);
	}
}
