using System;

namespace Alrinor.Spider.BusinessCenter.Core.Helpers
{
    /// <summary>
    /// Marks an operation that the portal synchronizer calls, so its signature must stay.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class UsedByPortalSynchronizerAttribute : Attribute
    {
    }
}
