using System;

namespace Alrinor.Spider.BusinessCenter.Core.Helpers
{
    /// <summary>
    /// Marks a service contract whose operations all carry an SBCRoles attribute.
    /// </summary>
    [AttributeUsage(AttributeTargets.Interface)]
    public sealed class ValidateSBCRolesAttribute : Attribute
    {
    }
}
