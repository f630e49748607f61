using System;

namespace Alrinor.Sprout.Service.Contracts
{
    /// <summary>
    /// The outcome of a service call: its result, whether it failed and, for a failure, the message to show.
    /// </summary>
    /// <typeparam name="T">The type of the result.</typeparam>
    public class ServiceResult<T>
    {
        public ServiceResult()
        {
        }

        public ServiceResult(T result)
        {
            Result = result;
        }

        /// <param name="result">The result; a false result of a yes/no call is a failure too.</param>
        /// <param name="errorMessage">The message of a failure; null or empty for a success.</param>
        public ServiceResult(T result, string errorMessage)
        {
            Result = result;
            ErrorMessage = errorMessage;
            HasErrors = !string.IsNullOrEmpty(errorMessage) || result is false;
        }

        /// <param name="result">The result.</param>
        /// <param name="hasErrors">Whether the call failed, with no message to show.</param>
        public ServiceResult(T result, bool hasErrors)
        {
            Result = result;
            HasErrors = hasErrors;
        }

        /// <param name="result">The result.</param>
        /// <param name="completed">Whether the call ran to its end (false when it was aborted: a failure).</param>
        /// <param name="errorMessage">The message of a failure, or null.</param>
        public ServiceResult(T result, bool completed, string errorMessage)
        {
            Result = result;
            ErrorMessage = errorMessage;
            HasErrors = !completed || !string.IsNullOrEmpty(errorMessage);
        }

        public T Result { get; }

        public T Entity => Result;

        public T Data => Result;

        public string ErrorMessage { get; }

        public string Message => ErrorMessage;

        public bool HasErrors { get; }

        public bool Success => !HasErrors;

        /// <summary>
        /// The exception behind a failure, where the client kept it.
        /// </summary>
        public Exception Exception { get; set; }
    }
}
