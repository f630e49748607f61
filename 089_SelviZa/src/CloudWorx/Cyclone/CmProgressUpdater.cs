using System;

namespace SelviZa.CloudWorx.Cyclone
{
	/// <summary>
	/// IMPLEMENTATION of ICmProgressUpdater used throughout the Cyclone Managed Layer
	/// </summary>
	/// <remarks>
	/// <para>
	/// Note IsDone exists only ICmProgressUpdaterSink. <c>CmProgressUpdater.Dispose()</c>
	/// takes the duty of calling <c>ICmProgressUpdaterSink.OnDone()</c> or
	/// <c>ICmProgressUpdaterSink.OnFail()</c>. Therefore API consumer doesn't see
	/// <c>IsDone</c>
	/// </para>
	/// </remarks>
	public class CmProgressUpdater : Com.CmDisposable, ICmProgressUpdater, IDisposable
	{
		#region op
		// name mangling
		private Int32 mPercent;
		private Double mSubStart;
		private Double mSubRange;
		private Int32 mSubCount;
		private Int32 mSubPointer;
		private readonly bool mbThrowOnCancel;
		/// <summary>
		/// ICmProgressUpdaterSink API interface
		/// </summary>
		private readonly ICmProgressUpdaterSink _Sink;

		private String _Title;
		private String _Message;

		/// <summary>
		/// Fraction done
		/// </summary>
		public Double FractionDone { get { return mPercent / 100.0; } }

		public bool IsCanceling { get { return _Sink != null ? _Sink.IsCanceling : false; } }
		#endregion

		/// <summary>
		/// Usable by both synchronous or asynchronous case. When used by asynchronous operation,
		/// <c>CmProgressDialog</c> is particularly useful
		/// </summary>
		/// <remarks>
		/// Please make sure you instantiate protected scope-variable of
		/// <c>CmProgressUpdater</c>. The exception is that the function level
		/// scope-variable can be used only when the function is called by non
		/// worker thread
		/// </remarks>
		/// <param name="sink">
		/// Typical case: <c>CmProgressDialog</c>
		/// </param>
		/// <param name="throwIfCanceled">
		/// Throw <c>CmCancelOperationException</c> at <c>IncrementThrow()</c>
		/// </param>
		public CmProgressUpdater(ICmProgressUpdaterSink sink, bool throwIfCanceled)
		{
			_Sink = sink;
			mbThrowOnCancel = throwIfCanceled;
			//
			mPercent = 0;
			mSubStart = 0;
			mSubRange = 100;
			//
			mSubCount = 100;
			mSubPointer = 0;
			//
			if (_Sink != null)
				_Sink.OnRunning(FractionDone);
		}

		#region IDisposable Members
		protected override void Dispose(bool isDisposing)
		{
			if (_Disposed)
				return;
			_Disposed = true;

			if (isDisposing)
			{
				// Done is reported only if 100 percent was reached; disposing earlier reports
				// failure. SetDone already calls OnDone, so the sink may see OnDone twice.
				if (_Sink != null)
					if (mPercent >= 100)
						_Sink.OnDone();
					else
						_Sink.OnFail();
			}
		}
		private bool _Disposed = false;
		#endregion

		#region ICmProgressUpdater Members

		public void SetTitle(String title)
		{
			_Title = title;
			if (_Sink != null)
				_Sink.OnSetTitle(_Title);
		}
		public void SetMessage(String message)
		{
			_Message = message;
			if (_Sink != null)
				_Sink.OnSetMessage(_Message);
		}

		/// <summary>
		/// The new sub-range starts at the current percent. For example, at 40 percent,
		/// NewCounter(200, 30) maps counts 0..200 onto 40..70 percent.
		/// </summary>
		public void NewCounter(Int32 maxCount, Double percentage)
		{
			mSubStart = mPercent;
			mSubRange = percentage;
			mSubCount = maxCount;
			mSubPointer = 0;
		}

		public bool IncrementCount(Int32 incrementBy)
		{
			if (IsCanceling)
				return false;

			// A finished counter ignores further increments but still reports that work may
			// continue.
			if (mSubPointer >= mSubCount)
				return true;

			// happen when mSubCount < incrementBy
			if (mSubCount == 0)
				return true;

			// Clamped at mSubCount so progress never passes the end of the slice.
			mSubPointer += incrementBy;
			if (mSubPointer > mSubCount)
				mSubPointer = mSubCount;

			double fract = mSubStart + mSubRange * mSubPointer / mSubCount;
			// Rounds to the nearest percent. At 40 + 30 * 50 / 200 = 47.5, this gives 48.
			Int32 percent = (Int32)(0.5 + fract);

			// The sink is notified only when the whole percent changes, which limits the number of
			// UI updates.
			if (percent != mPercent)
			{
				mPercent = percent;
				if (_Sink != null)
					_Sink.OnRunning(FractionDone);
			}

			return true;
		}

		public bool IncrementCountThrow(Int32 incrementBy)
		{
			bool bContinue = IncrementCount(incrementBy);
			if (!bContinue)
			{
				// On cancel, the sink hears OnCancel before the exception leaves the method.
				// Without throwOnCancel the caller just gets false.
				if (mbThrowOnCancel)
				{
					if (_Sink != null)
						_Sink.OnCancel();
					throw new CmCancelOperationException(FractionDone);
				}
			}
			return bContinue;
		}

		public bool SetCount(Int32 atCount)
		{
			if (IsCanceling)
				return false;

			if (mSubPointer >= mSubCount)
				return true;

			if (mSubCount == 0)
				return true;

			// Sets an absolute count, unlike IncrementCount; a value below the current pointer
			// moves progress backwards.
			mSubPointer = atCount;
			if (mSubPointer > mSubCount)
				mSubPointer = mSubCount;

			double fract = mSubStart + mSubRange * mSubPointer / mSubCount;
			Int32 percent = (Int32)(0.5 + fract);

			if (percent != mPercent)
			{
				mPercent = percent;
				if (_Sink != null)
					_Sink.OnRunning(FractionDone);
			}

			return true;
		}
		public bool SetCountThrow(Int32 atCount)
		{
			bool bContinue = SetCount(atCount);
			if (!bContinue)
			{
				if (mbThrowOnCancel)
				{
					if (_Sink != null)
						_Sink.OnCancel();
					throw new CmCancelOperationException(FractionDone);
				}
			}
			return bContinue;
		}
		#endregion

		/// <summary>
		/// Forces 100 percent so a later Dispose also reports done.
		/// </summary>
		public void SetDone()
		{
			mPercent = 100;
			if (_Sink != null)
			{
				_Sink.OnRunning(FractionDone);
				_Sink.OnDone();
			}
		}

		public void SetFail()
		{
			if (_Sink != null)
			{
				_Sink.OnFail();
			}
		}
	}
	public class CmCancelOperationException : Exception
	{
		private readonly Double _FractionDone;
		public CmCancelOperationException(Double fraction)
		{
			_FractionDone = fraction;
		}
		public Double FractionDone { get { return _FractionDone; } }
	}
}
