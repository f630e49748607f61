namespace Alrinor.Sprout.Utility.Reporting
{
    using System;

    /// <summary>
    /// Thrown when a report's user functions cannot read the project data they need.
    /// </summary>
    public class UserFunctionsException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UserFunctionsException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="innerException">The exception that caused it.</param>
        public UserFunctionsException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
