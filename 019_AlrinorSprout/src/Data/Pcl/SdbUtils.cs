/*
 * Offers SdbUtils to MEF composition as an IScanUtils export. This part of the partial class holds
 * only its shared NLog logger.
 */
#region using

using System.ComponentModel.Composition;
using System.Resources;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Persistence.Contracts;

#endregion

namespace Alrinor.Sprout.Data.Pcl
{
    [Export( typeof( IScanUtils ) )]
    internal sealed partial class SdbUtils : IScanUtils
    {
        #region Static Properties & Fields

        private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();

        #endregion
    }
}
