/*
 * Empty event-argument type that carries no data beyond its type.
 */
using System;

namespace Alrinor.Sprout.Windows.Events
{
    public sealed class CtrlKeyUpEventArgs : EventArgs
    {
    }
}
