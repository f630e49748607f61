/*
 * Packages a set of scans and a target scan group with the document context for a command that
 * removes those scans from the group.
 */
using System.Collections.Generic;
using Workspace=Alrinor.Sprout.Workspace;

using Alrinor.Sprout.Dom.Scanning;
using Alrinor.Sprout.Dom.Features;

namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
	public class RemoveItemsFromScanGroupParameters : BaseCommandParameters
	{
		public RemoveItemsFromScanGroupParameters(IDocumentContext documentContext, IEnumerable<IScan> scans, IScanGroup scanGroup) : base(documentContext)
		{
			this.Scans = scans;
			this.ScanGroup = scanGroup;
		}

		public IScanGroup ScanGroup { get; set; }
		public IEnumerable<IScan> Scans { get; set; }
	}
}
