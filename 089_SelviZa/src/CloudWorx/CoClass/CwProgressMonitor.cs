/*
 * Runs a tool to completion for a caller and reports its state through an optional sink. Each
 * monitor wraps one tool. A CwProgressiveTool is driven step by step inside WaitOne, with the
 * timeout checked between steps, while a CwExecutableTool runs in a single call that receives the
 * sink. Every state change goes through SetState, which stores the state and, when a sink is
 * registered, forwards it as one callback. GetResult blocks by calling WaitOne with no timeout.
 */
using System;
using SelviZa.CloudWorx.Interface;

namespace SelviZa.CloudWorx.CoClass
{
	[System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.ComDefaultInterfaceAttribute(typeof(Interface.ICwProgressMonitor))]
	public class CwProgressMonitor: ICwProgressMonitor
	{
		private ICwProgressUpdaterSink _Sink;
		private ProgressState _Progress;

		private object _Result;

		private readonly CwExecutableTool _ExecutableTool;
		private readonly CwProgressiveTool _ProgressiveTool;


		/// <summary>
		/// Each constructor sets only one tool field. The other stays null, and that decides which
		/// branch WaitOne takes.
		/// </summary>
		public CwProgressMonitor(CwExecutableTool tool)
		{
			_ExecutableTool = tool;
			_Progress = ProgressState.NotStarted;
		}

		public CwProgressMonitor(CwProgressiveTool longRun)
		{
			_ProgressiveTool = longRun;
			_Progress = ProgressState.NotStarted;
		}

		#region ICwProgressMonitor Members

		/// <summary>
		/// The current state is replayed to the new sink at once, so a sink registered late still
		/// learns of Done or Failed.
		/// </summary>
		public void RegisterCallback(ICwProgressUpdaterSink sink)
		{
			_Sink = sink;
			SetState(_Progress);
		}

		private void SetState(ProgressState state)
		{
			_Progress = state;
			if (_Sink == null)
				return;

			if (state == ProgressState.Canceled)
				_Sink.OnCancel();
			else if (state == ProgressState.Done)
				_Sink.OnDone();
			else if (state == ProgressState.Failed)
				_Sink.OnFail();
			else if (state == ProgressState.NotStarted)
				_Sink.OnRunning(0);
			else if (state == ProgressState.Running)
				_Sink.OnRunning(GetFractionDone());
		}

		public bool WaitOne(int milliSecondsTimeout)
		{
            // A done, failed or canceled monitor returns true at once without running the tool
            // again.
            if (_Progress == ProgressState.Canceled)
                return (true);
            else if (_Progress == ProgressState.Done)
                return (true);
            else if (_Progress == ProgressState.Failed)
                return (true);

			this.SetState(ProgressState.Running);

            if (_ProgressiveTool != null)
            {
                try
                {
                    DateTime start = DateTime.Now;
                    while (_ProgressiveTool.GetFractionDone() < 1)
                    {
                        if (_ProgressiveTool.DoStep())
                            break;

                        SetState(ProgressState.Running);

                        TimeSpan runtime = DateTime.Now - start;

                        // A timeout of 0 runs exactly one step and returns false with the state
                        // left as Running, so the next WaitOne call resumes the loop. A negative
                        // timeout never stops early. A positive timeout is checked only after a
                        // step, so the last step may overrun it.
                        if (milliSecondsTimeout == 0)
                            return false;
                        else if (milliSecondsTimeout < 0)
                        { }
                        else if (runtime.TotalMilliseconds > milliSecondsTimeout)
                            return false;
                    }

                    // This point is reached when the fraction reaches 1 or DoStep returns true.
                    _Result = _ProgressiveTool.GetResult();
                    SetState(ProgressState.Done);
                    return true;
                }
                catch (Exception e)
                {
                    // Failed is set before rethrowing, so later WaitOne calls return true instead
                    // of running the tool again.
                    SetState(ProgressState.Failed);
                    CwLog.WriteLine("Failed in WaitOne: {0}", e);
                    throw;
                }
            }
            else if (_ExecutableTool != null)
            {
                try
                {
                    _Result = _ExecutableTool.ExecuteTool(_Sink);
                    SetState(ProgressState.Done);
                    return true;
                }
                catch (Exception e)
                {
                    SetState(ProgressState.Failed);			
					CwLog.WriteLine("Failed in WaitOne: {0}", e);
					throw;
                }
            }
            else
            {
                // With no tool, the monitor simply completes and the result stays null.
                SetState(ProgressState.Done);
                return true;
            }
        }

		public object GetResult()
		{
			WaitOne(-1);
			return _Result;
		}

		public ProgressState GetState()
		{
			return _Progress;
		}

        public double GetFractionDone()
        {
            if (_ProgressiveTool != null)
                return _ProgressiveTool.GetFractionDone();
            else return _Progress == ProgressState.Done ? 1.0 : 0.0;
        }

		public void Cancel()
		{
			this.SetState(ProgressState.Canceled);
		}

		#endregion
	}

	public abstract class CwExecutableTool
	{
		public abstract object ExecuteTool(ICwProgressUpdaterSink progressCb);
	}

    /// <summary>
    /// When DoStep returns true, the loop in WaitOne ends early. While GetFractionDone is below 1,
    /// the loop keeps going.
    /// </summary>
    public abstract class CwProgressiveTool
    {
        public abstract object GetResult();
        public abstract bool DoStep();
        public abstract double GetFractionDone();
    }
}
