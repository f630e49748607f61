using System;
using System.Linq;

namespace Alrinor.Sprout.Windows
{
	/// <summary>
	/// External commands - 
	/// Used here to connect the current Sprout session with command lines
	/// given from the outside. The command line is redirected to the current
	/// reciever, typically the shell.
	/// </summary>
	public class ExternalCommandRelay
	{
		IExternalCommandReciever _reciever;

		/// <summary>
		/// Lazy with default thread safety builds the single instance once, on first use of
		/// Instance, even under concurrent access.
		/// </summary>
		static readonly Lazy<ExternalCommandRelay> _instance = new Lazy<ExternalCommandRelay>(() => new ExternalCommandRelay());

		/// <summary>
		/// Private constructor, this is a singleton class
		/// </summary>
		ExternalCommandRelay()
		{
		}

		/// <summary>
		/// The singleton instance
		/// </summary>
		public static ExternalCommandRelay Instance
		{
			get { return _instance.Value; }
		}

		/// <summary>
		/// Set the reciever of the command - typically the shell.
		/// </summary>
		/// <param name="reciever"></param>
		public void SetReciever(IExternalCommandReciever reciever)
		{
			// Replaces any previous receiver; passing null stops delivery.
			_reciever = reciever;
		}

		/// <summary>
		/// Send the new command line to the current reciever, as provided by SetReciever
		/// </summary>
		/// <param name="commandLine"></param>
		public void SendCommandLine(string[] commandLine)
		{
			// With no receiver set, the command line is dropped silently rather than queued, so
			// lines arriving before SetReciever are lost.
			if(_reciever != null)
				_reciever.SendCommandLine(commandLine);
		}
	}
}
