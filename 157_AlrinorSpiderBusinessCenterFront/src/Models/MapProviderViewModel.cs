using System;
using System.Collections.Generic;

namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
	/// <summary>
	/// The result of checking a map provider: whether it can be used, the issues found, the
	/// authentication it asks for and the layers (name, title) it offers.
	/// </summary>
	public sealed class MapProviderViewModel
	{
		public bool IsSuccessful { get; set; }

		public string AuthenticationMethod { get; set; }

		public List<MapProviderValidationCodes> ValidationIssues { get; } = new List<MapProviderValidationCodes>();

		public List<Tuple<string, string>> Layers { get; } = new List<Tuple<string, string>>();
	}
}
