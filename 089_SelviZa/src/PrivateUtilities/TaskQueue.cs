using System;
using System.Collections.Generic;
using System.Threading;
using SelviZa.Exceptions;

namespace SelviZa.PrivateUtilities {
	/// <summary>
	/// A queue for a single request target type that orders requests by priority and
	/// that handles request callbacks.
	/// </summary>
	public class TaskQueue : IInOutTaskQueue, IStatisticsProvider {
		#region Local Classes
		/// <summary>
		/// A subset of a queue that contains all the requests of a given priority.
		/// </summary>
		private class RequestSetQueue {
			#region Data
			private RequestSet head;
			private RequestSet tail;
			#endregion

			#region Queue Methods
			/// <summary>
			/// Determines whether or not the queue is empty.
			/// </summary>
			/// <returns> true if it is empty, false otherwise </returns>
			public bool IsEmpty {
				get {
					return head == null;
				}
			}

			/// <summary>
			/// Dequeues the next-in request.
			/// </summary>
			/// <returns> the next-in request </returns>
			public RequestSet Dequeue () {
				RequestSet requestSet = head;
				if (null != requestSet) {
					head = requestSet.Next;
					if (null == head) {
						tail = null;
					} else {
						head.Previous = null;
					}
				}
				return requestSet;
			}

			/// <summary>
			/// Enqueues a request.
			/// </summary>
			/// <paramref name="requestSet"> the request </paramref>
			public void Enqueue (RequestSet requestSet) {
				if (null == head) {
					head = requestSet;
					requestSet.Previous = null;
				} else {
					tail.Next = requestSet;
					requestSet.Previous = tail;
				}
				tail = requestSet;
				requestSet.Next = null;
			}

			/// <summary>
			/// Removes the specified requests from the queue.
			/// </summary>
			/// <paramref name="requestSet"> the request to be removed </paramref>
			public void Remove (RequestSet requestSet) {
				if (head == requestSet) {
					head = requestSet.Next;
					if (null == head) {
						tail = null;
					} else {
						head.Previous = null;
					}
				} else if (tail == requestSet) {
					tail = requestSet.Previous;
					tail.Next = null;
				} else {
					RequestSet previous = requestSet.Previous;
					RequestSet next = requestSet.Next;
					previous.Next = next;
					next.Previous = previous;
				}
			}
			#endregion
		}

		/// <summary>
		/// A collection of queues, one for each priority in the set of priorities.
		/// </summary>
		private class PriorityQueue {
			#region Data
			private IComparable minPriority;
			private SortedList<IComparable, RequestSetQueue> queues = new SortedList<IComparable, RequestSetQueue> ();
			private IDictionary<Object, RequestSet> requestSets = new Dictionary<Object, RequestSet> ();
			#endregion

			#region Construction
			/// <summary>
			/// Constructs an instance of the priority queue given the lowest priority in
			/// the set of priorities.
			/// </summary>
			/// <paramref name="minPriority"> the lowest priority </paramref>
			public PriorityQueue (IComparable minPriority) {
				this.minPriority = minPriority;
			}
			#endregion

			#region Queue Methods
			/// <summary>
			/// Moves a request to the tail of the queue holding requests of its current
			/// priority if that priority differs from its previous one.
			/// </summary>
			/// <paramref name="requestSet"> the request </paramref>
			/// <paramref name="previousPriority"> the previous priority </paramref>
			private void Reposition (RequestSet requestSet, IComparable previousPriority) {

				/// If the priority is the same that's all we have to do
				if (previousPriority.CompareTo (requestSet.Priority) == 0) {
					return;
				}

				/// Remove the request from its original queue
				RequestSetQueue requestQueue = queues [previousPriority];
				requestQueue.Remove (requestSet);
				if (requestQueue.IsEmpty) {
					queues.Remove (previousPriority);
				}

				/// Otherwise, enqueue the request at the tail of the queue for the new
				/// priority level
				if (!queues.TryGetValue (requestSet.Priority, out requestQueue)) {
					requestQueue = new RequestSetQueue ();
					queues [requestSet.Priority] = requestQueue;
				}
				requestQueue.Enqueue (requestSet);
			}

			/// <summary>
			/// Enqueues a request.
			/// </summary>
			/// <paramref name="request"> the request callback </paramref>
			/// <paramref name="key"> the request key </paramref>
			/// <paramref name="priority"> the request priority </paramref>
			public void Enqueue (RequestEntry request, Object key, IComparable priority) {
				Enqueue (request.Id, key, priority, request.Callback);
			}

