// Stands in for dotless.Core.Loggers.Logger of the dotless LESS compiler: passes on the messages
// at or above its level.
namespace dotless.Core.Loggers
{
	public abstract class Logger
	{
		protected Logger(LogLevel level)
		{
			Level = level;
		}

		public LogLevel Level { get; set; }

		public void Log(LogLevel level, string message)
		{
			if (level >= Level) Log(message);
		}

		public void Error(string message) => Log(LogLevel.Error, message);

		protected abstract void Log(string message);
	}
}
