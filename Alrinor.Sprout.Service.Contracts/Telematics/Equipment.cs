using System;

namespace Alrinor.Sprout.Service.Contracts.Telematics
{
    /// <summary>
    /// A machine of a telematics unit; designs are assigned to it by its id.
    /// </summary>
    public class Equipment
    {
        public Guid Id { get; set; }

        public string Name { get; set; }
    }
}
