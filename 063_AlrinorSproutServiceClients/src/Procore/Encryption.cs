using System;

namespace Alrinor.Sprout.Service.Clients.Procore
{
    /// <summary>
    /// The key parts that the Procore tokens are encrypted with in the user's settings: bound to this machine and user.
    /// </summary>
    internal static class Encryption
    {
        internal static readonly string ProcoreAppKey1 = Environment.MachineName;

        internal static readonly string ProcoreAppKey2 = Environment.UserName;
    }
}