			/// <summary>
			/// Enqueues a request.
			/// </summary>
			/// <paramref name="requestId"> the request id </paramref>
			/// <paramref name="key"> the request key </paramref>
			/// <paramref name="priority"> the request's priority </paramref>
			/// <paramref name="callback"> the request callback </paramref>
			public void Enqueue (int requestId, object key, System.IComparable priority, TaskQueueDataArrived callback) {
				/// If there's an entry for the key, add to it and reestablish its position
				RequestSet requests;
				if (requestSets.TryGetValue (key, out requests)) {
					System.IComparable previousPriority = requests.Priority;
					requests.Add (requestId, priority, callback);
					Reposition (requests, previousPriority);
					return;
				}

				/// Otherwise create it with the request/callback pair
				requests = new RequestSet (key, minPriority);
				requests.Add (requestId, priority, callback);
				requestSets [key] = requests;

				/// If there's no entry of this priority, create it
				RequestSetQueue queue;
				if (!queues.TryGetValue (requests.Priority, out queue)) {
					queue = new RequestSetQueue ();
					queues [requests.Priority] = queue;
				}

				/// Add the request to the queue
				queue.Enqueue (requests);
			}

			/// <summary>
			/// Reprioritizes a task already on the queue.
			/// </summary>
			/// <paramref name="requestId"> the request id </paramref>
			/// <paramref name="key"> the request key </paramref>
			/// <paramref name="priority"> the new priority for the task request </paramref>
			public void Reprioritize (int requestId, object key, System.IComparable priority) {
				/// If it's on the queue, reprioritize it
				RequestSet requests;
				if (requestSets.TryGetValue (key, out requests)) {
					System.IComparable previousPriority = requests.Priority;
					requests.Reprioritize (requestId, priority);
					Reposition (requests, previousPriority);
				}
			}

			/// <summary>
			/// Dequeues the next-in request according to its priority.
			/// </summary>
			/// <returns> the next-in request </returns>
			public RequestSet Dequeue () {
				/// Take from the queue at the highest priority
				RequestSet requests = null;
				if (queues.Count != 0) {
					// SortedList keeps priorities in ascending order, so the last index holds the
					// highest priority; with priorities 1, 5 and 9 queued, index 2 (priority 9) is
					// taken first.
					int index = queues.Count - 1;
					RequestSetQueue queue = queues.Values [index];

					/// Dequeue a request
					requests = queue.Dequeue ();

					/// Remove the queue if it is now empty
					if (queue.IsEmpty) {
						queues.RemoveAt (index);
					}

					/// Remove the key from the associative array
					requestSets.Remove (requests.Key);
				}

				return requests;
			}

			/// <summary>
			/// Removes the specified requests from the queue.
			/// </summary>
			/// <paramref name="requestId"> the request id </paramref>
			/// <paramref name="key"> the request key </paramref>
			/// <returns> true if the idenfityng task is in the pool, false otherwise </returns>
			public bool Remove (int requestId, object key) {
				bool removed = false;
				RequestSet requests;
				if (requestSets.TryGetValue (key, out requests)) {
					System.IComparable linkPriority = requests.Priority;
					removed = requests.Remove (requestId);

					/// See if we can just clean up
					if (requests.IsEmpty) {
						requestSets.Remove (key);

						/// Find the particular queue and remove the linkage
						RequestSetQueue queue = queues [linkPriority];
						queue.Remove (requests);
						if (queue.IsEmpty) {
							queues.Remove (linkPriority);
						}
					} else {
						/// The task request queue isn't empty so reestablish its position
						/// waiting in line
						Reposition (requests, linkPriority);
					}
				}
				return removed;
			}
			#endregion
		}

		/// <summary>
		/// The priorities of the requests for a single key.
		/// </summary>
		private class RequestPriorities {
			#region Data
			private IComparable minPriority;
			private IComparable highest;
			private IDictionary<int, IComparable> priorities = new Dictionary<int, IComparable> ();
			#endregion

			#region Construction
			/// <summary>
			/// Constructs an instance given the lowest priority in the set of priorities.
			/// </summary>
			/// <paramref name="minPriority"> the lowest priority </paramref>
			public RequestPriorities (IComparable minPriority) {
				this.minPriority = minPriority;
				highest = this.minPriority;
			}
			#endregion

