namespace SelviZa.PrivateUtilities
{
	internal class TaskWrapper
	{
		public TaskWrapper(TaskQueueManager.Task task, ITaskQueue queue)
		{
			this.task = task;
			this.queue = queue;
		}

		public void Abort()
		{
			lock (myLock)
			{
				aborted = true;
			}
		}

		public void RunTasks()
		{
			while (true)
			{
				lock (myLock)
				{
					if (aborted)
						break;
				}
				// The request is taken outside the lock; a request taken before an abort is seen
				// is still run and completed.
				var request = queue.GetNextRequest();
				object result = null;
				lock (myLock)
				{
					if (request == null)
						break;
					// Running the task under the lock makes Abort wait until the current request
					// finishes.
					result = task(request);
				}
				queue.RequestComplete(request, result);
			}
		}

		private TaskQueueManager.Task task;
		private ITaskQueue queue;
		private bool aborted;
		private object myLock = new object();
	}
}
