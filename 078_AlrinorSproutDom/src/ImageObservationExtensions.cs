using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Tps;

namespace Alrinor.Sprout.Dom
{
    /// <summary>
    /// Extensions for ImageObservation
    /// </summary>
    public static class ImageObservationExtensions
    {
    /// <summary>
    /// Returns the instrument setup from the image observation
    /// </summary>
    /// <param name="imageObservation"></param>
    /// <returns></returns>
    public static ISetup InstrumentSetup(this IImageObservation imageObservation)
    {
      // A null observation, a missing image, or a setup that is not an ISetup all give null rather
      // than throwing.
      return imageObservation?.Image?.InstrumentSetup as ISetup;
    }

    /// <summary>
    /// Returns the TPS instrument setup from the image observation.
    /// Use this method in non panorama case.
    /// </summary>
    /// <param name="imageObservation"></param>
    /// <returns></returns>
    public static ITPSInstrumentSetup TPSInstrumentSetup(this IImageObservation imageObservation)
    {
      return imageObservation?.Image?.InstrumentSetup as ITPSInstrumentSetup;
    }

    /// <summary>
    /// Returns the TPS instrument setup from the panorama.
    /// Use this method when you are interested in panorama TPS instrument setup.
    /// </summary>
    /// <param name="imageObservation"></param>
    /// <returns></returns>
    public static ITPSInstrumentSetup PanoramaTPSInstrumentSetup(this IImageObservation imageObservation)
    {
      // Reads the panorama's setup, not the image's, so the result can differ from
      // TPSInstrumentSetup for the same observation.
      return imageObservation?.Panorama?.InstrumentSetup as ITPSInstrumentSetup;
    }

    /// <summary>
    /// Returns the position from the image observation
    /// </summary>
    /// <param name="imageObservation"></param>
    /// <returns></returns>
    public static IPosition SetupPosition(this IImageObservation imageObservation)
    {
      // Null whenever any link in observation, image, setup or technical point is missing.
      return imageObservation?.SetupTechnicalPoint()?.Position;
    }

    /// <summary>
    /// Returns the technical point from the image observation
    /// </summary>
    /// <param name="imageObservation"></param>
    /// <returns></returns>
    public static ITechnicalPoint SetupTechnicalPoint(this IImageObservation imageObservation)
    {
      // Goes through InstrumentSetup, so a setup that is not an ISetup also yields null here.
      return imageObservation?.InstrumentSetup()?.TechnicalPoint;
    }
  }
}
