namespace Alrinor.Spider.BusinessCenter.Frontend.Configurations
{
	/// <summary>
	/// Dashboard chart kinds; the page gets the lower-case name.
	/// </summary>
	public enum ChartType
	{
		Pie,
		Doughnut,
		Bar,
		HorizontalBar,
		GroupedBar
	}
}
