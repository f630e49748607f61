/*
 * Packages one object reference with the document context for a command that removes that object
 * from a surface.
 */
using Alrinor.Sprout.Dom.Cogo.Applications;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
	public class RemoveFromSurfaceParameters : BaseCommandParameters
	{
		public RemoveFromSurfaceParameters(IDocumentContext documentContext, IObjectReference objectReference) : base(documentContext)
		{
			ObjectReference = objectReference;
		}

		public IObjectReference ObjectReference { get; set; }
	}
}
