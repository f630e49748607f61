using System;
using Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.Core.Helpers
{
    /// <summary>
    /// Further privileges allowed when the credential id parameter passes the credential check.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class SBCRolesCredentialIdAttribute : Attribute
    {
        public SBCRolesCredentialIdAttribute(params UserPrivileges[] privileges)
        {
            Privileges = privileges;
        }

        public UserPrivileges[] Privileges { get; }
    }
}
