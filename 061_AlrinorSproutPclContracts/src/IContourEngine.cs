namespace Alrinor.Sprout.Pcl.Contracts
{
  using System;
  using System.Collections.Generic;
  using global::Alrinor.Sprout.Dom.Features;
  using global::Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
  using global::Alrinor.Sprout.Persistence.Contracts;
  using Surface = global::Alrinor.Sprout.Dom.Features.ISurface;
  
  /// <summary>
  /// Interface that defines operations to calculate contours.
  /// </summary>
  public interface IContourEngine
  {
    #region Public Method(s)

    /// <summary>
    /// Creates contours from <see cref="ISurface"/> after changes.
    /// </summary>
    /// <param name="transformationSetProvider">The transformation set provider.</param>
    /// <param name="surface">The source mesh.</param>
    void CreateContours(Lazy<ITransformationSetProvider> transformationSetProvider, Surface surface);
    
    /// <summary>
    /// Creates contours from mesh surface.
    /// </summary>
    /// <param name="transformationSetProvider">The transformation set provider.</param>
    /// <param name="cutFillMap">The cut and fill map containing the cut - fill results.</param>
    /// <param name="targetSurface">The target mesh.</param>
    /// <param name="levels">The levels of contours/</param>
    void CreateContours(Lazy<ITransformationSetProvider> transformationSetProvider, ICutFillMap cutFillMap, Surface targetSurface, IEnumerable<double> levels);

    /// <summary>
    /// Creates contours from <see cref="IComparisonMap"/>.
    /// </summary>
    /// <param name="transformationSetProvider">The transformation set provider.</param>
    /// <param name="comparisonMap">The comparison map containing the comparison results.</param>
    /// <param name="targetSurface">The target mesh.</param>
    /// <param name="levels">The levels of contours.</param>
    void CreateContours(Lazy<ITransformationSetProvider> transformationSetProvider, IComparisonMap comparisonMap, Surface targetSurface, IEnumerable<double> levels);

    /// <summary>
    /// Recalculates the existing contours from the parent surface.
    /// </summary>
    /// <remarks>
    /// This method will recalculate the existing contours, it is expected that the source <see cref="ISurface"/> has not changed since
    /// the contours were generated.
    /// </remarks>
    /// <param name="operationUnit">The operation unit used to retrieve the contours.</param>
    /// <param name="transformationSetProvider">The transformation set provider.</param>
    /// <param name="surfaces">The source mesh collection.</param>
    void ReContour(ICatalogOperationUnit operationUnit, Lazy<ITransformationSetProvider> transformationSetProvider, IEnumerable<Surface> surfaces);
    #endregion
  }
}
