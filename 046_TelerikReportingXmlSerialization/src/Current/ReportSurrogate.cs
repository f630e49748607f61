/*
 * Rebuilds a report from its wrapper. The base surrogate produces the report, and then the items
 * and data sources are attached. Only after that are TempDataSource entries and toggle targets
 * resolved, because both walks look through the attached items.
 */
namespace Telerik.Reporting.XmlSerialization.Current
{
    class ReportSurrogate<TReport> : ObjectSurrogate<TReport, ReportSerializable<TReport>> where TReport : Report, new()
    {
        protected override TReport GetDeserializedObject(ReportSerializable<TReport> surrogate)
        {
            TReport report = base.GetDeserializedObject(surrogate);

            foreach (ReportItemBase item in surrogate.Items)
            {
                report.Items.Add(item);
            }

            if (surrogate.DataSources != null)
            {
                foreach (IDataSource dataSource in surrogate.DataSources)
                {
                    report.DataSources.Add(dataSource);
                }
            }

            report.ResolveDataSources(surrogate.DataSources);
            report.ResolveVisibilityTargets();

            return report;
        }
    }
}
