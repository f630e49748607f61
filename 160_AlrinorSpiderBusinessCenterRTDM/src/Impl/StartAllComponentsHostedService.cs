/*
 * Starts every registered real-time component once the host reports startup complete, and stops
 * them when the host begins shutting down. Both loops run over the same injected sequence, in the
 * same order, after the base class handling.
 */
using System.Collections.Generic;
using Alrinor.Spider.BusinessCenter.Http;
using Microsoft.Extensions.Hosting;

namespace Alrinor.Spider.BusinessCenter.RTDM.Impl
{
  internal class StartAllComponentsHostedService : StartupCompleteHostedServiceBase
  {
    private readonly IEnumerable<IRTDMProcessComponent> _components;

    public StartAllComponentsHostedService(IApplicationLifetime applicationLifetime, IEnumerable<IRTDMProcessComponent> components)
      : base(applicationLifetime)
    {
      _components = components;
    }

    protected override void OnStarted()
    {
      base.OnStarted();

      foreach (var component in _components)
        component.Start();
    }

    protected override void OnStopping()
    {
      base.OnStopping();

      foreach (var component in _components)
        component.Stop();
    }
  }
}
