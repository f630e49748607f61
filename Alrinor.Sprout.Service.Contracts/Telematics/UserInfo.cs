using System;

namespace Alrinor.Sprout.Service.Contracts.Telematics
{
    /// <summary>
    /// The signed-in telematics user.
    /// </summary>
    public class UserInfo
    {
        public Guid Id { get; set; }

        public string Name { get; set; }
    }
}
