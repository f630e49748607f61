namespace Alrinor.Sprout.Pcl.Contracts
{
  using System;
  using System.Collections.Generic;
  using global::Alrinor.Sprout.Dom.Features;
  using global::Alrinor.Sprout.Dom.Infrastructure.Road;
  using global::Alrinor.Sprout.Geometry;
  using global::Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
  using global::Alrinor.Sprout.Persistence.Contracts;
  using ComparisonMap = global::Alrinor.Sprout.Dom.Features.IComparisonMap;
  using CutFillMap = global::Alrinor.Sprout.Dom.Features.ICutFillMap;
  using Surface = global::Alrinor.Sprout.Dom.Features.ISurface;

  /// <summary>
  /// Interface that defines operations to calculate 3d triangulation mesh.
  /// </summary>
  public interface IMeshCalculation
  {
    #region Public Method(s)

    /// <summary>
    /// Applies constraints to each surface in the given sequence, using the operation unit for
    /// retrieval and persistence. The parameter is named surface but takes a sequence, matching the
    /// Remesh overload that works on several surfaces at once. The transformation set provider is
    /// passed as a Lazy, so it is only built if an implementation reads its Value. This keeps the
    /// call cheap for callers whose surfaces need no coordinate transformation. Callers should keep
    /// that lazy wrapper rather than resolving the provider up front. This contract does not say
    /// what happens for an empty sequence or a null entry, so callers should not rely on either
    /// being ignored.
    /// </summary>
    void ApplyConstraints(
      ICatalogOperationUnit operationUnit,
      Lazy<ITransformationSetProvider> transformationSetProvider,
      IEnumerable<Surface> surface);

    /// <summary>
    /// Creates a comparison map. Updates the <paramref name="comparisonMap"/> with results.
    /// </summary>
    /// <param name="operationUnit">The operation unit.</param>
    /// <param name="transformationSetProvider">The transformation set provider.</param>
    /// <param name="comparisonMap">The comparison map.</param>
    /// <param name="pointCloudFilter">The region filter.</param>
    /// <param name="reference">
    /// The reference <see cref="ISurface"/> or <see cref="PointCloudRevision"/> or Guid of either or an IEnumerable of any of them.
    /// </param>
    /// <param name="target">
    /// The target <see cref="ISurface"/> or <see cref="PointCloudRevision"/> or Guid of either or an IEnumerable of any of them.
    /// </param>
    void CreateComparisonMap(
      ICatalogOperationUnit operationUnit,
      Lazy<ITransformationSetProvider> transformationSetProvider,
      ComparisonMap comparisonMap,
      RegionFilter pointCloudFilter,
      object reference,
      object target);

    /// <summary>
    /// Creates cut/fill map.
    /// </summary>
    /// <param name="operationUnit">The operation unit.</param>
    /// <param name="transformationSetProvider">The transformation set provider.</param>
    /// <param name="cutFillMap">The cut fill map.</param>
    /// <param name="referenceSurface">The source mesh.</param>
    /// <param name="targetSurface">The target mesh.</param>
    [Obsolete("CreateCutFillMap with source is deprecated, instead use CreateComparisonMap, not obsolete implementations may still refer ones.")]
    void CreateCutFillMap(
      ICatalogOperationUnit operationUnit,
      Lazy<ITransformationSetProvider> transformationSetProvider,
      CutFillMap cutFillMap,
      Surface referenceSurface,
      Surface targetSurface);

    /// <summary>
    /// Creates a mesh that is not associated to a <see cref="IRoad"/>.
    /// </summary>
    /// <remarks>
    /// This method is the same as calling <see cref="CreateMesh(Alrinor.Sprout.Persistence.Contracts.ICatalogOperationUnit,System.Lazy{Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems.ITransformationSetProvider},Alrinor.Sprout.Dom.Infrastructure.Road.IRoad,Alrinor.Sprout.Dom.Infrastructure.Road.IRoadElement,Alrinor.Sprout.Dom.Features.ISurface)"/> with null parameters for road and roadElement.
    /// </remarks>
    /// <param name="operationUnit">The operation unit.</param>
    /// <param name="transformationSetProvider">The transformation set provider.</param>
    /// <param name="surface">The <see cref="ISurface"/> to create the mesh in.</param>
    void CreateMesh(
      ICatalogOperationUnit operationUnit,
      Lazy<ITransformationSetProvider> transformationSetProvider,
      Surface surface);

    /// <summary>
    /// Creates a mesh on the <see cref="ISurface"/> with a parent <see cref="IRoad"/>.
    /// </summary>
    /// <remarks>
    /// Execute this only if the <paramref name="surface"/> that is passed in is the parent <see cref="ISurface"/> of the road and <see cref="IRoadElement"/> passed in.
    /// </remarks>
    /// <param name="operationUnit">The operation unit used for retrieval and persistence.</param>
    /// <param name="transformationSetProvider">The transformation set provider.</param>
    /// <param name="road">The <see cref="IRoad"/> the surface is added to.</param>
    /// <param name="roadElement">The <see cref="IRoadElement"/> the surface is added to.</param>
    /// <param name="surface">The <see cref="ISurface"/> to create the mesh in.</param>
    void CreateMesh(
      ICatalogOperationUnit operationUnit,
      Lazy<ITransformationSetProvider> transformationSetProvider,
      IRoad road,
      IRoadElement roadElement,
      Surface surface);

    /// <summary>
    /// Remesh surface(s).
    /// </summary>
    /// <param name="operationUnit">The operation unit.</param>
    /// <param name="transformationSetProvider">The transformation set provider.</param>
    /// <param name="surfaces">The source mesh collection.</param>
    void Remesh(
      ICatalogOperationUnit operationUnit,
      Lazy<ITransformationSetProvider> transformationSetProvider,
      IEnumerable<Surface> surfaces);

    /// <summary>
    /// Remesh surface(s) and regenerate dependent contours.
    /// </summary>
    /// <param name="operationUnit">The operation unit.</param>
    /// <param name="transformationSetProvider">The transformation set provider.</param>
    /// <param name="road">The source <see cref="IRoad"/></param>
    /// <param name="roadElement">The source <see cref="IRoadElement"/></param>
    /// <param name="surface">The source <see cref="ISurface"/></param>
    void Remesh(
      ICatalogOperationUnit operationUnit,
      Lazy<ITransformationSetProvider> transformationSetProvider,
      IRoad road,
      IRoadElement roadElement,
      Surface surface);

    /// <summary>
    /// Update a histogram for comparison map. Useful when source or target reference has been changed.
    /// </summary>
    /// <param name="operationUnit">The operation unit.</param>
    /// <param name="transformationSetProvider">The transformation set provider.</param>
    /// <param name="comparisonMap">The comparison map.</param>
    void UpdateComparisonMapHistogram(
      ICatalogOperationUnit operationUnit,
      Lazy<ITransformationSetProvider> transformationSetProvider,
      ComparisonMap comparisonMap);

    /// <summary>
    /// Update tolerances for comparison map.
    /// </summary>
    /// <param name="operationUnit">The operation unit.</param>
    /// <param name="transformationSetProvider">The transformation set provider.</param>
    /// <param name="comparisonMap">The comparison map to update tolerances.</param>
    /// <param name="target">The source or target object against which <paramref name="comparisonMap"/> will be compared.</param>
    void UpdateComparisonMapTolerances(
      ICatalogOperationUnit operationUnit,
      Lazy<ITransformationSetProvider> transformationSetProvider,
      ComparisonMap comparisonMap,
      object target);

    /// <summary>
    /// Update tolerances for cut and fill map.
    /// </summary>
    /// <param name="transformationSetProvider">The transformation set provider.</param>
    /// <param name="cutFillMap">The cut fill map.</param>
    /// <param name="targetSurface">The target mesh.</param>
    void UpdateCutFillMapTolerances(
      Lazy<ITransformationSetProvider> transformationSetProvider,
      CutFillMap cutFillMap,
      Surface targetSurface);

    #endregion
  }
}
