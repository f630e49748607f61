using System;

namespace Alrinor.Sprout.Service.Contracts
{
    /// <summary>
    /// A service call that failed, with the message to show.
    /// </summary>
    public class ServiceException : Exception
    {
        public ServiceException(string message) : base(message)
        {
        }
    }
}