			#region Methods
			/// <summary>
			/// Gets the highest priority of the requests.
			/// </summary>
			/// <returns> the highest priority </returns>
			public IComparable Highest {
				get {
					return highest;
				}
			}

			/// <summary>
			/// Determines whether or not the request queue is empty.
			/// </summary>
			/// <returns>
			/// true if the queue is empty (regardless of whether or not there was
			/// originally nothing on the queue,) false otherwise
			/// </returns>
			public bool IsEmpty {
				get {
					return priorities.Count == 0;
				}
			}

			/// <summary>
			/// Adds a request to the queue.
			/// </summary>
			/// <paramref name="requestId"> the request id </paramref>
			/// <paramref name="priority"> the request's priority </paramref>
			public void Add (int requestId, IComparable priority) {
				// Adding a duplicate id overwrites its priority here, while callbacks.Add in
				// RequestSet throws for a duplicate id; ids are unique because NextRequestId hands
				// out a new one for every request.
				priorities [requestId] = priority;
				if (priority.CompareTo (highest) > 0) {
					highest = priority;
				}
			}

			/// <summary>
			/// Removes a request from the queue.
			/// </summary>
			/// <paramref name="requestId"> the request id </paramref>
			/// <returns> true if anything was removed, false otherwise </returns>
			public bool Remove (int requestId) {
				bool removed = false;
				IComparable priority;
				if (priorities.TryGetValue (requestId, out priority)) {
					removed = true;
					priorities.Remove (requestId);

					/// Someone left it at the highest priority so the next-in highest priority
					/// in the queue becomes the priority
					if (!IsEmpty && priority.Equals (highest)) {
						// If the set becomes empty, highest keeps its old value; the empty set is
						// then removed by the caller rather than repositioned.
						highest = minPriority;
						IEnumerator<IComparable> iterator = priorities.Values.GetEnumerator ();
						while (iterator.MoveNext ()) {
							IComparable other = iterator.Current;
							if (other.CompareTo (highest) > 0) {
								highest = other;
							}
							if (priority.CompareTo (highest) == 0) {
								break;
							}
						}
					}
				}
				return removed;
			}

			/// <summary>
			/// Changes the priority of a request.
			/// </summary>
			/// <paramref name="requestId"> the request id </paramref>
			/// <paramref name="priority"> the request's new priority </paramref>
			public void Change (int requestId, IComparable priority) {
				// The indexer throws when the id is not in this set, so callers must only change
				// requests that are still present.
				IComparable previous = priorities [requestId];
				priorities [requestId] = priority;

				/// Someone updated the highest priority request
				if (priority.CompareTo (highest) > 0) {
					highest = priority;

					/// Someone updated the highest priority request to a lower priority
				}
				else if (previous.Equals (highest) && previous.CompareTo (priority) > 0) {
					highest = minPriority;
					IEnumerator<IComparable> iterator = priorities.Values.GetEnumerator ();
					while (iterator.MoveNext ()) {
						IComparable other = iterator.Current;
						if (other.CompareTo (highest) > 0) {
							highest = other;
						}
						if (previous.CompareTo (highest) == 0) {
							break;
						}
					}
				}
			}

			/// <summary>
			/// Gets the request ids in the queue.
			/// </summary>
			/// <returns> the request ids in the list </returns>
			public System.Collections.Generic.IEnumerator<int> GetRequestIds () {
				return priorities.Keys.GetEnumerator ();
			}
			#endregion
		}

		/// <summary>
		/// Generic container for a requests callback and its key.
		/// </summary>
		private class RequestEntry {
			#region Data
			private int id;
			private TaskQueueDataArrived callback;
			private Object key;
			#endregion

			/// <summary>
			/// Gets or sets the request id.
			/// </summary>
			public int Id {
				get {
					return id;
				}
				set {
					id = value;
				}
			}

			/// <summary>
			/// Gets or sets the completion callback.
			/// </summary>
			public TaskQueueDataArrived Callback {
				get {
					return callback;
				}
				set {
					callback = value;
				}
			}

			/// <summary>
			/// Gets or sets the request key.
			/// </summary>
			public Object Key {
				get {
					return key;
				}
				set {
					key = value;
				}
			}
		}

