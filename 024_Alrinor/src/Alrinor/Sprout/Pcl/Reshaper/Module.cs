/*
 * Composable module whose Initialize validates the license; Uninitialize releases it only if it
 * was acquired.
 */
using Alrinor.Sprout.Core.Modularity;

namespace Alrinor.Sprout.Pcl.Reshaper
{
  [ModuleCompositionLayer(CompositionLayer.Default)]
  [SproutModule("Alrinor.Sprout.Pcl.Reshaper")]
  public sealed class Module : ISproutModule
  {
    public void Initialize()
    {
      LicenseHelper.ValidateLicense();
    }

    public void Uninitialize()
    {
      if(LicenseHelper.IsLicenseAquired)
      {
        LicenseHelper.ReleaseLicense();
      }
    }
  } // class
} // namespace
