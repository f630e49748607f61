/*
 * Builds the audit-log details text for an import operation. The base class calls GetDetailsText
 * lazily, on first access. That method looks up a serialized data source in the entry's
 * properties, deserializes it, and formats its data format label and file name into a resource
 * string. When the property is missing or deserialization yields null, the fixed empty-details
 * text is returned instead.
 */
namespace Alrinor.Sprout.Windows.Components.Tools.AuditLog.ViewModels
{
    using System.IO;

    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Persistence;
    using Alrinor.Sprout.Windows.Components.Tools.Properties;
    using Alrinor.Sprout.Windows.Components.ViewModels;
    using Alrinor.Sprout.Workspace;

    internal class ImportOperationViewModel : OperationBaseViewModel
    {
        private readonly OperationAuditLogEntry operationAuditLogEntry;

        public ImportOperationViewModel(DomainItemViewModelContext itemContext, OperationAuditLogEntry operationAuditLogEntry)
            : base(itemContext, operationAuditLogEntry)
        {
            this.operationAuditLogEntry = operationAuditLogEntry;
        }

        protected override string GetDetailsText()
        {
            var properties = this.operationAuditLogEntry.Properties;
            // The lookup key is itself a resource string, so the stored property name must match
            // it exactly.
            if (properties != null && properties.TryGetValue(Resources.AuditLog_ImportOperation_DataSource, out var dataSourceBytes))
            {
                return this.BuildSummaryTextFromDataSource(dataSourceBytes);
            }

            return Resources.AuditLog_ImportOperation_DetailsEmpty;
        }

        protected override string GetOperationName()
        {
            return Resources.AuditLog_ImportOperation_Name;
        }

        private string BuildSummaryTextFromDataSource(object dataSourceBytes)
        {
            // The stored value is cast to a byte array, so a value of any other type throws
            // InvalidCastException here.
            var dataSource = BinaryConverter.FromByteArray<IDataSource>((byte[])dataSourceBytes);
            if (dataSource is null)
            {
                return Resources.AuditLog_ImportOperation_DetailsEmpty;
            }

            var fileName = (string)dataSource.OriginalFilename;
            // Only the last path segment is kept, so C:\in\data.csv becomes data.csv. A blank name
            // is passed through unchanged.
            if (!string.IsNullOrWhiteSpace(fileName))
            {
                fileName = Path.GetFileName(fileName);
            }

            var format = EntityRepresentationProvider.GetDataFormatLabel(dataSource.DataFormat) as string;
            return string.Format(Resources.AuditLog_ImportOperation_Details, format, fileName);
        }
    }
}