		/// <summary>
		/// An item in a queue list.
		/// </summary>
		private class RequestSet {
			#region Data
			private Object key;
			private RequestPriorities priorities;
			private RequestSet next;
			private RequestSet previous;
			private IDictionary<int, TaskQueueDataArrived> callbacks = new Dictionary<int, TaskQueueDataArrived> ();
			#endregion

			#region Construction
			/// <summary>
			/// Constructs an instance of the request set.
			/// </summary>
			/// <paramref name="key"> the request target type </paramref>
			/// <paramref name="minPriority"> the lowest priority in the set of priorities </paramref>
			public RequestSet (Object key, IComparable minPriority) {
				this.key = key;
				priorities = new RequestPriorities (minPriority);
			}
			#endregion

			#region Methods
			/// <summary>
			/// Gets the key for the request queue.
			/// </summary>
			/// <returns> the key for the request queue </returns>
			public Object Key {
				get {
					return key;
				}
			}

			/// <summary>
			/// Gets the task request queue's priority.
			/// </summary>
			/// <returns> the highest priority of the requests </returns>
			public IComparable Priority {
				get {
					return priorities.Highest;
				}
			}

			/// <summary>
			/// Gets or sets the next neighbor in the queue of queues.
			/// </summary>
			public RequestSet Next {
				get {
					return next;
				}
				set {
					next = value;
				}
			}

			/// <summary>
			/// Gets or sets the previous neighbor in the queue of queues.
			/// </summary>
			public RequestSet Previous {
				get {
					return previous;
				}
				set {
					previous = value;
				}
			}

			/// <summary>
			/// Determines whether or not the request queue is empty.
			/// </summary>
			/// <returns>
			/// true if the queue is empty (regardless of whether or not there was
			/// originally nothing on the queue,) false otherwise
			/// </returns>
			public bool IsEmpty {
				get {
					return priorities.IsEmpty;
				}
			}

			/// <summary>
			/// Adds a request to the queue.
			/// </summary>
			/// <paramref name="request"> the requests/callback pair </paramref>
			/// <paramref name="priority"> the request's priority </paramref>
			public void Add (RequestEntry request, IComparable priority) {
				Add (request.Id, priority, request.Callback);
			}

			/// <summary>
			/// Adds a request to the queue.
			/// </summary>
			/// <paramref name="requestId"> the request id </paramref>
			/// <paramref name="priority"> the request's priority </paramref>
			/// <paramref name="callback"> the request completion callback </paramref>
			public void Add (int requestId, IComparable priority, TaskQueueDataArrived callback) {
				priorities.Add (requestId, priority);
				callbacks.Add (requestId, callback);
			}

			/// <summary>
			/// Removes a request from the queue.
			/// </summary>
			/// <paramref name="requestId"> the request id </paramref>
			/// <returns> true if anything was removed, false otherwise </returns>
			public bool Remove (int requestId) {
				// The callback and the priority entry are removed together so the callback set and
				// the priority map always hold the same ids.
				callbacks.Remove (requestId);
				return priorities.Remove (requestId);
			}

			/// <summary>
			/// Changes the priority of a request.
			/// </summary>
			/// <paramref name="requestId"> the request id </paramref>
			/// <paramref name="priority"> the request's new priority </paramref>
			public void Reprioritize (int requestId, IComparable priority) {
				priorities.Change (requestId, priority);
			}

			/// <summary>
			/// Completes all requests and their callbacks.
			/// </summary>
			/// <paramref name="data"> the data to pass back to the requestors </paramref>
			public void Complete (Object data) {
				// Every callback receives the same key and data object; an exception from one
				// callback stops the ones after it.
				Object requestKey = key;
				System.Collections.Generic.IEnumerator<TaskQueueDataArrived> iterator = callbacks.Values.GetEnumerator ();
				while (iterator.MoveNext ()) {
					TaskQueueDataArrived callback = iterator.Current;
					callback (requestKey, data);
				}
			}

			/// <summary>
			/// Gets each of the request ids in the queue.
			/// </summary>
			/// <returns> the set of request ids </returns>
			public System.Collections.Generic.IList<int> RequestIds {
				get {
					System.Collections.Generic.List<int> list = new System.Collections.Generic.List<int> ();
					System.Collections.Generic.IEnumerator<int> iterator = callbacks.Keys.GetEnumerator ();
					while (iterator.MoveNext ()) {
						int taskRequestId = iterator.Current;
						list.Add (taskRequestId);
					}
					return list;
				}
			}
			#endregion
		}

