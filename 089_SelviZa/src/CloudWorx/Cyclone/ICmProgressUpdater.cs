/*
 * Two sides of progress reporting. The worker drives the disposable ICmProgressUpdater through
 * counters, title, message and done or fail calls. ICmProgressUpdaterSink receives the running
 * fraction and completion, cancel, failure, title and message notifications. Both expose
 * IsCanceling for polling.
 */
using System;

namespace SelviZa.CloudWorx.Cyclone
{
	public interface ICmProgressUpdater : IDisposable
	{
        double FractionDone { get; }

		void SetTitle(string title);
		void SetMessage(string message);

		void NewCounter(int maxCount, double percentage);
		bool IncrementCount(int incrementBy);
		bool IncrementCountThrow(int incrementBy);
		bool SetCount(int atCount);
        bool SetCountThrow(int atCount);
		void SetDone();
		void SetFail();
		bool IsCanceling { get; }

	}

	public interface ICmProgressUpdaterSink
	{
		void OnRunning(double fractionDone);
		void OnDone();
		void OnCancel();
		void OnFail();
		bool IsCanceling { get; }
		void OnSetTitle(string title);
		void OnSetMessage(string message);
	}
}
