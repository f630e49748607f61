using System;

namespace Alrinor.Sprout.Service.Contracts.Telematics
{
    /// <summary>
    /// A telematics project.
    /// </summary>
    public class Project
    {
        public Guid Id { get; set; }

        public string Name { get; set; }
    }
}
