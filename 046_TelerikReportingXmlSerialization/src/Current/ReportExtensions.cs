/*
 * Post-processing for a report just read from XML. ResolveDataSources swaps TempDataSource entries
 * on data items for the real data sources that have the same name. ResolveVisibilityTargets
 * replaces each toggle-visibility target that was read with the matching live target in the
 * document, and drops targets that match nothing.
 */
using System.Collections.Generic;
using System.Diagnostics;

namespace Telerik.Reporting.XmlSerialization.Current
{
    static class ReportExtensions
    {
        public static void ResolveDataSources(this Report report, IEnumerable<IDataSource> dataSources)
        {
            // Without a list nothing is resolved, and TempDataSource entries stay in place.
            if (dataSources == null)
            {
                return;
            }

            new DataItemVisitor().Visit(report, (dataItem) =>
            {
                TempDataSource tempDataSource = dataItem.DataSource as TempDataSource;

                if (tempDataSource != null)
                {
                    foreach (IDataSource dataSource in dataSources)
                    {
                        // Names match case-insensitively and the first match wins; a
                        // TempDataSource with no match stays as it is.
                        if (string.Compare(dataSource.Name, tempDataSource.Name, System.StringComparison.InvariantCultureIgnoreCase) == 0)
                        {
                            dataItem.DataSource = dataSource;
                            break;
                        }
                    }
                }
            });
        }

        public static void ResolveVisibilityTargets(this Report report)
        {
            new ToggleVisibilityTargetsResolver().ResolveVisibilityTargets(report);
        }

        class ToggleVisibilityTargetsResolver : ReportItemVisitor
        {
            List<IToggleVisibilityTarget> validTargets;

            public void ResolveVisibilityTargets(IReportDocument document)
            {
                // Candidates are gathered from the whole document first, so a target may sit
                // anywhere in it.
                validTargets = new ToggleVisibilityTargetsCollector().CollectAllValidTargets(document);

                foreach (var report in document.Reports)
                {
                    this.Visit(report);
                }
            }

            internal override void Visit(ReportItemBase item)
            {
                ToggleVisibilityAction toggleVisibilityAction = item.Action as ToggleVisibilityAction;

                if (toggleVisibilityAction != null)
                {
                    var targets = toggleVisibilityAction.Targets;
                    // Walks backwards so RemoveAt does not shift entries not yet visited; removing
                    // index 2 of 4 leaves indexes 0 and 1 still to be checked.
                    for (int i = targets.Count - 1; i >= 0; i--)
                    {
                        IToggleVisibilityTarget tempTarget = targets[i];
                        if (tempTarget != null)
                        {
                            // Unlike data source names, target names match ordinally, so a
                            // difference in case makes a target invalid.
                            IToggleVisibilityTarget target = validTargets.Find(t => 0 == string.Compare(t.Name, tempTarget.Name, System.StringComparison.Ordinal));
                            if (target == null)
                            {
                                var message = string.Format("Invalid IToggleVisibilityTarget: {0}", tempTarget.Name);
                                System.Diagnostics.Trace.WriteLine(message);
                                // An unknown target is traced and dropped instead of failing the
                                // load; null entries are left as they are.
                                targets.RemoveAt(i);
                            }
                            else
                            {
                                targets[i] = target;
                            }
                        }
                    }
                }

                // The walk continues through base.Visit after this item's action is handled.
                base.Visit(item);
            }

            class ToggleVisibilityTargetsCollector : Telerik.Reporting.ToggleVisibilityTargetsCollector<IToggleVisibilityTarget>
            {
                /// <summary>
                /// Level is ignored; the collected items are the targets themselves.
                /// </summary>
                protected override IToggleVisibilityTarget CreateItem(IToggleVisibilityTarget target, int level)
                {
                    return target;
                }
            }
        }
    }
}
