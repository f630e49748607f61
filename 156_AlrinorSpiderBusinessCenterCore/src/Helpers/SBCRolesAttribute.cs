using System;
using Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.Core.Helpers
{
    /// <summary>
    /// The user privileges allowed to call the operation; none puts no role limit on it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class SBCRolesAttribute : Attribute
    {
        public SBCRolesAttribute(params UserPrivileges[] privileges)
        {
            Privileges = privileges;
        }

        public UserPrivileges[] Privileges { get; }
    }
}
