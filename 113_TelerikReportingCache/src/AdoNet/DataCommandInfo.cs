/*
 * Pairs SQL text with an initially empty parameter list; the command provider turns both into a
 * provider-specific DbCommand.
 */
namespace Telerik.Reporting.Cache.AdoNet
{
	class DataCommandInfo
	{
		public string Text { get; private set; }
		public DataParameterCollection Parameters { get; private set; }

		public DataCommandInfo(string text)
		{
			this.Text = text;
			this.Parameters = new DataParameterCollection();
		}
	}
}
