using System;
using System.ComponentModel.Composition;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Remoting.Generic;

namespace Alrinor.Sprout.Remoting.Jobs {
  /// <summary>
  /// Defines an instance uses to produce <see cref="IJobClient"/> implementations.
  /// </summary>
  public sealed class JobClientFactory : ClientFactory<IJobClientService>, IJobClientFactory {
    /// <summary>
    /// Initializes a new instance of the <see cref="JobClientFactory"/> class using the specified configuration.
    /// </summary>
    /// <param name="jobClientConfig">
    /// Object containing the job client subscription service configuration.
    /// </param>
    public JobClientFactory(JobClientConfig jobClientConfig) : base(jobClientConfig) {
    }

    /// <inheritdoc />
    public IJobClient CreateClient() {
      ThrowIfDisposed();
      return new JobClient(this);
    }

    /// <inheritdoc />
    public void WaitForConnection(int retryCount, TimeSpan pollingPeriod) {
      // Makes retryCount + 1 attempts in all: with retryCount 2, the third failure is rethrown.
      var failedAttempts = 0;
      while (true) {
        try {
          // Each attempt uses a throwaway client that is disposed whether the probe succeeds or
          // fails.
          using (var jobClient = new JobClient(this, false)) {
            // Reading HostInfo forces a round trip to the service; any exception counts as a
            // failed attempt.
            var unused = jobClient.HostInfo;
            return;
          }
        } catch (Exception) {
          if (failedAttempts++ >= retryCount)
            throw;
          // Blocks the calling thread between attempts, so the total wait can reach retryCount
          // times pollingPeriod.
          System.Threading.Thread.Sleep(pollingPeriod);
        }
      }
    }
  }
}
