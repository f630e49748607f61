// Stand-in for the reporting engine's finder of the items named in PageExec scopes (Telerik.Reporting.Processing.ReportPageExecScopesExtractor); plain form, only the members the paging and
// rendering parts in this repository use.
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Telerik.Reporting.Processing
{
    public static class ReportPageExecScopesExtractor
    {
        private static readonly Regex PageExecScope = new Regex(@"PageExec\s*\(\s*[""']([^""']*)[""']", RegexOptions.IgnoreCase);

        /// <summary>
        /// The item names given as the scope of a PageExec call in the text box values of the report.
        /// </summary>
        public static IList<string> ExtractScopes(Telerik.Reporting.Report report)
        {
            var scopes = new List<string>();
            if (report != null)
            {
                Collect(report, scopes);
            }
            return scopes;
        }

        private static void Collect(Telerik.Reporting.ReportItemBase item, IList<string> scopes)
        {
            var textBox = item as Telerik.Reporting.TextBox;
            if (textBox != null && textBox.Value != null)
            {
                foreach (Match match in PageExecScope.Matches(textBox.Value))
                {
                    if (!scopes.Contains(match.Groups[1].Value))
                    {
                        scopes.Add(match.Groups[1].Value);
                    }
                }
            }
            foreach (var child in item.Items)
            {
                Collect(child, scopes);
            }
        }
    }
}
