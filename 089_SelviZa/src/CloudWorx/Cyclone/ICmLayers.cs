/*
 * Indexed collection of layers with Count, Current and At, plus setters that address a layer by
 * name. SetLayerOverride takes the visible, selectable, color-override and color values of the
 * four single setters in one call.
 */
using GeomTypes = SelviZa.CycloneModel.Geometry;
using ComTypes = SelviZa.CloudWorx.Cyclone.Com;

namespace SelviZa.CloudWorx.Cyclone
{
	/// <summary>
	/// Wrapper for CmLayers
	/// </summary>
	public interface ICmLayers
	{
		/// <summary>
		/// Val
		/// </summary>
		int	Count { get; }
		
		int	Current { get; }
		
		CmLayer	At ( int index );

		void	SetLayerVisible (string name, bool visible);

		void	SetLayerSelectable (string name, bool selectable);

		void	SetLayerColorOver (string name, bool colorOver);
		
		void	SetLayerColor (string name, GeomTypes.RGBA color);
		
		void	SetLayerOverride (
			string name, 
			bool visible, 
			bool selectable, 
			bool colorOver, 
			GeomTypes.RGBA Color);

	}
}
