using Alrinor.Sprout.Pcl.Contracts;
using static NativeMethods;

namespace Alrinor.Sprout.Pcl.Reshaper
{
  /// <summary>
  /// The reshaper engine licence: checked out once on first validation and held until released.
  /// </summary>
  internal static class LicenseHelper
  {
    public static bool IsLicenseAquired { get; private set; }

    public static void ValidateLicense()
    {
      if(!IsLicenseAquired)
      {
        if(!rsh_license_acquire())
        {
          throw new CloudProcessingException("No reshaper licence is available.", null, nameof(ValidateLicense), 0, 0);
        }
        IsLicenseAquired = true;
      }
    }

    public static void ReleaseLicense()
    {
      rsh_license_release();
      IsLicenseAquired = false;
    }
  }
} // namespace
