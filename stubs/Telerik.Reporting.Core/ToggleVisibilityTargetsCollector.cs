// Stand-in for the reporting engine's collector of the items a toggle action may target (Telerik.Reporting.ToggleVisibilityTargetsCollector); only the members the engine parts in
// this repository use.
using System;
using System.Collections.Generic;

namespace Telerik.Reporting
{
    /// <summary>
    /// Collects every item of the document's reports, depth first, as a toggle target.
    /// </summary>
    internal abstract class ToggleVisibilityTargetsCollector<T>
    {
        protected abstract T CreateItem(IToggleVisibilityTarget target, int level);

        public List<T> CollectAllValidTargets(IReportDocument document)
        {
            List<T> targets = new List<T>();
            foreach (Report report in document.Reports)
            {
                this.Collect(report, 0, targets);
            }

            return targets;
        }

        private void Collect(ReportItemBase item, int level, List<T> targets)
        {
            targets.Add(this.CreateItem(item, level));
            foreach (ReportItemBase child in item.Items)
            {
                this.Collect(child, level + 1, targets);
            }
        }
    }
}
