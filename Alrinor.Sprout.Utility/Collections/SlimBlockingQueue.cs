namespace Alrinor.Sprout.Utility.Collections
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// A queue drained by worker tasks. The workers end once adding is completed (or, after
    /// <see cref="CompleteIfEmpty"/>, once no item is queued and no worker is busy) and the queue is empty.
    /// </summary>
    public sealed class SlimBlockingQueue<T>
    {
        private readonly Queue<T> items = new Queue<T>();
        private readonly object gate = new object();
        private int busy;
        private bool addingCompleted;
        private bool completeWhenIdle;

        public SlimBlockingQueue()
        {
        }

        public SlimBlockingQueue(IEnumerable<T> items)
        {
            foreach (var item in items)
            {
                this.items.Enqueue(item);
            }
        }

        public void Enqueue(T item)
        {
            lock (gate)
            {
                items.Enqueue(item);
                Monitor.Pulse(gate);
            }
        }

        /// <summary>
        /// Starts <paramref name="taskCount"/> workers that hand each item to <paramref name="action"/>.
        /// </summary>
        public Task[] Run(int taskCount, Action<T> action)
        {
            var tasks = new Task[taskCount];
            for (var i = 0; i < taskCount; i++)
            {
                tasks[i] = Task.Factory.StartNew(() => Work(action), TaskCreationOptions.LongRunning);
            }

            return tasks;
        }

        /// <summary>
        /// Lets the workers end as soon as nothing is queued and none of them is busy; for walks
        /// in which the workers themselves add the items.
        /// </summary>
        public void CompleteIfEmpty()
        {
            lock (gate)
            {
                completeWhenIdle = true;
                Monitor.PulseAll(gate);
            }
        }

        /// <summary>
        /// No more items will come; with <paramref name="discardPending"/> the queued ones are dropped.
        /// </summary>
        public void AddingCompleted(bool discardPending)
        {
            lock (gate)
            {
                if (discardPending)
                {
                    items.Clear();
                }

                addingCompleted = true;
                Monitor.PulseAll(gate);
            }
        }

        public void WaitAll(Task[] tasks) => Task.WaitAll(tasks);

        public void AddingCompletedAndWaitAll(Task[] tasks)
        {
            AddingCompleted(false);
            WaitAll(tasks);
        }

        private void Work(Action<T> action)
        {
            while (true)
            {
                T item;
                lock (gate)
                {
                    while (items.Count == 0)
                    {
                        if (addingCompleted || (completeWhenIdle && busy == 0))
                        {
                            Monitor.PulseAll(gate);
                            return;
                        }

                        Monitor.Wait(gate);
                    }

                    item = items.Dequeue();
                    busy++;
                }

                try
                {
                    action(item);
                }
                finally
                {
                    lock (gate)
                    {
                        busy--;
                        Monitor.PulseAll(gate);
                    }
                }
            }
        }
    }
}
