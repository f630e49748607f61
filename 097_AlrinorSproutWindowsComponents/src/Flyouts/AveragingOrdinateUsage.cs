using System;

namespace Alrinor.Sprout.Windows.Components.Flyouts
{
    /// <summary>
    /// bit wise enumration of the Ordinates. Each ordinate that is used in a calcualtion
    /// is set in the class that derives the averaging calculator. Therefore the len has to
    /// be checked by the calculator. Using only the averaging ordinates in the curren project is
    /// not sufficient.
    /// </summary>
    [Flags]
    public enum AveragingOrdinateUsage
    {
        /// <summary>
        /// The used ordinates are (North,East), like in simple GK
        /// </summary>
        None,
        /// <summary>
        /// The used ordinates are (Height)
        /// </summary>
        Height = 1,
        /// <summary>
        /// The used ordinates are (North,East), like in a gnss position processing.
        /// </summary>
        Position = 2,
        /// <summary>
        /// The used ordinates are (North,East,Height), like in a TPS position
        /// </summary>
        PositionAndHeight = AveragingOrdinateUsage.Height | AveragingOrdinateUsage.Position
    }
}
