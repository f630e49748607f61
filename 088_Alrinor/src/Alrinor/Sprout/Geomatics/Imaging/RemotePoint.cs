using System;
using System.Threading;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Geomatics.Contracts.Imaging;
using Alrinor.Sprout.Persistence.Contracts;

namespace Alrinor.Sprout.Geomatics.Imaging
{
  /// <summary>
  /// Calculates remote points (points measured in the images of one image group) by forward intersection of their
  /// image observations; <see cref="RemotePointCalculationMode.IncludeAutomaticImageObservations"/> also uses the
  /// automatic observations.
  /// </summary>
  public sealed class RemotePoint : ForwardIntersectionBase
  {
    public RemotePoint(ICatalogOperationUnitProvider operationUnitProvider, Lazy<ITransformationSetProvider> transformationSetProvider, double maxAccuracy3D, RemotePointCalculationMode calculationMode)
      : base(transformationSetProvider, maxAccuracy3D)
    {
      CalculationMode = calculationMode;
    }

    public RemotePointCalculationMode CalculationMode { get; set; }

    /// <summary>
    /// Prepares the cameras and image poses of <paramref name="imageGroup"/> for the following calculations.
    /// </summary>
    public void SetImageGroup(IImageGroup imageGroup, IQueryCache queryCache)
    {
      Prepare(imageGroup, CancellationToken.None);
    }

    /// <summary>
    /// Calculates the position of the stereo pair's technical point from its image observations.
    /// </summary>
    public ForwardIntersectionResult TryCalculate(IStereoPair stereoPair, out double accuracy)
    {
      accuracy = double.NaN;
      if (stereoPair == null || stereoPair.TechnicalPoint == null || stereoPair.ImageObservations == null)
        return ForwardIntersectionResult.WrongInput;

      ITechnicalPoint technicalPoint = stereoPair.TechnicalPoint;
      var imageObservations = GetValidImageObservations(stereoPair.ImageObservations,
        CalculationMode == RemotePointCalculationMode.IncludeAutomaticImageObservations);
      if (imageObservations.Count == 0)
        return ForwardIntersectionResult.WrongInput;

      var result = TryCalculate(imageObservations, ((IGroupable)technicalPoint).DataSource, technicalPoint.Position, true, true, out accuracy);
      if (result == ForwardIntersectionResult.Success)
        technicalPoint.PointFlags &= ~TechnicalPointFlags.ObservationsChanged;
      return result;
    }
  }
}
