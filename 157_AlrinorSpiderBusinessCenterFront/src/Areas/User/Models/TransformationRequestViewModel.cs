/*
 * Adds a resubmission flag and a coordinate system id to the map-enabled base model.
 */
namespace Alrinor.Spider.BusinessCenter.Frontend.Areas.User.Models
{
	public sealed class TransformationRequestViewModel : Frontend.Models.XposViewModelBaseWithMap
	{
		public bool IsSubmitAgain
		{
			get; set;
		}

		public int CoordinateSystemId
		{
			get; set;
		}
	}
}
