/*
 * Exposes the survey-header-name visibility flag by overriding the base LandXML export options
 * property with a read-only field.
 */
namespace Alrinor.Sprout.Windows.Components.Data.ViewModels
{

	internal sealed class AlrinorIconFieldExportOptionsViewModel : LandXmlExportOptionsViewModel
	{
		#region fields

		private readonly bool isSurveyHeaderNameVisible;

		#endregion

		#region properties

		public override bool IsSurveyHeaderNameVisible
		{
			get
			{
				return this.isSurveyHeaderNameVisible;
			}
		}
		#endregion
	}
}
