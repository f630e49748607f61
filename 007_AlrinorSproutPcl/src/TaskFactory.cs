/*
 * Starts an Action<T> on a new Task right away, optionally with a cancellation token, and returns
 * that Task. The argument travels as the task's object state and is cast back to T in Run. Each
 * task gets an error-logging continuation before it starts.
 */
using System;

using Alrinor.Sprout.Extensions;

using NLog;
using System.Threading;
using System.Threading.Tasks;

namespace Alrinor.Sprout.Pcl {
    internal class TaskFactory<T> {
        private Task task;
        private Action<T> action;

        public static Task StartNew(Action<T> action, T param) {
            TaskFactory<T> taskFactory = new TaskFactory<T>(action, param);
            taskFactory.task.Start();
            return taskFactory.task;
        }

        public static Task StartNew(Action<T> action, T param, CancellationToken cancellationToken) {
            TaskFactory<T> taskFactory = new TaskFactory<T>(action, param, cancellationToken);
            taskFactory.task.Start();
            return taskFactory.task;
        }


        private TaskFactory(Action<T> _action, T param) {
            this.action = _action;
            task = new Task(Run, param);
            task.ContinueWithErrorLogging();
        }

        private TaskFactory(Action<T> _action, T param, CancellationToken cancellationToken) {
            this.action = _action;
            task = new Task(Run, param, cancellationToken);
            task.ContinueWithErrorLogging();
        }

        private Task Start() {
            task.Start();
            return task;
        }

        private void Run(object param) {
            try {
                // An OperationCanceledException thrown by the action is swallowed, so the task
                // ends as completed instead of faulted.
                action((T)param);
            } catch(OperationCanceledException) {
            }
        }
    }
}
