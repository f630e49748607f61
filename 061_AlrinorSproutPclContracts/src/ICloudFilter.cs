namespace Alrinor.Sprout.Pcl.Contracts
{
  using System.Collections.Generic;
  using global::Alrinor.Sprout.Geometry;
  using global::Alrinor.Sprout.Persistence.Contracts;
  using global::Alrinor.Sprout.Pcl.Shapes;

  /// <summary>
  /// The service that allows to filter a point cloud.
  /// </summary>
  public interface ICloudFilter
  {
    /// <summary>
    /// Creates copy of the point cloud with outliers removed.
    /// </summary>
    /// <param name="operationUnit">The catalog operation unit that is doing the cleanup.</param>
    /// <param name="cloud">The point cloud to clean.</param>
    /// <returns>The cleaned point cloud.</returns>
    PointCloudRevision Clean(ICatalogOperationUnit operationUnit, PointCloudRevision cloud);

    /// <summary>
    /// Creates copies of the point clouds with outliers removed.
    /// </summary>
    /// <param name="operationUnit">The <see cref="ICatalogOperationUnit"/>.</param>
    /// <param name="pointClouds">The source point clouds to filter.</param>
    /// <returns>The filtered copies of the point clouds.</returns>
    IEnumerable<KeyValuePair<int, PointCloudRevision>> Clean(
     ICatalogOperationUnit operationUnit,
     IEnumerable<KeyValuePair<int, PointCloudRevision>> pointClouds);

    /// <summary>
    /// Creates copy of the point cloud with outliers removed.
    /// </summary>
    /// <param name="operationUnit">The <see cref="ICatalogOperationUnit"/>.</param>
    /// <param name="cloud">A source point cloud to filter.</param>
    /// <param name="pointCloudFilter">The region filter.</param>
    /// <param name="strict">
    /// Specifies if the falsely calculated normals should be blanked or trimmed from the filtered result.
    /// </param>
    /// <param name="filteredPointsCount">A number of filtered points.</param>
    /// <returns>The filtered copy of the point cloud.</returns>
    PointCloudRevision Exclude(
      ICatalogOperationUnit operationUnit,
      PointCloudRevision cloud,
      RegionFilter pointCloudFilter,
      bool strict,
      out int filteredPointsCount);

    /// <summary>
    /// Splits the point cloud by density.
    /// Uses default parameters for leayering: 
    ///   maxClusterCount = 0; for this parameter defult value means taking all clusters.
    /// </summary>
    /// <param name="operationUnit">The <see cref="ICatalogOperationUnit"/>.</param>
    /// <param name="cloud">The point cloud to split.</param>
    /// <param name="maxDistance">The maximum distance within the cluster.</param>
    /// <param name="minClusterSize">The minimum cluster size.</param>
    /// <returns>Source point cloud split to a number of point clouds.</returns>
    IEnumerable<PointCloudRevision> Explode(
      ICatalogOperationUnit operationUnit,
      PointCloudRevision cloud,
      float maxDistance,
      int minClusterSize);

    /// <summary>
    /// Splits the point cloud by density.
    /// </summary>
    /// <param name="operationUnit">The <see cref="ICatalogOperationUnit"/>.</param>
    /// <param name="cloud">The point cloud to split.</param>
    /// <param name="maxDistance">The maximum distance within the cluster.</param>
    /// <param name="minClusterSize">The minimum cluster size.</param>
    /// <param name="pointCloudFilter">The region filter.</param>
    /// <param name="filteredPointsCount">A number of filtered points.</param>
    /// <returns>Source point cloud split to a number of point clouds.</returns>
    IEnumerable<PointCloudRevision> Explode(
      ICatalogOperationUnit operationUnit,
      PointCloudRevision cloud,
      float maxDistance,
      int minClusterSize,
      RegionFilter pointCloudFilter,
      out int filteredPointsCount);

    /// <summary>
    /// Reduces a point cloud by density.
    /// </summary>
    /// <param name="operationUnit">The catalog operation unit used.</param>
    /// <param name="cloud">A source point cloud to reduce.</param>
    /// <param name="reductionFactor">
    /// The density reductionFactor factor meant to be in range 0..2. 
    /// No density reduction occurs for 0.
    /// A maximum density reduction occurs for 2.
    /// Every value in between represents a weak or lazy reduction.
    /// </param>
    /// <returns>The reduced result.</returns>
    PointCloudRevision Reduce(ICatalogOperationUnit operationUnit, PointCloudRevision cloud, float reductionFactor);

    /// <summary>
    /// Reduces a point cloud to specified minium and maximum distance. 
    /// </summary>
    /// <param name="operationUnit">The catalog operation unit used.</param>
    /// <param name="cloud">A source point cloud to reduce.</param>
    /// <param name="minDistance">The minimum distance.</param>
    /// <param name="maxDistance">The maximum distance.</param>
    /// <returns>The reduced result.</returns>
    PointCloudRevision Reduce(
      ICatalogOperationUnit operationUnit,
      PointCloudRevision cloud,
      float minDistance,
      float maxDistance);

    /// <summary>
    /// Reduces a point cloud to specified points count.
    /// </summary>
    /// <param name="operationUnit">The catalog operation unit used.</param>
    /// <param name="cloud">A source point cloud to reduce.</param>
    /// <param name="pointCount">The expected points count.</param>
    /// <returns>The reduced result.</returns>
    PointCloudRevision Reduce(ICatalogOperationUnit operationUnit, PointCloudRevision cloud, int pointCount);

    /// <summary>
    /// Reduces a point cloud by density. 
    /// </summary>
    /// <param name="operationUnit">The catalog operation unit used.</param>
    /// <param name="cloud">A source point cloud to reduce.</param>
    /// <param name="reductionFactor">
    /// The density reductionFactor factor meant to be in range 0..2. 
    /// No density reduction occurs for 0.
    /// A maximum density reduction occurs for 2.
    /// Every value in between represents a weak or lazy reduction.
    /// </param>
    /// <param name="pointCloudFilter">The region filter used.</param>
    /// <param name="filteredPointsCount">The calculated number of filtered out points.</param>
    /// <returns>The reduced result.</returns>
    PointCloudRevision Reduce(
      ICatalogOperationUnit operationUnit,
      PointCloudRevision cloud,
      float reductionFactor,
      RegionFilter pointCloudFilter,
      out int filteredPointsCount);

    /// <summary>
    /// Reduces a point cloud to specified minium and maximum distance. 
    /// </summary>
    /// <param name="operationUnit">The catalog operation unit used.</param>
    /// <param name="cloud">A source point cloud to reduce.</param>
    /// <param name="minDistance">The minimum distance.</param>
    /// <param name="maxDistance">The maximum distance.</param>
    /// <param name="pointCloudFilter">The region filter used.</param>
    /// <param name="filteredPointsCount">The calculated number of filtered out points.</param>
    /// <returns>The reduced result.</returns>
    PointCloudRevision Reduce(
      ICatalogOperationUnit operationUnit,
      PointCloudRevision cloud,
      float minDistance,
      float maxDistance,
      RegionFilter pointCloudFilter,
      out int filteredPointsCount);

    /// <summary>
    /// Reduces point clouds by density.
    /// </summary>
    /// <param name="operationUnit">The catalog operation unit used.</param>
    /// <param name="pointClouds">A source point clouds to reduce.</param>
    /// <param name="reductionFactor">
    /// The density reductionFactor factor meant to be in range 0..2. 
    /// No density reduction occurs for 0.
    /// A maximum density reduction occurs for 2.
    /// Every value in between represents a weak or lazy reduction.
    /// </param>
    /// <returns>The reduced result.</returns>
    IEnumerable<KeyValuePair<int, PointCloudRevision>> Reduce(
      ICatalogOperationUnit operationUnit,
      IEnumerable<KeyValuePair<int, PointCloudRevision>> pointClouds,
      float reductionFactor);

    /// <summary>
    /// Reduces point clouds to specified minium and maximum distance. 
    /// </summary>
    /// <param name="operationUnit">The catalog operation unit used.</param>
    /// <param name="pointClouds">A source point clouds to reduce.</param>
    /// <param name="minDistance">The minimum distance.</param>
    /// <param name="maxDistance">The maximum distance.</param>
    /// <returns>The reduced result.</returns>
    IEnumerable<KeyValuePair<int, PointCloudRevision>> Reduce(
      ICatalogOperationUnit operationUnit,
      IEnumerable<KeyValuePair<int, PointCloudRevision>> pointClouds,
      float minDistance,
      float maxDistance);

    /// <summary>
    /// Reduces point clouds to specified points count.
    /// </summary>
    /// <param name="operationUnit">The catalog operation unit used.</param>
    /// <param name="pointClouds">A source point clouds to reduce.</param>
    /// <param name="pointCount">The expected points count.</param>
    /// <returns>The reduced result.</returns>
    IEnumerable<KeyValuePair<int, PointCloudRevision>> Reduce(
      ICatalogOperationUnit operationUnit,
      IEnumerable<KeyValuePair<int, PointCloudRevision>> pointClouds,
      int pointCount);
  }
}
