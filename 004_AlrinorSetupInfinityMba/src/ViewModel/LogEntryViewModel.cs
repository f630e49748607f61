/*
 * Wraps one log file path with a command that opens it, enabled only while the file exists.
 */
using System.IO;
using System.Windows.Input;

namespace Alrinor.Setup.Infinity.Mba.ViewModel
{
	internal class LogEntryViewModel : PropertyNotifyBase
	{
		private readonly RelayCommand openLogFileCommand;

		public LogEntryViewModel(string logFilePath)
		{
			LogFilePath = logFilePath;
			openLogFileCommand = new RelayCommand(OpenLogfile, CanOpenLogfile);
		}

		public string LogFilePath { get; set; }

		public ICommand OpenLogfileCommand => openLogFileCommand;

		public bool CanOpenLogfile(object argument)
		{
			return File.Exists(LogFilePath);
		}

		private void OpenLogfile(object argument)
		{
			// Checked again because the file may be removed between the CanExecute query and
			// execution.
			if (!File.Exists(LogFilePath))
			{
				return;
			}

			System.Diagnostics.Process.Start(LogFilePath);
		}
	}
}