		#region System Statistics
		private static class StatisticsNames {
			#region Statistics
			/// <summary>
			/// Gets the stat category name.
			/// </summary>
			/// <returns> the stat category name </returns>
			public static string Category {
				get {
					return "Loader Queue";
				}
			}

			/// <summary>
			/// Gets the queue size.
			/// </summary>
			/// <returns> the queue size </returns>
			public static string QueueSize {
				get {
					return "Queue Size";
				}
			}
			#endregion
		}
		#endregion
		#endregion

		#region Data
		private Object monitor;
		private IDictionary<int, RequestEntry> requests = new Dictionary<int, RequestEntry> ();
		private PriorityQueue priorityQueue;
		private IDictionary<Object, RequestSet> activeRequestSets = new Dictionary<Object, RequestSet> ();
		private bool terminated;
		private int lastRequestId = 0;
		#endregion

		#region Construction
		/// <summary>
		/// Constructs an instance with an object to lock on and the lowest priority. This can
		/// then be sychronized with any other task queues so that, for example, all progressive
		/// transmission tasks complete before any other task.
		/// </summary>
		/// <paramref name="monitor"> the object to lock on </paramref>
		/// <paramref name="minComparable"> the lowest priority </paramref>
		public TaskQueue (Object monitor, IComparable minComparable) {
			this.monitor = monitor;
			priorityQueue = new PriorityQueue (minComparable);
			// Every instance registers itself with the statistics broker on construction.
			StatisticsBroker.Add (this);
		}

		/// <summary>
		/// Default constructor.
		/// </summary>
		public TaskQueue () {
			monitor = new Object ();
			// The default constructor uses a private lock, so this queue is not synchronised with
			// any other queue.
			priorityQueue = new PriorityQueue (RequestPriority.MinPriority);
			StatisticsBroker.Add (this);
		}
		#endregion

		#region Methods
		/// <summary>
		/// Gets the next unique request id.
		/// </summary>
		/// <returns> the new request id </returns>
		private int NextRequestId () {
			// Ids start at 1 and are only issued under the monitor, so they are unique until the
			// int counter overflows.
			lastRequestId++;
			return lastRequestId;
		}

		/// <summary>
		/// Enqueues a request.
		/// </summary>
		/// <paramref name="requestCallback"> the callback to be invoked on completion </paramref>
		/// <paramref name="taskRequest"> the task request to be queued </paramref>
		/// <returns> the task request id </returns>
		private int Enqueue (TaskQueueDataArrived requestCallback, ITaskRequest taskRequest) {
			/// Add the request to the array of all requests
			RequestEntry request = new RequestEntry ();
			request.Key = taskRequest.Key;
			request.Callback = requestCallback;
			request.Id = NextRequestId ();

			/// If the key is already being processed, attach the request to it, otherwise
			/// queue it by priority
			bool queued = false;
			RequestSet requestSet;
			// A key already handed to a worker is never queued again; the new request joins the
			// active set, and its callback fires when that key completes.
			if (activeRequestSets.TryGetValue (request.Key, out requestSet)) {
				requestSet.Add (request, taskRequest.Priority);
			} else {
				queued = true;
				priorityQueue.Enqueue (request, request.Key, taskRequest.Priority);
			}

			/// Register the request callback in relation to the key and priority so we can deliver 
			/// the callback
			requests [request.Id] = request;

			/// Post a message to the consumers that the queue is not empty
			if (queued) {
				System.Threading.Monitor.PulseAll (monitor);
			}

			return request.Id;
		}

		/// <summary>
		/// Enqueues a request.
		/// </summary>
		/// <paramref name="requestCallback"> the callback to be invoked on completion </paramref>
		/// <paramref name="taskRequest"> the task request to be queued </paramref>
		/// <returns> the task request id </returns>
		public int QueueTaskRequest (TaskQueueDataArrived requestCallback, ITaskRequest taskRequest) {
			if (null == taskRequest) {
				throw NullArgumentExceptionFactory.ConstructFromArgumentName ("taskRequest");
			}
			if (null == requestCallback) {
				throw NullArgumentExceptionFactory.ConstructFromArgumentName ("requestCallback");
			}

			Object lockObject;
			// The monitor may be shared with other task queues, so one lock orders work across all
			// of them. Every public operation takes it.
			System.Threading.Monitor.Enter (lockObject = monitor);
			try {
				/// Add the request to the queue
				return Enqueue (requestCallback, taskRequest);

			} finally {
				System.Threading.Monitor.Exit (lockObject);
			}
		}

