/*
 * Client-side access to a remote job service: jobs are enqueued, fetched and deleted through
 * Service, and each job handed out is remembered in a local map of id to last known status. Status
 * changes arrive two ways, by polling in CreatePollingEventArgs and by push messages on a mailslot
 * registered with the service. All instances in a process share one listener per mailslot name
 * through a static reference-counted map; each instance takes a reference when it creates or
 * binds, and releases it on Dispose or after a polling failure.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Alrinor.Sprout.Remoting.Generic;
using Alrinor.Sprout.Remoting.Mailslots;
using Alrinor.Sprout.Utility;
using NLog;

namespace Alrinor.Sprout.Remoting.Jobs
{
	internal sealed class JobClient : Client<IJobClientService, JobStatusChangedEventArgs>, IJobClient
	{
		private static readonly object Logger;
		// We need exactly one mailslot listener per mailslot. This dictionary maps mailslots to listeners.
		private static readonly Dictionary<string, RefCountDisposable<MailslotListener>> MailslotListener;

		/// <summary>
		/// Tracked jobs and their last seen status; Bind inserts a null placeholder, so the first
		/// fetched status is compared against null.
		/// </summary>
		private readonly ConcurrentDictionary<Guid, JobStatus> jobs;
		/// <summary>
		/// Name of the mailslot this instance holds a reference on; it stays unset until
		/// registration succeeds and is cleared on release, so the next
		/// CreateMailslotListenerIfNotExists call tries again.
		/// </summary>
		private object mailslotName;

		static JobClient()
		{
			Logger = LogManager.GetCurrentClassLogger();
			MailslotListener = new Dictionary<string, RefCountDisposable<global::Alrinor.Sprout.Remoting.Mailslots.MailslotListener>>();
			Serialization.RegisterEncoders();
		}

		public JobClient(JobClientFactory factory)
			:
			this(factory, true)
		{
		}

		/// <summary>
		/// Passing false skips the initial mailslot setup; Bind and polling still set it up later.
		/// </summary>
		internal JobClient(JobClientFactory factory, bool createMailslotListener)
			:
			base(factory)
		{
			jobs = new ConcurrentDictionary<Guid, JobStatus>();
			if (createMailslotListener)
			{
				CreateMailslotListenerIfNotExists();
			}
		}

		private EventHandler<JobCreatedEventArgs> jobCreated;
		public event EventHandler<JobCreatedEventArgs> JobCreated
		{
			// Lock-free subscribe: the combined delegate is swapped in only if the field still
			// holds the value it was built from, otherwise the loop retries, so concurrent adds
			// are not lost.
			add
			{
				var jobCreated = this.jobCreated;
				EventHandler<JobCreatedEventArgs> assumed;
				do
				{
					assumed = jobCreated;
					var desired = (EventHandler<JobCreatedEventArgs>)Delegate.Combine(assumed, value);
					jobCreated = Interlocked.CompareExchange(ref this.jobCreated, desired, assumed);
				} while (jobCreated != assumed);
			}
			remove
			{
				var jobCreated = this.jobCreated;
				EventHandler<JobCreatedEventArgs> assumed;
				do
				{
					assumed = jobCreated;
					var desired = (EventHandler<JobCreatedEventArgs>)Delegate.Remove(assumed, value);
					jobCreated = Interlocked.CompareExchange(ref this.jobCreated, desired, assumed);
				} while (jobCreated != assumed);
			}
		}

		private EventHandler<JobDeletedEventArgs> jobDeleted;
		public event EventHandler<JobDeletedEventArgs> JobDeleted
		{
			// Same compare-and-swap loop as JobCreated.
			add
			{
				var jobDeleted = this.jobDeleted;
				EventHandler<JobDeletedEventArgs> assumed;
				do
				{
					assumed = jobDeleted;
					var desired = (EventHandler<JobDeletedEventArgs>)Delegate.Combine(assumed, value);
					jobDeleted = Interlocked.CompareExchange(ref this.jobDeleted, desired, assumed);
				} while (jobDeleted != assumed);
			}
			remove
			{
				var jobDeleted = this.jobDeleted;
				EventHandler<JobDeletedEventArgs> assumed;
				do
				{
					assumed = jobDeleted;
					var desired = (EventHandler<JobDeletedEventArgs>)Delegate.Remove(assumed, value);
					jobDeleted = Interlocked.CompareExchange(ref this.jobDeleted, desired, assumed);
				} while (jobDeleted != assumed);
			}
		}

		/// <summary>
		/// Subscriptions go straight to the base class PollingTick event; no separate field is kept
		/// here.
		/// </summary>
		public event EventHandler<JobStatusChangedEventArgs> JobStatusChanged
		{
			add
			{
				PollingTick += value;
			}
			remove
			{
				PollingTick -= value;
			}
		}

		public RpcHostInfo HostInfo
		{
			get
			{
				return Service.HostInfo;
			}
		}

		public void DeleteJob(Guid id)
		{
			ThrowIfDisposed();

			Service.DeleteJobs(id);
			// Dropping the id stops polling from asking for its status.
			jobs.TryRemove(id, out _);
		}

		public override void Dispose()
		{
			RemoveMailslotListener();
			base.Dispose();
		}

		public IJob EnqueueJob(JobRequest jobRequest)
		{
			ThrowIfDisposed();

			var jobInfo = Service.EnqueueJob(jobRequest);
			var job = Bind(jobInfo.Id, jobInfo);
			if (job is null)
			{
				Service.DeleteJobs(jobInfo.Id);
			}
			return job;
		}

		public IJob GetJob(Guid id)
		{
			ThrowIfDisposed();
			return GetJobs(id).FirstOrDefault();
		}

		/// <summary>
		/// As an iterator, nothing here runs, not even the disposal check, until the result is
		/// enumerated. A null array lists every job on the service and an empty array yields
		/// nothing. For ids {a, b} where the service returns only a, a's job is yielded and b is
		/// dropped from tracking.
		/// </summary>
		public IEnumerable<IJob> GetJobs(params Guid[] ids)
		{
			ThrowIfDisposed();

			if (ids != null && ids.Length > 0)
			{
				var jobs = Service.GetJobs(ids);
				foreach (var id in ids)
				{
					JobInfo job = null;
					if (jobs.TryGetValue(id, out var j))
						job = j;

					var result = Bind(id, job);
					if (result != null)
					{
						yield return result;
					}
				}
			}
			else if (ids == null)
			{
				var jobs = Service.GetJobs(null);
				foreach (var pair in jobs)
				{
					var result = Bind(pair.Key, pair.Value);
					if (result != null)
					{
						yield return result;
					}
				}
			}
		}

		public bool JobExists(Guid id)
		{
			ThrowIfDisposed();

			return Service.JobExists(id);
		}

		public bool TryGetJob(Guid id, out IJob job)
		{
			ThrowIfDisposed();

			job = GetJobs(id).FirstOrDefault();
			return job != null;
		}

		protected override JobStatusChangedEventArgs CreatePollingEventArgs()
		{
			// A snapshot of ids, so other threads can change jobs while this loop runs.
			var jobIds = jobs.Keys.ToArray();

			try
			{
				Dictionary<Guid, IJobStatus> newJobs;

				if (jobIds.Length == 0)
				{
					// The result is discarded, but an exception from this call still reaches the
					// catch below and releases the listener.
					Service.GetJobStatus(Guid.Empty);
					CreateMailslotListenerIfNotExists();
					return null;
				}
				newJobs = new Dictionary<Guid, IJobStatus>();
				var jobIdsAndStatus = Service.GetJobStatus(jobIds);
				foreach (var id in jobIds)
				{
					JobStatus jobStatus;
					if (jobIdsAndStatus.TryGetValue(id, out jobStatus) && jobStatus != null)
					{
						/*
						 * Update the notify flag when processing the current job status
						 * in the dictionary
						 */
						var notify = false;

						// notify ends true when the id was absent or the new status does not equal
						// the stored one; a stored status S polled again as S gives false and
						// leaves the job out of the event.
						jobs.AddOrUpdate(id,
							//Add
							k =>
							{
								notify = true;
								return jobStatus;
							},
							//Update
							(k, existingJobStatus) =>
							{
								notify = !jobStatus.Equals(existingJobStatus);
								return jobStatus;
							});

						if (notify)
						{
							newJobs.Add(id, jobStatus);
						}
					}
					else // Job no longer exists
					{
						// The job is no longer reported, so it is dropped from polling.
						jobs.TryRemove(id, out _);
					}
				}

				// Null is returned when nothing changed; this is also where a listener lost
				// earlier gets recreated.
				if (newJobs.Count == 0)
				{
					CreateMailslotListenerIfNotExists();
					return null;
				}

				return new JobStatusChangedEventArgs(this, newJobs);
			}
			catch (Exception)
			{
				// Any failure resets state: every tracked job is forgotten and the mailslot
				// reference released, so a later bind or poll registers again.
				jobs.Clear();
				RemoveMailslotListener();
				return null;
			}
		}

		private Job Bind(Guid id, JobInfo jobInfo)
		{
			CreateMailslotListenerIfNotExists();

			if (jobInfo != null)
			{
				// TryAdd keeps an existing status; a new id gets a null placeholder until a poll
				// or mailslot message fills it.
				jobs.TryAdd(jobInfo.Id, null);
				var result = new Job(jobInfo);
				result.Attach(this);
				Subscribe(result);
				return result;
			}
			else
			{
				jobs.TryRemove(id, out _);
			}

			return null;
		}

		private void CreateMailslotListenerIfNotExists()
		{
			string name;
			var exists = false;

			lock (MailslotListener)
			{
				// Only the membership check runs under the lock; registration is moved to a
				// background task.
				name = (string)mailslotName;
				if (!string.IsNullOrEmpty(name))
				{
					exists = MailslotListener.ContainsKey(name);
				}
			}

			if (exists)
			{
				return;
			}

			// Run asynchronously to prevent a deadlock. This could happen if while registering that mailslot, some
			// notifications arrive, which in turn causes the job status to be fetched and thus the client instance
			// to be bound. In such a case, Client.Subscribe() is called, and this will wait until this method
			// returns.
			Task.Run(() =>
			{
				if (string.IsNullOrEmpty(name))
				{
					// The default name depends only on machine name and process id, so all
					// instances in one process share one listener and one reference count.
					name = $"\\\\.\\mailslot\\{Environment.MachineName}\\job_client_mailslot_{Process.GetCurrentProcess().Id}";
				}

				if (string.IsNullOrEmpty(name))
				{
					return;
				}

				lock (MailslotListener)
				{
					// Another instance already owns this listener, so this one just takes a
					// reference and hooks its handler.
					if (MailslotListener.TryGetValue(name, out var listener))
					{
						listener.AddRef();
						listener.Value.MessageReceived += MailslotMessageReceived;
						mailslotName = name;
						return;
					}

					try
					{
						// The service registration comes first; if it throws, nothing is stored
						// and mailslotName stays empty, so a later call retries.
						Service.RegisterMailslot(name);
						var mailslotListener = new MailslotListener($"{MailslotName.RootPath}{name}");
						mailslotListener.MessageReceived += MailslotMessageReceived;
						mailslotListener.Start();
						MailslotListener.Add(name, new RefCountDisposable<MailslotListener>(mailslotListener));
						mailslotName = name;
					}
					catch (ServiceUnavailableException)
					{
						// Cannot register when the job service is not connected.
					}
				}
			});
		}

		private void MailslotMessageReceived(object sender, MailslotMessageEventArgs mailslotMessageEventArgs)
		{
			// The payload is dispatched by its runtime type; other types are ignored.
			var eventArgs = mailslotMessageEventArgs.GetValue<EventArgs>();
			if (eventArgs is JobStatusChangedEventArgs jobStatusChangedEventArgs)
			{
				foreach (var pair in jobStatusChangedEventArgs.Status)
				{
					UpdateJobstatus(pair.Key, (JobStatus)pair.Value);
				}

				return;
			}

			if (eventArgs is JobCreatedEventArgs jobCreatedEventArgs)
			{
				// Copying the field first keeps a concurrent unsubscribe from nulling it between
				// the check and the call.
				var eh = jobCreated;
				eh?.Invoke(this, jobCreatedEventArgs);

				return;
			}

			if (eventArgs is JobDeletedEventArgs jobDeletedEventArgs)
			{
				var eh = jobDeleted;
				eh?.Invoke(this, jobDeletedEventArgs);

				return;
			}
		}

		private void RemoveMailslotListener()
		{
			lock (MailslotListener)
			{
				var name = (string)mailslotName;
				if (string.IsNullOrEmpty(name))
				{
					return;
				}

				if (!MailslotListener.TryGetValue(name, out var listener))
				{
					return;
				}

				// mailslotName is cleared even when other instances still hold references, so this
				// instance re-registers on its next bind or poll.
				listener.Value.MessageReceived -= MailslotMessageReceived;

				mailslotName = null;
				// Only when Release returns true is the shared entry removed and the service told
				// to unregister; errors from that call are swallowed.
				if (listener.Release())
				{
					MailslotListener.Remove(name);

					try
					{
						Service.UnregisterMailslot(name);
					}
					catch (Exception)
					{
						// ignored
					}
				}
			}
		}

		/// <summary>
		/// Same change test as polling, applied to one pushed status; an untracked id is added and
		/// so polled later, and a change is published at once as a one-job event.
		/// </summary>
		private void UpdateJobstatus(Guid id, JobStatus jobStatus)
		{
			var notify = false;

			jobs.AddOrUpdate(id,
				//Add
				k =>
				{
					notify = true;
					return jobStatus;
				},
				//Update
				(k, existingJobStatus) =>
				{
					notify = !jobStatus.Equals(existingJobStatus);
					return jobStatus;
				}
			);

			if (notify)
			{
				var values = new Dictionary<Guid, IJobStatus> { { id, jobStatus } };
				Publish(new JobStatusChangedEventArgs(this, values));
			}
		}
	}
}
