using System;
using System.Collections.Generic;

namespace Alrinor.Sprout.Service.Contracts.Telematics
{
    /// <summary>
    /// A machine unit registered to a telematics project.
    /// </summary>
    public class Unit
    {
        public Guid Id { get; set; }

        public string Name { get; set; }

        // Members that 016 (Components.Data) and 122 (Components.Tools) telematics views use.
        public string Type { get; set; }

        public List<Equipment> Equipment { get; set; } = new List<Equipment>();
    }
}
