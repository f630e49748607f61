/*
 * Maps result codes to names; the enum is uint so HRESULT values such as 0x80070005 fit without
 * sign overflow, while UserCancelled is the plain value 1223.
 */
namespace Alrinor.Setup.Infinity.Mba.Models
{
    enum SystemErrorCode : uint
    {
        Success = 0,
        Failed = 1,
        AccessDenied = 0x80070005, //UnauthorizedAccessException
        FailNoactionReboot = 0x8007015E,
        UserCancelled = 1223,
        DowngradeDetected = 0x800704F1,
        InvalidOwner = 0x8007051B,
        InstallFailure = 0x80070643,
        PackagesInUse = 0x80073D02,
        ProductVersion = 0x80070666,
        RebootInitiated = 0x80070669,
        HotfixesNotFound = 0x8007F087,
    }
}
