/*
 * Declares an empty internal class in the Alrinor.Sprout.Data.Ellipse namespace.
 */
namespace Alrinor.Sprout.Data.Ellipse
{
	/// <summary>
	/// Has no members, fields or methods, so it holds no state.
	/// </summary>
	internal class NamespaceDoc
	{
	}
}
