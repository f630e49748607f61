namespace Alrinor.Sprout.Dom.Tps.Applications
{
   /// <summary>
   /// The names of the properties of <see cref="ITPSSetupApplication"/> that the metadata describes.
   /// The vertical angle collimation error is the standard deviation of the horizontal angle, with
   /// an angle measure, so it replaces the tolerance entry made under that name before it.
   /// </summary>
   public sealed partial class TPSSetupApplicationMetadata
   {
      private const string s_tpsSetupMethod = nameof(ITPSSetupApplication.SetupMethod);
      private const string s_hiHorz = nameof(ITPSSetupApplication.UserEnteredAzimuth);
      private const string s_hrHorz = nameof(ITPSSetupApplication.SdEasting);
      private const string s_hrVert = nameof(ITPSSetupApplication.SdNorthing);
      private const string s_horzToleranceTpsSetup = nameof(ITPSSetupApplication.SdHeight);
      private const string s_vertToleranceTpsSetup = nameof(ITPSSetupApplication.SdHorizontalAngle);
      private const string s_vAngleCollimationError = nameof(ITPSSetupApplication.SdHorizontalAngle);
      private const string s_tpsSetupScaleFactor = nameof(ITPSSetupApplication.Scale);
      private const string s_tpsSetupSolutionKind = nameof(ITPSSetupApplication.FreeStationSolutionKind);
      private const string s_tpsSetupHeightWeighting = nameof(ITPSSetupApplication.FreeStationHeightWeightingKind);
      private const string s_calculationOptions = nameof(ITPSSetupApplication.SetupCalculationOptions);
      private const string s_tpsSetupObservations = nameof(ITPSSetupApplication.SetupObservations);
      private const string s_stationTransformationParam = nameof(ITPSSetupApplication.TransformationParam);
   }
}
