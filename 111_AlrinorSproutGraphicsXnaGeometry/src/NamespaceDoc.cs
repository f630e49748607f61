using System.Runtime.CompilerServices;

namespace Alrinor.Sprout.Graphics.Xna.Geometry
{
	/// <summary>
	/// Namespace doc.
	/// </summary>
	[CompilerGenerated]
	internal class NamespaceDoc
	{
	}
}
