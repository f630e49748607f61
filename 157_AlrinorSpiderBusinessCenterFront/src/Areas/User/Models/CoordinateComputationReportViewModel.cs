/*
 * Builds the view model for a coordinate computation report from a user record, a result id and a
 * marker name.
 */
using Alrinor.Spider.BusinessCenter.WCFInterfaces;

namespace Alrinor.Spider.BusinessCenter.Frontend.Areas.User.Models
{
	public class CoordinateComputationReportViewModel : Frontend.Models.XposViewModelBase
	{
		public string ResultId
		{
			get; set;
		}
		public string Phone
		{
			get; set;
		}
		public string Mail
		{
			get; set;
		}
		public string Company
		{
			get; set;
		}
		public string FirstName
		{
			get; set;
		}
		public string LastName
		{
			get; set;
		}
		public string UserName
		{
			get; set;
		}
		public string MarkerName
		{
			get; set;
		}

	}

	public static class CoordinateComputationReportViewModelExtensions
	{
		/// <summary>
		/// Copies user fields one to one, renaming EmailAddress to Mail and MobilePhone to Phone;
		/// members of the base model keep their defaults, and a null user throws because its
		/// properties are read directly.
		/// </summary>
		public static CoordinateComputationReportViewModel ToReportViewModel(this WcfUser user, string resultId, string markerName)
		{
			return new CoordinateComputationReportViewModel()
			{
				ResultId = resultId,
				Mail = user.EmailAddress,
				FirstName = user.FirstName,
				LastName = user.LastName,
				Phone = user.MobilePhone,
				Company = user.Company,
				UserName = user.UserName,
				MarkerName = markerName
			};
		}
	}
}
