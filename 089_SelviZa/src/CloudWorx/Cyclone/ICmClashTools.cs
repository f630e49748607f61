/*
 * Contract for an interference check between source geometry and point data. The properties hold
 * tolerances, the color and display options. The SetSource methods take geometry, either as
 * CmGeometricObj entities or as a file name, and choose points by flags. OnCheck runs with a
 * progress sink, and IsInterfering, Clusters and GetNumInterferingPoints expose the outcome.
 */
using System.Collections.Generic;
using LinAlgTypes = SelviZa.LinearAlgebra;
using GeomTypes = SelviZa.CycloneModel.Geometry;
using CoreTypes = SelviZa.CycloneModel.Core;

namespace SelviZa.CloudWorx.Cyclone
{
	/// <summary>
	/// Wrapper for CycloneEngine CmClashTools
	/// </summary>
	public interface ICmClashTools
	{
		double InterferingTolerance { get; set; }
		double ClusterDistance      { get; set; }
		double DensityThreshold     { get; set; }
		int    InterferencePointMode{ get; set; }
		GeomTypes.RGBA InterferingPointColor{ get; set; }
		bool   HideOriginalPoints   { get; set; }
		bool IsInterfering { get; }
		IList<CmCluster> Clusters { get; }

		int     GetNumInterferingPoints();
		void    SetSourceGeometry(System.Collections.Generic.IEnumerable<GeomTypes.CmGeometricObj> entities);
		void    SetSourceGeometry(string cxgFile);
		void    SetSourcePoints(int flags);
		int     OnCheck(ICmProgressUpdaterSink progressCb);
	}
}
