using System;

namespace SelviZa.Exceptions {
	public interface ILGException {
		string DebugDetail
		{
			get;
			set;
		}
		string MachineLocalDetail
		{
			get;
			set;
		}

		void Log();
	}

	public interface ILogger {
		/// <summary>
		/// stackTrace is passed separately from the exception, so a trace captured elsewhere can be
		/// logged alongside it.
		/// </summary>
		void LogException(Exception exception,LGExceptionLogging.LogReason reason,string stackTrace);
	}
}
