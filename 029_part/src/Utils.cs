/*
 * Reads intensity and grid range values from a point cloud's intrinsic metadata, falling back to a
 * freshly built default of the field's type when the metadata or the field is absent.
 */
using System;
using SelviZa.ApiFramework.Properties;
using SelviZa.ApiFramework.Core;
using SelviZa.PointCloudEngine.PointClouds;
using SelviZa.PointCloudEngine.Images;

// for metadata
using SelviZa.PointCloudEngine;
using SelviZa.PointCloudEngine.Registries;
using SelviZa.PointCloudEngine.Meshes;
using SelviZa.PointCloudEngine.Interop;



class Utils
{

	/// <summary>
	/// This returns the default intensity range of this point clouds
	/// </summary>
	/// <returns>the default intensity range of this point clouds</returns>
	public static NVBounds GetIntensityRangeMetaData(SelviZa.PointCloudEngine.PointClouds.IRProperties3D pointCloud)
	{
		// A null cloud yields null, not the default bounds, so callers must handle both.
		if (pointCloud == null)
			return null;

		NVElementaryNamedValues intrinsics = pointCloud.IntrinsicMetadata;

		// Built up front so that missing metadata still returns a usable default.
		NVBounds bounds = (NVBounds)NamedValuesBuilder.CreateDefaultPrimitiveNamedValues(WellKnownFields.IntensityBoundsMetadata.Type);
		if (intrinsics != null && intrinsics.HasNamedField(WellKnownFields.IntensityBoundsMetadata.Name))
		{
			bounds = (NVBounds)intrinsics.GetValueByName(WellKnownFields.IntensityBoundsMetadata.Name);
		}

		return bounds;
	}


	/// <summary>
	/// Unlike the intensity lookup, this has no null guard, so the point cloud must not be null.
	/// </summary>
	public static NVIntBox2D GetGridRangeMetadata(IRProperties3D pointCloud)
	{
		NVElementaryNamedValues intrinsics = pointCloud.IntrinsicMetadata;

		NVIntBox2D gridRange = (NVIntBox2D)NamedValuesBuilder.CreateDefaultPrimitiveNamedValues(WellKnownFields.GridRangeMetadata.Type);
		if (intrinsics != null && intrinsics.HasNamedField(WellKnownFields.GridRangeMetadata.Name))
		{
			// The cast expects the stored value to be an NVIntBox2D; any other type throws
			// InvalidCastException.
			gridRange = (NVIntBox2D)intrinsics.GetValueByName(WellKnownFields.GridRangeMetadata.Name);
		}

		return gridRange;
	}
}
