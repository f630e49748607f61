using System;

namespace Alrinor.Spider.MonitoringFramework.Abstractions
{
    /// <summary>
    /// The monitoring elements published under one base path.
    /// </summary>
    public interface IMonitoringElementContainer : IDisposable
    {
        void Clear();
    }
}
