using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;

namespace Alrinor.Sprout.Windows.Components.Cogo
{
	/// <summary>
	///	This class has no other purpose than to host the namespace level 
	/// documentation comments.  This is a clever way around a limitation 
	/// of the C# compiler.
	/// </summary>
	internal class NamespaceDoc
	{
		/// <summary>
		/// Empty constructor; the class exists only to carry namespace documentation and holds no
		/// state or behaviour.
		/// </summary>
		public NamespaceDoc()
		{
		}
	}
}
