/*
 * Presents, for a cleanup confirmation page, the folder list read from the bundle's
 * ApplicationDataFolders each time FoldersToBeDeleted is accessed.
 */
using Alrinor.Setup.Infinity.Mba.Models;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using System.Collections.Generic;

namespace Alrinor.Setup.Infinity.Mba.ViewModel
{
	internal class CleanupConfirmationViewModel : ViewModelBase
	{
		public CleanupConfirmationViewModel(InfinityBundle bundle) : base(bundle)
		{ }

		public CleanupConfirmationViewModel(RootViewModel rootViewModel) : base(rootViewModel)
		{ }

		public List<string> FoldersToBeDeleted => Bundle.ApplicationDataFolders; 
	}
}
