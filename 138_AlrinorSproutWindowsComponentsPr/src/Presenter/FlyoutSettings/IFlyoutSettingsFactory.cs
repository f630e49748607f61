/*
 * Factory contract that builds FlyoutSettings from a metadata provider and a document context.
 * CanCreateSettings lets a caller test that same pair before calling CreateSettings.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.Contracts;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer.Presenter.FlyoutSettings
{
	public interface IFlyoutSettingsFactory
	{
		bool CanCreateSettings(IMetadataProvider metadataProvider, IDocumentContext documentContext);

		FlyoutSettings CreateSettings(IMetadataProvider metadataProvider, IDocumentContext documentContext);
	}
}
