using Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    /// <summary>
    /// Built-in known faults for SBC's platform services.
    /// </summary>
    public static class SBCFaultCodes
    {
        /// <summary>
        /// The user attempted to use a method they do not have authorization to call.
        /// </summary>
        public const string MethodCallNotAuthorized = "MethodCallNotAuthorized";

        /// <summary>
        /// The background operation with the specified id was cancelled during the execution of the operation.
        /// </summary>
        public const string BackgroundOperationCancelled = "BackgroundOperationCancelled";
        
        /// <summary>
        /// Returns True if the fault is of type `MethodCallNotAuthorized`
        /// </summary>
        /// <param name="fault"></param>
        /// <returns></returns>
        public static bool IsNotAuthorized(this SbcFaultException fault) => fault.Code == MethodCallNotAuthorized;

        /// <summary>
        /// Returns True if the fault is of type `BackgroundOperationCancelled`
        /// </summary>
        /// <param name="fault"></param>
        /// <returns></returns>
        public static bool IsBackgroundOperationCancelled(this SbcFaultException fault) => fault.Code == BackgroundOperationCancelled;

    }
}
