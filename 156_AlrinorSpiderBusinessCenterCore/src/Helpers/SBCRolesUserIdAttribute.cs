using System;
using Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.Core.Helpers
{
    /// <summary>
    /// Further privileges allowed when the user id parameter passes the user check.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class SBCRolesUserIdAttribute : Attribute
    {
        public SBCRolesUserIdAttribute(params UserPrivileges[] privileges)
        {
            Privileges = privileges;
        }

        public UserPrivileges[] Privileges { get; }
    }
}