		/// <summary>
		/// Queues a collection of requests as a unit.
		/// </summary>
		/// <paramref name="requestCallback"> the callback to be invoked on completion </paramref>
		/// <paramref name="taskRequests"> the task requests to be queued </paramref>
		/// <returns> the collection of task request ids </returns>
		public System.Collections.Generic.IList<int> QueueTaskRequests (TaskQueueDataArrived requestCallback, System.Collections.Generic.IList<ITaskRequest> taskRequests) {
			if (null == taskRequests) {
				throw NullArgumentExceptionFactory.ConstructFromArgumentName ("taskRequests");
			}
			if (null == requestCallback) {
				throw NullArgumentExceptionFactory.ConstructFromArgumentName ("requestCallback");
			}

			/// Create a batch to hold all the requests
			System.Collections.Generic.List<int> taskRequestIds = new System.Collections.Generic.List<int> (taskRequests.Count);
			Object lockObject;
			// The whole batch is queued under one lock hold, so no worker sees only part of it. An
			// exception partway through leaves the earlier requests queued, and their ids are not
			// returned.
			System.Threading.Monitor.Enter (lockObject = monitor);
			try {
				/// Add all the requests into the work queue
				System.Collections.Generic.IEnumerator<ITaskRequest> iterator = taskRequests.GetEnumerator ();
				while (iterator.MoveNext ()) {
					ITaskRequest taskRequest = iterator.Current;

					/// Add the request to the set of all requests
					taskRequestIds.Add (Enqueue (requestCallback, taskRequest));
				}
				return taskRequestIds;

			} finally {
				System.Threading.Monitor.Exit (lockObject);
			}
		}

		/// <summary>
		/// Reorders the request queue.
		/// </summary>
		/// <paramref name="taskRequestMaps"> the priority data </paramref>
		public void ReprioritizeTaskRequests (IDictionary<int, System.IComparable> taskRequestMaps) {
			if (taskRequestMaps == null) {
				throw NullArgumentExceptionFactory.ConstructFromArgumentName ("taskRequestMaps");
			}
			Object lockObject;
			System.Threading.Monitor.Enter (lockObject = monitor);
			try {
				System.Collections.Generic.IEnumerator<KeyValuePair<int, IComparable>> iterator = taskRequestMaps.GetEnumerator ();
				while (iterator.MoveNext ()) {
					KeyValuePair<int, IComparable> pair = iterator.Current;

					/// See if its out there
					RequestEntry request;
					// Ids that have already completed or been cancelled are skipped, so a batch
					// may mix live and stale ids.
					if (!requests.TryGetValue (pair.Key, out request)) {
						continue;
					}
					// Only queued sets are reprioritized; a request attached to an active set is
					// found in the id map but not in the priority queue's key map, so its new
					// priority is ignored.
					priorityQueue.Reprioritize (request.Id, request.Key, pair.Value);
				}
			} finally {
				System.Threading.Monitor.Exit (lockObject);
			}
		}

		/// <summary>
		/// Removes the specified requests from the queue.
		/// </summary>
		/// <paramref name="requestId"> the id of the task request to be cancelled </paramref>
		public virtual void CancelRequest (int requestId) {
			Object lockObject;
			System.Threading.Monitor.Enter (lockObject = monitor);
			try {

				/// See if its out there
				RequestEntry request;
				if (!requests.TryGetValue (requestId, out request)) {
					return;
				}

				/// Remove the entries from the queue
				priorityQueue.Remove (requestId, request.Key);

				/// Remove the request from the id/priority map
				requests.Remove (requestId);
			} finally {
				System.Threading.Monitor.Exit (lockObject);
			}
		}

		/// <summary>
		/// Removes the specified requests in the list from the queue.
		/// </summary>
		/// <paramref name="requestIds"> the set of requests to be cancelled </paramref>
		public virtual void CancelRequests (System.Collections.Generic.IList<int> requestIds) {
			if (null == requestIds) {
				throw NullArgumentExceptionFactory.ConstructFromArgumentName ("requestIds");
			}
			Object lockObject;
			System.Threading.Monitor.Enter (lockObject = monitor);
			try {
				System.Collections.Generic.IEnumerator<int> iterator = requestIds.GetEnumerator ();
				while (iterator.MoveNext ()) {
					int requestId = iterator.Current;

					/// See if its out there
					RequestEntry request;
					if (!requests.TryGetValue (requestId, out request)) {
						continue;
					}

					/// Remove the entries from the queue
					priorityQueue.Remove (requestId, request.Key);

					/// Remove the request from the id/priority map
					requests.Remove (requestId);
				}
			} finally {
				System.Threading.Monitor.Exit (lockObject);
			}
		}

