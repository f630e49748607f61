namespace Alrinor.Setup.Infinity.Mba.Models
{
    /// <summary>
    /// enumeration of error codes;
    /// values are HRESULT numbers from WinError.h
    /// </summary>
    internal enum ErrorCode
    {
        /// <summary>
        /// Everything went well.
        /// </summary>
        Success = 0x000,

        /// <summary>
        /// Unknown failure, if no unexpected exception was thrown/caught.
        /// </summary>
        Failed = 0x001,

        /// <summary>
        /// Value returned when the user has cancelled an operation, especially when clicking \"Cancel\" to abort a UAC prompt.
        /// </summary>
        UserCancelled = 0x4C7,

        /// <summary>
        /// Value used when access is denied, e.g. when the current user doesn't have Administrator privileges.
        /// Used for the dispatcher procedure (responsible for elevation).
        /// </summary>
        AccessDenied = unchecked((int)0x80070005),

        /// <summary>
        /// Value returned when we couldn't get a SecurityIdentifier for built-in "Users" group.
        /// May occur during the iprepare action (power usage inhibition).
        /// </summary>
        SecurityId = unchecked((int)0x8007051B)
    }

}
