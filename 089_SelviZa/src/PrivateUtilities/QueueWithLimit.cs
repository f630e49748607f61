/*
 * Passes items between threads through a bounded FIFO queue: Add blocks while the queue is full
 * and BlockingRemove blocks while it is empty. Both share one lock, and PulseAll wakes every
 * waiter after each change. After EndOfData, Add throws, while BlockingRemove still drains the
 * remaining items and then returns null.
 */
using System.Collections.Generic;
using System.Threading;

using SelviZa.Exceptions;

namespace SelviZa.PrivateUtilities
{
	/// <summary>
	/// Represents a FIFO queue that blocks adding when it holds its maximum number of
	/// items.
	/// </summary>
	public class QueueWithLimit<T> : IQueueWithLimit<T> where T: class
	{
		public QueueWithLimit(int maxQueue) =>
			this.maxQueue = maxQueue;

		public void Add(T val)
		{
			lock (myLock)
			{
				CheckEndOfData();

				while (queue.Count >= maxQueue)
				{
					Monitor.Wait(myLock);
					// Rechecked after each wake, so a producer blocked on a full queue throws once
					// EndOfData is signalled.
					CheckEndOfData();
				}

				queue.Enqueue(val);
				Monitor.PulseAll(myLock);
			}
		}

		public void Clear()
		{
			lock (myLock)
			{
				queue.Clear();
				Monitor.PulseAll(myLock);
			}
		}

		public void EndOfData()
		{
			lock (myLock)
			{
				endOfData = true;
				Monitor.PulseAll(myLock);
			}
		}

		public T BlockingRemove()
		{
			// ReSharper disable once NotAccessedVariable
			T retVal = default;

			lock (myLock)
			{
				while ((queue.Count == 0) && !endOfData)
				{
					Monitor.Wait(myLock);
				}
				// The queue can only be empty here once end of data is set, so null is the end
				// signal; this is why T must be a reference type.
				if (queue.Count == 0)
				{
					retVal = null;
				}
				else
				{
					T tmp = queue.Dequeue();
					Monitor.PulseAll(myLock);
					retVal = tmp;
				}
			}
			return retVal;
		}

		private void CheckEndOfData()
		{
			if (endOfData)
			{
				throw SyroNo<IllegalStateException>.ConstructFromResource(StringTable.EndOfData);
			}
		}

		private readonly int maxQueue;
		private bool endOfData;
		private readonly object myLock = new object();
		private readonly Queue<T> queue = new Queue<T>();
	}
}
