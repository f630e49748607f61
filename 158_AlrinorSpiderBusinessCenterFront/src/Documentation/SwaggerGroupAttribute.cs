using System;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.Documentation
{
    /// <summary>
    /// Assigns the controller or action to a named documentation group.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    internal sealed class SwaggerGroupAttribute : Attribute
    {
        /// <summary>
        /// Only one group per target; derived classes do not inherit it.
        /// </summary>
        public string GroupName { get; }

        public SwaggerGroupAttribute(string groupName)
        {
            GroupName = groupName;
        }
    }
}
