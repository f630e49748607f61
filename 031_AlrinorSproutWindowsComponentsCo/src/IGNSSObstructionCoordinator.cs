/*
 * Holds a single settable active GNSS obstruction and raises ActiveGNSSObstructionChanged, so
 * listeners can follow changes to it.
 */
using Alrinor.Sprout.Dom.Gnss;
using System;

namespace Alrinor.Sprout.Windows.Components.Contracts
{
    public interface IGNSSObstructionCoordinator
    {
        event EventHandler ActiveGNSSObstructionChanged;
        IGNSSObstruction ActiveGNSSObstruction { get; set; }
    }
}
