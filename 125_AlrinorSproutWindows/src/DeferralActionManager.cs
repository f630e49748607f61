/*
 * Debounces actions: each Queue call makes its action the only pending one and then, from a
 * background task, arms a one-shot timer for the requested delay. An action that is replaced
 * before its task runs is dropped. The timer or Force runs the pending action at most once, on the
 * UI thread through Caliburn.Micro unless OnUIThread is false.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Caliburn.Micro;
using Action = System.Action;

namespace Alrinor.Sprout.Windows
{
    public class DeferralActionManager
    {
        private readonly object syncRoot;

        private Action currentAction;

        private Timer currentTimer;

        private bool onUIThread;

        public bool OnUIThread
        {
            get
            {
                return this.onUIThread;
            }
            set
            {
                this.onUIThread = value;
            }
        }

        public DeferralActionManager()
        {
            this.syncRoot = new object();
            this.onUIThread = true;
        }

        /// <summary>
        /// Runs the pending action now and returns true, or returns false when nothing is queued.
        /// </summary>
        public bool Force()
        {
            if (this.currentAction != null)
            {
                this.DoAction();
                return true;
            }

            return false;
        }

        public void Queue(Action action, TimeSpan specifiedTime)
        {
            if (action == null)
            {
                throw new ArgumentNullException("action");
            }

            lock (this.syncRoot)
            {
                this.currentAction = action;
            }

            Action localAction = action;
            // The due time is fixed here, so a late-starting task still fires relative to the
            // call. Example: Queue(a, 500 ms) then Queue(b, 500 ms) 100 ms later drops a and runs
            // only b, about 600 ms after the first call.
            DateTime time = DateTime.Now.Add(specifiedTime);

            Task.Factory.StartNew(() => Queue(localAction, time));
        }

        private void DoAction()
        {
            Action action;
            lock (this.syncRoot)
            {
                // Taking and clearing the action under the lock means only one of the timer and
                // Force gets it.
                action = this.currentAction;
                this.currentAction = null;
                this.currentTimer?.Dispose();
                this.currentTimer = null;
            }

            if (action == null)
            {
                return;
            }

            if (this.OnUIThread)
            {
                Execute.BeginOnUIThread(action);
            }
            else
            {
                action();
            }
        }

        private void OnTimerCallback(object state)
        {
            this.Force();
        }

        private void Queue(Action action, DateTime time)
        {
            lock (this.syncRoot)
            {
                if (action != this.currentAction)
                {
                    return;
                }
            }

            TimeSpan dueTime = time - DateTime.Now;

            // A delay that has already passed runs the action at once.
            if (dueTime < TimeSpan.Zero)
            {
                this.DoAction();
                return;
            }

            lock (this.syncRoot)
            {
                if (action != this.currentAction)
                {
                    return;
                }

                if (this.currentTimer == null)
                {
                    // A period of -1 makes the timer fire once; an existing timer is moved to the
                    // new due time, and is recreated if Change fails.
                    this.currentTimer = new Timer(this.OnTimerCallback, null, (int)dueTime.TotalMilliseconds, -1);
                }
                else if (!this.currentTimer.Change((int)dueTime.TotalMilliseconds, -1))
                {
                    this.currentTimer.Dispose();
                    this.currentTimer = new Timer(this.OnTimerCallback, null, (int)dueTime.TotalMilliseconds, -1);
                }
            }
        }
    }
}
