using System;

namespace Alrinor.Spider.BusinessCenter.Core.Helpers
{
    /// <summary>
    /// Marks an operation that the Xpos server calls, so its signature must stay.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class UsedByXposAttribute : Attribute
    {
    }
}
