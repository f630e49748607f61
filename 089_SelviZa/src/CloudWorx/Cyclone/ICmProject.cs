/*
 * Root contract of a project: eleven read-only properties, one per subsystem, from view attributes
 * and preferences to point clouds and blocks, layers, coordinate systems, managers, scan worlds
 * and views. Having only getters, callers can reach these subsystems but cannot replace them.
 */
using LinAlgTypes = SelviZa.LinearAlgebra;
using GeomTypes = SelviZa.CycloneModel.Geometry;
using ComTypes = SelviZa.CloudWorx.Cyclone.Com;
using CoreTypes = SelviZa.CycloneModel.Core;
using IntfTypes = SelviZa.CloudWorx.Interface;

namespace SelviZa.CloudWorx.Cyclone
{
	/// <summary>
	/// Wrapper for CmProject
	/// </summary>
	public interface ICmProject
	{
		CmViewAttributes	ViewAttributes		{ get; }
		CmPreferences		Preferences			{ get; }
		CmPointClouds		PointClouds			{ get; }
		CmPointBlocks		PointBlocks			{ get; }
		CmLayers		Layers				{ get; }
		CmCoordinateSystems	CoordinateSystems	{ get; } 
		CmClipManager		ClipManager			{ get; } 
		CmDemolishManager	DemolishManager		{ get; }
		CmScanWorlds		ScanWorlds			{ get; }
		CmExtViewRefs		ExtViewRefs			{ get; }
		CmViews				Views				{ get; }
	}
}
