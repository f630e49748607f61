using System;

namespace Alrinor.Spider.MonitoringFramework.Abstractions
{
    /// <summary>
    /// Runs a monitoring engine and hands out containers for its monitoring elements.
    /// </summary>
    public interface IMonitoringElementProvider : IDisposable
    {
        IMonitoringElementContainer CreateContainer(string basePath);

        void Stop();
    }
}
