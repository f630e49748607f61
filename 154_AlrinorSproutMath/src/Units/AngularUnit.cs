using System;
using System.Diagnostics.CodeAnalysis;

namespace Alrinor.Sprout.Math.Units
{
    /// <summary>
    /// Undefined is zero and therefore the default; appending members keeps existing numbers.
    /// </summary>
    public enum AngularUnit
    {
        Undefined,
        Radians,
        Grads,
        DecimalDegrees,
        DecimalDMS,
        MilNato,
        MilWarsawPact,
        /// <summary>
        /// Degrees, minutes and seconds written as one number DDD.MMSS.
        /// </summary>
        H360,

        // Names that 127 (Alrinor.Sprout.Interactivity) uses.
        GONSexagesimal,

        // Name that 065 (Alrinor.Sprout.Data.Oda) uses.
        Turn,
        // Names that 042 (Alrinor.Sprout.Windows.Components.Wizards) uses.
        Degree,

        // Names that 122 (Alrinor.Sprout.Windows.Components.Tools) uses beside Degree/Grads in one switch (geoid files, ASCII templates).
        Sept,
        Deg,
        Semicircle,
        Gon,
        DegreesMinutesSeconds,
        // Names that 122 (Alrinor.Sprout.Windows.Components.Tools) uses.
        DegreeAsAngle
    }
}
