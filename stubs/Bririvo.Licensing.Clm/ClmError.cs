// Stand-in for the licence client's error codes (only the ones the callers test).
namespace Bririvo.Licensing.Clm
{
    public enum ClmError : short
    {
        None = 0,
        NoEligibleLicences = 1,
        NoLicensingComponent = 2,
        LicensingComponentVersionNotSupported = 3
    }
}
