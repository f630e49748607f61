using System;

namespace Alrinor.Sprout.Service.Clients.AutodeskBim360
{
    /// <summary>
    /// The key that the BIM 360 tokens are encrypted with in the user's settings: bound to this machine and user.
    /// </summary>
    internal static class KeyFile
    {
        internal static readonly string Key = Environment.MachineName + Environment.UserName;
    }
}
