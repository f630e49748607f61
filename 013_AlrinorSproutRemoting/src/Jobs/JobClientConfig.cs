using Alrinor.Sprout.Remoting.Generic;

namespace Alrinor.Sprout.Remoting.Jobs {
  /// <summary>
  /// Defines the configuration of the job client data model subscription service.
  /// </summary>
  public sealed class JobClientConfig : ClientConfig<IJobClientService> {
    /// <summary>
    /// Initializes a new instance of the <see cref="JobClientConfig"/> class using default configuration.
    /// </summary>
    public JobClientConfig() {
    }
  }
}
