/*
 * Names what caused a model change: an operation, a user request or a change of active project.
 */
namespace Alrinor.Sprout.Interactivity
{
	public enum ModelChangingSource
	{
		Operation,
		RequestedByUser,
		ActiveProjectChanged
	}
}
