using GeomTypes = SelviZa.CycloneModel.Geometry;
using LinAlgTypes = SelviZa.LinearAlgebra;

namespace SelviZa.CloudWorx.Cyclone
{
	/// <summary>
	/// Wrapper for CycloneModel.Core.CmViews
	/// </summary>
	public interface ICmViews
	{
		/// <summary>
		/// view is an identifier, as also used by DeleteView.
		/// </summary>
		CmView	GetView (int view);

		CmView GetFirstView();

		/// <summary>
		/// Remove the CmView entity from the internal collection.
		/// </summary>
		/// <param name="view"></param>
		void	DeleteView (int view);

		/// <summary>
		/// Invalidate marks the views for redraw; ForceRegenerate rebuilds them.
		/// </summary>
		void	Invalidate ();

		void	ForceRegenerate ();
	}
}
