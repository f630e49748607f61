using System;
using Telerik.Reporting.Expressions;

namespace Telerik.Reporting.Common
{
    /// <summary>
    /// Facts about the environment the engine runs in.
    /// </summary>
    internal static class Utils
    {
        /// <summary>
        /// Full trust lets the expression engine compile property getters; a partially trusted
        /// domain gets the reflection-only evaluators.
        /// </summary>
        public static TrustLevel TrustLevel
        {
            get { return AppDomain.CurrentDomain.IsFullyTrusted ? TrustLevel.High : TrustLevel.Medium; }
        }
    }
}
