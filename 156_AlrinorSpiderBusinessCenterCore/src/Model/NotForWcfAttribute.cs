using System;

namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    /// <summary>
    /// Marks a model property that the WCF contract types do not carry.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class NotForWcfAttribute : Attribute
    {
    }
}
