/*
 * Two command handlers share one flow: each builds operations with UpdateSmartNetSiteList for the
 * command's document context and a string code, then hands them to the catalog history as one
 * single-or-composite operation.
 */
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.UserControls;
using Alrinor.Sprout.Geomatics.Contracts;

namespace Alrinor.Sprout.Windows.Components.Gnss
{
    public abstract partial class Assembly
    {
        #region [Commands]

        private static void InitGNSSChainPosition(GenericCommandParameters param)
        {
            var operations = UpdateSmartNetSiteList(param.DocumentContext, "34");
            // The operations are wrapped in one operation and run through History.Do, not applied
            // one by one.
            param.DocumentContext.Catalog.History.Do(Alrinor.Sprout.Operations.Operation.Factory.NewSingleOrCompositeOperation(operations));
        }

        private static void ClearGNSSChainPositions(GenericCommandParameters p)
        {
            // Same steps as InitGNSSChainPosition; only the string argument differs.
            var operations = UpdateSmartNetSiteList(p.DocumentContext, "54");
            p.DocumentContext
                .Catalog.History.Do(Alrinor.Sprout.Operations.Operation
                    .Factory.NewSingleOrCompositeOperation(operations));
        }

        #endregion
    }
}
