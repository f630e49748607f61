using System;

namespace Alrinor.Sprout.Service.Contracts.Telematics
{
    /// <summary>
    /// A machine unit registered to a telematics project.
    /// </summary>
    public class Unit
    {
        public Guid Id { get; set; }

        public string Name { get; set; }
    }
}