		/// <summary>
		/// Gets the next request from the queue. This is a blocking call, so do not call it from
		/// the presentation thread.
		/// </summary>
		/// <returns> the request key or null if the queue has been terminated </returns>
		public Object GetNextRequest () {
			Object lockObject;
			System.Threading.Monitor.Enter (lockObject = monitor);
			try {

				/// Look for something until something is there to dequeue
				RequestSet requestSet;
				while (true) {

					/// Are we good to go?
					if (terminated) {
						return null;
					}

					/// Got something?
					requestSet = priorityQueue.Dequeue ();
					if (null != requestSet) {
						// The set is recorded as active before the key is returned so that
						// requests queued for this key while it is being processed attach to this
						// set and receive the same completion data.
						activeRequestSets [requestSet.Key] = requestSet;
						return requestSet.Key;
					}

					// Wait releases the monitor and reacquires it before returning, so the loop
					// rechecks termination and the queue after every wake-up, including wake-ups
					// that find nothing to take.
					System.Threading.Monitor.Wait (monitor);
				}
			} finally {
				System.Threading.Monitor.Exit (lockObject);
			}
		}

		/// <summary>
		/// Invoked when an item in the queue has been completed. This will complete the batch
		/// request and its callback if necessary.
		/// </summary>
		/// <paramref name="key"> the key for the request </paramref>
		/// <paramref name="data"> the data to send to all registered requestors </paramref>
		public virtual void RequestComplete (object key, object data) {
			if (null == key) {
				throw NullArgumentExceptionFactory.ConstructFromArgumentName ("key");
			}
			Object lockObject;
			System.Threading.Monitor.Enter (lockObject = monitor);
			RequestSet requestSet;
			try {
				// The indexer throws KeyNotFoundException when the key was never returned by
				// GetNextRequest or was already completed, so each dequeued key must be completed
				// exactly once.
				requestSet = activeRequestSets [key];
				activeRequestSets.Remove (key);

				/// Look for the target's requests and clean up the associative array of pending requests so that
				/// there is no memory leak
				System.Collections.Generic.IEnumerator<int> iterator = requestSet.RequestIds.GetEnumerator ();
				while (iterator.MoveNext ()) {
					int idNumber = iterator.Current;
					requests.Remove (idNumber);
				}
			} finally {
				System.Threading.Monitor.Exit (lockObject);
			}

			/// Now that all other references are removed from the queue, invoke callbacks off the lock because callbacks might be
			/// slow and we don't want to hold up the queue to get the object
			requestSet.Complete (data);
		}

		/// <summary>
		/// Terminates the processing of the queue so that no more gets through. This allows you to
		/// clean up the queue so that it will exit the thread that's waiting on getting the next
		/// queue request item.
		/// </summary>
		public virtual void TerminateQueue () {
			Object lockObject;
			System.Threading.Monitor.Enter (lockObject = monitor);
			try {
				terminated = true;
				// PulseAll wakes every blocked worker so each can see the flag and return null.
				// Requests that are still queued are never completed.
				System.Threading.Monitor.PulseAll (monitor);
			} finally {
				System.Threading.Monitor.Exit (lockObject);
			}
		}

		#region IStatsProvicer Members
		/// <summary>
		/// Gets the stats category.
		/// </summary>
		/// <returns> the category </returns>
		public string StatisticsCategory {
			get {
				return StatisticsNames.Category;
			}
		}

		/// <summary>
		/// Gets the stats.
		/// </summary>
		/// <returns> the stats </returns>
		public System.Collections.Generic.IEnumerable<IStatistics> Statistics {
			get {
				// The size counts every request id that is still tracked, both queued and attached
				// to active keys. Merged requests count separately, so three requests for one key
				// count as three.
				yield return new StatsValuePair (StatisticsNames.QueueSize, requests.Count.ToString ());
			}
		}
		#endregion
		#endregion
	}
}
