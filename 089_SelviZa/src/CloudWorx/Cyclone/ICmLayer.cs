using LinAlgTypes = SelviZa.LinearAlgebra;
using GeomTypes = SelviZa.CycloneModel.Geometry;
using ComTypes = SelviZa.CloudWorx.Cyclone.Com;
using CoreTypes = SelviZa.CycloneModel.Core;
using AlgTypes = SelviZa.LinearAlgebra;
using IntfTypes = SelviZa.CloudWorx.Interface;

namespace SelviZa.CloudWorx.Cyclone
{
	/// <summary>
	/// Wrapper for CmLayer with .NET properites
	/// </summary>
	public interface ICmLayer
	{
		/// <summary>
		/// Ref is the layer itself; ViewRef is the view it belongs to.
		/// </summary>
		ComTypes.CmDbRef		Ref		{ get; }
		ComTypes.CmDbRef		ViewRef	{ get; }

		/// <summary>
		/// The ID of this layer.
		/// </summary>
		int	LayerId	{ get; }

		/// <summary>
		/// Val 
		/// </summary>
		string Name
		{
			get;
			set;
		}

		/// <summary>
		/// Val 
		/// </summary>
		bool	IsVisible
		{
			get;
			set;
		}

		/// <summary>
		/// Val 
		/// </summary>
		bool	IsSelectable {get; set;}

		/// <summary>
		/// Val 
		/// </summary>
		bool	IsColorOverride { get; set;}
		
		/// <summary>
		///  Val
		/// </summary>
		GeomTypes.RGBA	Color {get; set;}

		/// <summary>
		/// Val 
		/// </summary>
		bool	IsLocked { get; set; }

		/// <summary>
		/// Val 
		/// </summary>
		bool	IsFrozen {get; set;}

		/// <summary>
		/// Val
		/// </summary>
		bool	IsDeleted {get; set;}
	}
}
