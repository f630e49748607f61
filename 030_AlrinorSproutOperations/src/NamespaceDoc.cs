/*
 * Exposes a static instance slot that callers can test for null; construction only runs a shared
 * setup call.
 */
namespace Alrinor.Sprout.Operations
{
	internal class NamespaceDoc
	{
		internal static NamespaceDoc s_instance;

		public NamespaceDoc()
		{
			CO5sEPhCP6SpH4XhV2.NJOADhoFiIhdt67r9V.Jiqb3L2zmUYda();
		}

		internal static bool IsInstanceNull()
		{
			return s_instance == null;
		}

		internal static NamespaceDoc GetInstance()
		{
			return s_instance;
		}
	}
}
