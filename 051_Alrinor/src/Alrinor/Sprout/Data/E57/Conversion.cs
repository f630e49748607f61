/*
 * Static class whose only member is an NLog logger named after the class; it exposes no methods or
 * state to callers.
 */
using System.CodeDom.Compiler;
using System.ComponentModel.Composition;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Pcl.Contracts;
using NLog;
#pragma warning disable 1591

namespace Alrinor.Sprout.Data.E57
{
    public static class Conversion
    {
        #region Private Members

        private static readonly Logger LogObj = LogManager.GetCurrentClassLogger();

        #endregion
    }
}
