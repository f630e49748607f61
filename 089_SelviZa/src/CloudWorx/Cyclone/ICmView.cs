using System;

using ComTypes = SelviZa.CloudWorx.Cyclone.Com;
using AlgTypes = SelviZa.LinearAlgebra;
using CoreTypes = SelviZa.CycloneModel.Core;
using GeomTypes = SelviZa.CycloneModel.Geometry;
using IntfTypes = SelviZa.CloudWorx.Interface;
using LinAlgTypes = SelviZa.LinearAlgebra;

namespace SelviZa.CloudWorx.Cyclone
{
	/// <summary>
	/// Wrapper for CmView
	/// </summary>
	public interface ICmView
	{
		// Methods
		void ForceRegenerate();

		/// <summary>
		/// Pair each call with EndViewChange so that grouped camera changes are applied together.
		/// </summary>
		void BeginViewChange();

		void EndViewChange();

		// Properties
		CoreTypes.CmCamera Camera
		{
			set;
		}
		/// <summary>
		/// Write-only settings: the interface gives no way to read them back.
		/// </summary>
		CoreTypes.CmTransform WorldToNdcTransform
		{
			set;
		}
		CmFenceData Fence
		{
			set;
		}
		int DynamicMode
		{
			set;
		}

		/// <summary>
		/// Sets both the view transform and depth parameters; ResetProjectionParameters undoes it.
		/// </summary>
		void SetProjectionParameters(CoreTypes.CmTransform worldToView, double[] depthParam);
		void ResetProjectionParameters();

		/// <summary>
		/// Returns false when the point cannot be mapped to the screen; x and y are then not
		/// meaningful.
		/// </summary>
		bool ToScreenPoint(LinAlgTypes.Point3D p, out int x, out int y);

		/// <summary>
		/// Enumerates the points currently visible in this view.
		/// </summary>
		CmPointEnumerable VisualPoints
		{
			get;
		}

		/// <summary>
		/// Notes that while usually you will try and use OnPickPoint and OnPickEnd, these
		/// two methods are available outside of the CyGui.Call*Method pattern for additional
		/// flexibility.
		/// </summary>
		bool PickPoint(Int32 x, Int32 y, int aperture, CmPickRecord pickRec);

		// New Interface for Cyclone 7
		// This method returns true if a pick was found
		// and false if nothing was found that was closer
		// than minDepth.
		bool PickPointConstrained(Int32 x, Int32 y, int aperture, double minDepth, CmPickRecord pickRec);

	}
}
