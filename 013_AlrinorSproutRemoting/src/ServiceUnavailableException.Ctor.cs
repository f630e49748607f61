using System;
using System.Globalization;

namespace Alrinor.Sprout.Remoting
{
    public partial class ServiceUnavailableException
    {
        /// <summary>
        /// A send to the service failed; carries the endpoint health after that failure.
        /// </summary>
        public ServiceUnavailableException(Exception innerException, ServiceIdentity service, ServiceEndpointHealth health, DateTime failingSince)
            : base(string.Format(CultureInfo.InvariantCulture, "The service {0} is unavailable ({1}).", service, health), innerException)
        {
            this.Service = service;
            this.Health = health;
            this.FailingSince = failingSince;
        }
    }
}
