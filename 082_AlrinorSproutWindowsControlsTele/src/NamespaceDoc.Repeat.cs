namespace Alrinor.Sprout.Windows.Controls.Telerik
{
	/// <exclude />
	internal class NamespaceDoc
	{
	}
}
