namespace Alrinor.Sprout.Windows.Components.Backstage
{
    using System.Diagnostics;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Contains backstage functionality like a specific backstage command provider implementations which can be used
    /// in compliance with the backstage functionality provided by the sprout framework, the necessary service implementation
    /// to read the necessary data from the services which deliver the data like license service etc.
    /// </summary>
    [CompilerGenerated]
    [DebuggerNonUserCode]
    internal class NamespaceDoc
    {
    }
}
