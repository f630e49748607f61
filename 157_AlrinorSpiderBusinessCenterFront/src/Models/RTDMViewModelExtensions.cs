using System;
using Alrinor.Spider.BusinessCenter.Utils;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using Microsoft.AspNetCore.Http;

namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
	/// <summary>
	/// Fills a map page's live-view (RTDM) channel addresses. By default they are the RTDM
	/// service's ports on the host the page was asked from; the all-in-one host replaces the
	/// functions (arguments: the request and the session token).
	/// </summary>
	public static class RTDMViewModelExtensions
	{
		public static Func<HttpRequest, string, string> GetRTDMControlChannelEndpoint { get; set; } =
			(request, _) => WcfSettings.GetRtdmControlChannelUrls(request.Host.Host, SSLConfiguration.Instance.IsSslEnabled || request.IsHttps)[0];

		public static Func<HttpRequest, string, string> GetRTDMDataChannelEndpoint { get; set; } =
			(request, _) => WcfSettings.GetRtdmDataChannelUrls(request.Host.Host, SSLConfiguration.Instance.IsSslEnabled || request.IsHttps)[0];

		public static void LoadRTDMSettingsFromConfiguration(this IRTDMViewModel viewModel, string sessionToken, HttpRequest request)
		{
			viewModel.RTDMControlChannelEndpoint = GetRTDMControlChannelEndpoint(request, sessionToken);
			viewModel.RTDMDataChannelEndpoint = GetRTDMDataChannelEndpoint(request, sessionToken);
		}
	}
}
