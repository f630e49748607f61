// Stands in for dotless.Core.configuration.DotlessConfiguration of the dotless LESS compiler.
using dotless.Core.Loggers;

namespace dotless.Core.configuration
{
	public class DotlessConfiguration
	{
		public LogLevel LogLevel { get; set; } = LogLevel.Error;

		public static DotlessConfiguration GetDefault() => new DotlessConfiguration();
	}
}
