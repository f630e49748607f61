using System;
using System.Net;

namespace Alrinor.Sprout.Service.Contracts.Telematics
{
    /// <summary>
    /// The telematics service answered with a failure status.
    /// </summary>
    public class TelematicsException : Exception
    {
        public TelematicsException(HttpStatusCode statusCode) : base($"The telematics service answered {(int)statusCode} ({statusCode}).")
        {
            StatusCode = statusCode;
        }

        public HttpStatusCode StatusCode { get; }
    }
}
