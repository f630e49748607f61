namespace Alrinor.Spider.MonitoringFramework.Spider
{
    public partial class SpiderMonitoringElementContainer
    {
        /// <summary>
        /// Creates the native container for the base path.
        /// </summary>
        private unsafe void Initialize(string basePath)
        {
            this.m_container = CMonitorElementContainer.Create(basePath);
        }
    }
}
