/*
 * Carries a document context and report name through the base class, together with a provider for
 * an image group.
 */
namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
// ReSharper disable RedundantNameQualifier
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Imaging;
    using Alrinor.Sprout.Workspace;

    public sealed class FlightReportParameters : ReportCommandParameters
    {
        private readonly ObjectProvider<IImageGroup> imageGroup;

        public FlightReportParameters(
            IDocumentContext documentContext,
            string reportName,
            ObjectProvider<IImageGroup> imageGroup)
            : base(documentContext, reportName)
        {
            // Stored as given, with no null check.
            this.imageGroup = imageGroup;
        }

        public ObjectProvider<IImageGroup> ImageGroup => this.imageGroup;
    }
}
