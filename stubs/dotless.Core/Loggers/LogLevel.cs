// Stands in for dotless.Core.Loggers.LogLevel of the dotless LESS compiler.
namespace dotless.Core.Loggers
{
	public enum LogLevel
	{
		Info = 1,
		Debug,
		Warn,
		Error
	}
}
