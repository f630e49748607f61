/*
 * Sets up the usage report page either for all users or for one user together with that user's
 * subscriptions.
 */
using Alrinor.Spider.BusinessCenter.Frontend.Models;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;

namespace Alrinor.Spider.BusinessCenter.Frontend.Areas.User.Models
{
	public sealed class UsageReportViewModel : MapViewModelBase
	{
		public bool RenderKPIs
		{
			get;
			set;
		}

		public UserPrivileges UserRole
		{
			get;
			set;
		}

		public ConnectionReportMode ReportMode
		{
			get;
		}

		public int? UserId
		{
			get;
		}

		public SubscriptionViewModel[] Subscriptions
		{
			get;
			set;
		}


		public long MapZoomLastUpdate { get; set; }

		/// <summary>
		/// KPIs render only for AccessConfiguration; ReportMode and UserId are get-only, so only
		/// the constructors set them.
		/// </summary>
		public UsageReportViewModel(UserPrivileges privilege)
		{
			this.UserRole = privilege;
			RenderKPIs = privilege == UserPrivileges.AccessConfiguration;
			this.ReportMode = ConnectionReportMode.AllUsers;
		}

		public UsageReportViewModel(UserPrivileges privilege, int userId, SubscriptionViewModel[] list)
			: this(privilege)
		{
			// Runs after the chained constructor, overwriting its AllUsers mode.
			this.ReportMode = ConnectionReportMode.SingleUser;
			this.UserId = userId;
			this.Subscriptions = list;
		}
	}
}
