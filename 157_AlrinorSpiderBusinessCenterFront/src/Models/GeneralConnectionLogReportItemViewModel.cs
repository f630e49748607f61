/*
 * Holds one report figure, with three factories that create it.
 */
namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
	/// <summary>
	/// One labelled figure of the general connection log report; Type tells the page how to
	/// format Value.
	/// </summary>
	public sealed class GeneralConnectionLogReportItemViewModel
	{
		public enum ValueType
		{
			Integer,
			Percent,
			TimeSpan
		}

		public string Id { get; set; }

		public string Label { get; set; }

		public object Value { get; set; }

		public ValueType Type { get; set; }

		/// <summary>
		/// Each factory pairs its Type with a Value of the matching runtime type: int for Integer
		/// and Percent, TimeSpan for TimeSpan. A Percent is therefore a whole number such as 42;
		/// setting the properties by hand can break the pairing.
		/// </summary>
		public static GeneralConnectionLogReportItemViewModel Integer(string id, string label, int value) =>
			new GeneralConnectionLogReportItemViewModel { Id = id, Label = label, Value = value, Type = ValueType.Integer };

		public static GeneralConnectionLogReportItemViewModel Percent(string id, string label, int value) =>
			new GeneralConnectionLogReportItemViewModel { Id = id, Label = label, Value = value, Type = ValueType.Percent };

		public static GeneralConnectionLogReportItemViewModel TimeSpan(string id, string label, System.TimeSpan value) =>
			new GeneralConnectionLogReportItemViewModel { Id = id, Label = label, Value = value, Type = ValueType.TimeSpan };
	}
}
