namespace Alrinor.Spider.BusinessCenter.Utils
{
	/// <summary>
	/// Options of the monitoring service (a telnet console of the Spider monitoring framework).
	/// </summary>
	public sealed class MonitoringServiceOptions
	{
		public bool IsEnabled { get; set; }

		public string BaseName { get; set; }

		public int TelnetPort { get; set; }
	}
}
