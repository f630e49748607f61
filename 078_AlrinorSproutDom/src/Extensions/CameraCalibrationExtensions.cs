namespace Alrinor.Sprout.Dom.Extensions
{
  using System;

  using Imaging;

  /// <summary>
  /// Provides extension methods for the ICameraCalibration class.
  /// </summary>
  public static class CameraCalibrationExtensions
  {
    /// <summary>
    /// Retrieves the denominator of the KD1 radial distortion polynomial coefficient.
    /// </summary>
    /// <param name="cameraCalibration">Camera calibration.</param>
    /// <returns>Returns the denominator of the KD1 radial distortion polynomial coefficient or NaN if the distortion model does not provide
    /// a radial distortion denominator polynomial which supports this coefficient.</returns>
    public static double RadialDistortionDenominatorKD1(this ICameraCalibration cameraCalibration)
    {
      // The denominator getters have no legacy fallback; NaN is returned whenever the model is
      // None or the requested index is absent.
      if(cameraCalibration == null)
        throw new ArgumentNullException(nameof(cameraCalibration));

      // The model check runs first, so a None model hides any values still stored in
      // RadialDistortionDenominator.
      if(cameraCalibration.DistortionModel == CameraDistortionModel.None)
        return double.NaN;

      // A null and an empty denominator array are treated alike, unlike the radial K1 path where
      // null falls back to a legacy value.
      if(cameraCalibration.RadialDistortionDenominator == null || cameraCalibration.RadialDistortionDenominator.Length == 0)
        return double.NaN;

      return cameraCalibration.RadialDistortionDenominator[0];
    }

    /// <summary>
    /// Retrieves the denominator of the KD2 radial distortion polynomial coefficient.
    /// </summary>
    /// <param name="cameraCalibration">Camera calibration.</param>
    /// <returns>Returns the denominator of the KD2 radial distortion polynomial coefficient or NaN if the distortion model does not provide
    /// a radial distortion denominator polynomial which supports this coefficient.</returns>
    public static double RadialDistortionDenominatorKD2(this ICameraCalibration cameraCalibration)
    {
      if(cameraCalibration == null)
        throw new ArgumentNullException(nameof(cameraCalibration));

      if(cameraCalibration.DistortionModel == CameraDistortionModel.None)
        return double.NaN;

      // Index 1 is read only when the array holds at least two entries; for example a length of 2
      // returns element 1 and a length of 1 returns NaN.
      if(cameraCalibration.RadialDistortionDenominator == null || cameraCalibration.RadialDistortionDenominator.Length <= 1)
        return double.NaN;

      return cameraCalibration.RadialDistortionDenominator[1];
    }

    /// <summary>
    /// Retrieves the denominator of the KD3 radial distortion polynomial coefficient.
    /// </summary>
    /// <param name="cameraCalibration">Camera calibration.</param>
    /// <returns>Returns the denominator of the KD3 radial distortion polynomial coefficient or NaN if the distortion model does not provide
    /// a radial distortion denominator polynomial which supports this coefficient.</returns>
    public static double RadialDistortionDenominatorKD3(this ICameraCalibration cameraCalibration)
    {
      if(cameraCalibration == null)
        throw new ArgumentNullException(nameof(cameraCalibration));

      if(cameraCalibration.DistortionModel == CameraDistortionModel.None)
        return double.NaN;

      // Requires at least three entries before reading index 2.
      if(cameraCalibration.RadialDistortionDenominator == null || cameraCalibration.RadialDistortionDenominator.Length <= 2)
        return double.NaN;

      return cameraCalibration.RadialDistortionDenominator[2];
    }

    /// <summary>
    /// Retrieves the K1 radial distortion polynomial coefficient.
    /// </summary>
    /// <param name="cameraCalibration">Camera calibration.</param>
    /// <returns>Returns the K1 radial distortion polynomial coefficient, the calibration's K1 value if no distortion model or
    /// radial distortion polynomial is set, or NaN if the radial distortion polynomial is empty.</returns>
    public static double RadialDistortionK1(this ICameraCalibration cameraCalibration)
    {
      // Only K1 and K2 fall back to the legacy K1/K2 properties when the model is None or the
      // radial array is null; every other getter returns NaN in those cases, so callers cannot
      // treat NaN uniformly as "no distortion".
      if(cameraCalibration == null)
        throw new ArgumentNullException(nameof(cameraCalibration));

      // The model check comes before the array check, so with the model set to None the legacy K1
      // is returned even when RadialDistortion holds values.
      if(cameraCalibration.DistortionModel == CameraDistortionModel.None)
        return cameraCalibration.K1;

      if(cameraCalibration.RadialDistortion == null)
        return cameraCalibration.K1;

      // A non-null but empty radial array is treated as an explicit polynomial with no
      // coefficients, so this returns NaN rather than the legacy K1; only a null array triggers
      // the fallback.
      if(cameraCalibration.RadialDistortion.Length == 0)
        return double.NaN;

      return cameraCalibration.RadialDistortion[0];
    }

    /// <summary>
    /// Retrieves the K2 radial distortion polynomial coefficient.
    /// </summary>
    /// <param name="cameraCalibration">Camera calibration.</param>
    /// <returns>Returns the K2 radial distortion polynomial coefficient, the calibration's K2 value if no distortion model or
    /// radial distortion polynomial is set, or NaN if the radial distortion polynomial does not support this coefficient.</returns>
    public static double RadialDistortionK2(this ICameraCalibration cameraCalibration)
    {
      // Mirrors RadialDistortionK1: the legacy K2 is used when the model is None or the radial
      // array is null, and NaN when the array exists with fewer than two entries, for example a
      // one-element array holding only K1.
      if(cameraCalibration == null)
        throw new ArgumentNullException(nameof(cameraCalibration));

      // Checked ahead of the array, so a None model always yields the legacy K2 regardless of
      // RadialDistortion contents.
      if(cameraCalibration.DistortionModel == CameraDistortionModel.None)
        return cameraCalibration.K2;

      if(cameraCalibration.RadialDistortion == null)
        return cameraCalibration.K2;

      // Length <= 1 guards index 1; a length of exactly 1 means only K1 is present.
      if(cameraCalibration.RadialDistortion.Length <= 1)
        return double.NaN;

      return cameraCalibration.RadialDistortion[1];
    }

    /// <summary>
    /// Retrieves the K3 radial distortion polynomial coefficient.
    /// </summary>
    /// <param name="cameraCalibration">Camera calibration.</param>
    /// <returns>Returns the K3 radial distortion polynomial coefficient or NaN if the distortion model does not provide
    /// a radial distortion polynomial which supports this coefficient.</returns>
    public static double RadialDistortionK3(this ICameraCalibration cameraCalibration)
    {
      // Unlike K1 and K2 there is no legacy property behind K3, so both the None model and a
      // missing array give NaN.
      if(cameraCalibration == null)
        throw new ArgumentNullException(nameof(cameraCalibration));

      if(cameraCalibration.DistortionModel == CameraDistortionModel.None)
        return double.NaN;

      // Index 2 needs a length of at least 3; the test Length <= n pairs with index n throughout
      // these getters, and changing one without the other would throw IndexOutOfRangeException.
      if(cameraCalibration.RadialDistortion == null || cameraCalibration.RadialDistortion.Length <= 2)
        return double.NaN;

      return cameraCalibration.RadialDistortion[2];
    }

    /// <summary>
    /// Retrieves the K4 radial distortion polynomial coefficient.
    /// </summary>
    /// <param name="cameraCalibration">Camera calibration.</param>
    /// <returns>Returns the K4 radial distortion polynomial coefficient or NaN if the distortion model does not provide
    /// a radial distortion polynomial which supports this coefficient.</returns>
    public static double RadialDistortionK4(this ICameraCalibration cameraCalibration)
    {
      // Same rule as K3: NaN when the model is None, the array is null, or it holds fewer than
      // four entries.
      if(cameraCalibration == null)
        throw new ArgumentNullException(nameof(cameraCalibration));

      if(cameraCalibration.DistortionModel == CameraDistortionModel.None)
        return double.NaN;

      if(cameraCalibration.RadialDistortion == null || cameraCalibration.RadialDistortion.Length <= 3)
        return double.NaN;

      return cameraCalibration.RadialDistortion[3];
    }

    /// <summary>
    /// Retrieves the K5 radial distortion polynomial coefficient.
    /// </summary>
    /// <param name="cameraCalibration">Camera calibration.</param>
    /// <returns>Returns the K5 radial distortion polynomial coefficient or NaN if the distortion model does not provide
    /// a radial distortion polynomial which supports this coefficient.</returns>
    public static double RadialDistortionK5(this ICameraCalibration cameraCalibration)
    {
      // NaN unless the radial array holds at least five entries.
      if(cameraCalibration == null)
        throw new ArgumentNullException(nameof(cameraCalibration));

      if(cameraCalibration.DistortionModel == CameraDistortionModel.None)
        return double.NaN;

      if(cameraCalibration.RadialDistortion == null || cameraCalibration.RadialDistortion.Length <= 4)
        return double.NaN;

      return cameraCalibration.RadialDistortion[4];
    }

    /// <summary>
    /// Retrieves the K6 radial distortion polynomial coefficient.
    /// </summary>
    /// <param name="cameraCalibration">Camera calibration.</param>
    /// <returns>Returns the K6 radial distortion polynomial coefficient or NaN if the distortion model does not provide
    /// a radial distortion polynomial which supports this coefficient.</returns>
    public static double RadialDistortionK6(this ICameraCalibration cameraCalibration)
    {
      // NaN unless the radial array holds at least six entries; no getter exists beyond index 5,
      // so further coefficients are reachable only through RadialDistortion directly.
      if(cameraCalibration == null)
        throw new ArgumentNullException(nameof(cameraCalibration));

      if(cameraCalibration.DistortionModel == CameraDistortionModel.None)
        return double.NaN;
      
      if(cameraCalibration.RadialDistortion == null || cameraCalibration.RadialDistortion.Length <= 5)
        return double.NaN;

      return cameraCalibration.RadialDistortion[5];
    }

    /// <summary>
    /// Retrieves the tangential distortion polynomial coefficient P1.
    /// </summary>
    /// <param name="cameraCalibration">Camera calibration.</param>
    /// <returns>Returns the tangential distortion polynomial coefficient P1 or NaN if the distortion model does not provide
    /// a tangential distortion polynomial which supports this coefficient.</returns>
    public static double TangentialDistortionP1(this ICameraCalibration cameraCalibration)
    {
      // Tangential getters follow the denominator pattern: the model is checked first, then null
      // and length, with NaN and never a legacy value as the result.
      if(cameraCalibration == null)
        throw new ArgumentNullException(nameof(cameraCalibration));

      if(cameraCalibration.DistortionModel == CameraDistortionModel.None)
        return double.NaN;

      // Length <= 0 is equivalent to an empty-array check for index 0.
      if(cameraCalibration.TangentialDistortion == null || cameraCalibration.TangentialDistortion.Length <= 0)
        return double.NaN;

      return cameraCalibration.TangentialDistortion[0];
    }

    /// <summary>
    /// Retrieves the tangential distortion polynomial coefficient P2.
    /// </summary>
    /// <param name="cameraCalibration">Camera calibration.</param>
    /// <returns>Returns the tangential distortion polynomial coefficient P2 or NaN if the distortion model does not provide
    /// a tangential distortion polynomial which supports this coefficient.</returns>
    public static double TangentialDistortionP2(this ICameraCalibration cameraCalibration)
    {
      if(cameraCalibration == null)
        throw new ArgumentNullException(nameof(cameraCalibration));

      if(cameraCalibration.DistortionModel == CameraDistortionModel.None)
        return double.NaN;

      // Index 1 is read only when at least two tangential entries exist.
      if(cameraCalibration.TangentialDistortion == null || cameraCalibration.TangentialDistortion.Length <= 1)
        return double.NaN;

      return cameraCalibration.TangentialDistortion[1];
    }

    /// <summary>
    /// Retrieves the tangential distortion polynomial coefficient P3.
    /// </summary>
    /// <param name="cameraCalibration">Camera calibration.</param>
    /// <returns>Returns the tangential distortion polynomial coefficient P3 or NaN if the distortion model does not provide
    /// a tangential distortion polynomial which supports this coefficient.</returns>
    public static double TangentialDistortionP3(this ICameraCalibration cameraCalibration)
    {
      if(cameraCalibration == null)
        throw new ArgumentNullException(nameof(cameraCalibration));

      if(cameraCalibration.DistortionModel == CameraDistortionModel.None)
        return double.NaN;

      // Requires at least three tangential entries before reading index 2.
      if(cameraCalibration.TangentialDistortion == null || cameraCalibration.TangentialDistortion.Length <= 2)
        return double.NaN;

      return cameraCalibration.TangentialDistortion[2];
    }

    /// <summary>
    /// Retrieves the tangential distortion polynomial coefficient P4.
    /// </summary>
    /// <param name="cameraCalibration">Camera calibration.</param>
    /// <returns>Returns the tangential distortion polynomial coefficient P4 or NaN if the distortion model does not provide
    /// a tangential distortion polynomial which supports this coefficient.</returns>
    public static double TangentialDistortionP4(this ICameraCalibration cameraCalibration)
    {
      if(cameraCalibration == null)
        throw new ArgumentNullException(nameof(cameraCalibration));

      if(cameraCalibration.DistortionModel == CameraDistortionModel.None)
        return double.NaN;

      // Requires at least four tangential entries before reading index 3.
      if(cameraCalibration.TangentialDistortion == null || cameraCalibration.TangentialDistortion.Length <= 3)
        return double.NaN;

      return cameraCalibration.TangentialDistortion[3];
    }

    /// <summary>
    /// Retrieves the tangential distortion polynomial coefficient P5.
    /// </summary>
    /// <param name="cameraCalibration">Camera calibration.</param>
    /// <returns>Returns the tangential distortion polynomial coefficient P5 or NaN if the distortion model does not provide
    /// a tangential distortion polynomial which supports this coefficient.</returns>
    public static double TangentialDistortionP5(this ICameraCalibration cameraCalibration)
    {
      if(cameraCalibration == null)
        throw new ArgumentNullException(nameof(cameraCalibration));

      if(cameraCalibration.DistortionModel == CameraDistortionModel.None)
        return double.NaN;

      // Requires at least five tangential entries before reading index 4.
      if(cameraCalibration.TangentialDistortion == null || cameraCalibration.TangentialDistortion.Length <= 4)
        return double.NaN;

      return cameraCalibration.TangentialDistortion[4];
    }

    /// <summary>
    /// Retrieves the tangential distortion polynomial coefficient P6.
    /// </summary>
    /// <param name="cameraCalibration">Camera calibration.</param>
    /// <returns>Returns the tangential distortion polynomial coefficient P6 or NaN if the distortion model does not provide
    /// a tangential distortion polynomial which supports this coefficient.</returns>
    public static double TangentialDistortionP6(this ICameraCalibration cameraCalibration)
    {
      // The last tangential getter; index 5 needs a length of six or more, and higher entries are
      // not exposed here.
      if(cameraCalibration == null)
        throw new ArgumentNullException(nameof(cameraCalibration));

      if(cameraCalibration.DistortionModel == CameraDistortionModel.None)
        return double.NaN;

      if(cameraCalibration.TangentialDistortion == null || cameraCalibration.TangentialDistortion.Length <= 5)
        return double.NaN;

      return cameraCalibration.TangentialDistortion[5];
    }
  }
}
