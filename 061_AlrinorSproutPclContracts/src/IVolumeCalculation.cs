namespace Alrinor.Sprout.Pcl.Contracts
{
  using System;
  using global::Alrinor.Sprout.Dom.Features;
  using global::Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
  using global::Alrinor.Sprout.Persistence.Contracts;
  using Surface = global::Alrinor.Sprout.Dom.Features.ISurface;
  
  /// <summary>
  /// Interface that defines operations to calculate difference volume.
  /// </summary>
  public interface IVolumeCalculation
  {
    #region Public Method(s)

    /// <summary>
    /// Calculates the volume above and below the mesh.
    /// </summary>
    /// <param name="operationUnit">The operation unit used to persist the calculation.</param>
    /// <param name="transformationSetProvider">The transformation set provider.</param>
    /// <param name="surface">The mesh used to calculate the volume on and above.</param>
    /// <returns>The difference in volume.</returns>
    double CalculateVolume(
      ICatalogOperationUnit operationUnit,
      Lazy<ITransformationSetProvider> transformationSetProvider,
      Surface surface);

    /// <summary>
    /// Calculates the surface volumes of the <paramref name="surface"/> against a given height level.
    /// </summary>
    /// <param name="operationUnit">The operation unit used to persist the calculation.</param>
    /// <param name="transformationSetProvider">The transformation set provider.</param>
    /// <param name="surface">The first source mesh.</param>
    /// <param name="height">The height to calculate the volume from.</param>
    /// <param name="volumeAbove">The volume of the mesh that is above the height level.</param>
    /// <param name="volumeBelow">The volume of the mesh that is below the height level.</param>
    void CalculateSurfaceToHeightVolume(
      ICatalogOperationUnit operationUnit,
      Lazy<ITransformationSetProvider> transformationSetProvider,
      Surface surface,
      double height,
      out double volumeAbove,
      out double volumeBelow);

    /// <summary>
    /// Calculates the surface volumes of the <paramref name="surface1"/> and <paramref name="surface2"/>.
    /// </summary>
    /// <param name="operationUnit">The operation unit used to persist the calculation.</param>
    /// <param name="transformationSetProvider">The transformation set provider.</param>
    /// <param name="surface1">The first source mesh.</param>
    /// <param name="surface2">The second source mesh.</param>
    /// <param name="volume1">The volume of the first mesh which includes the overlapping volumes.</param>
    /// <param name="volume2">The volume of the second mesh which includes the overlapping volumes.</param>
    void CalculateSurfaceToSurfaceVolume(
      ICatalogOperationUnit operationUnit,
      Lazy<ITransformationSetProvider> transformationSetProvider,
      Surface surface1,
      Surface surface2,
      out double volume1,
      out double volume2);
  }
  #endregion
}
