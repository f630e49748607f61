/*
 * Audit log report parameters; the context and report name go unchanged to the base class.
 */
namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
    public sealed class AuditLogReportParameters : ReportCommandParameters
    {
        public AuditLogReportParameters(IDocumentContext documentContext, string reportName) :
          base(documentContext, reportName)
        {
        }
    }
}
