namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    /// <summary>
    /// State of the LiveNet server itself, and how it reacts to the Business Center.
    /// </summary>
    public enum ServerStatusCode
    {
        /// <summary>
        /// If other LiveNet states are OK, the overall status is set to this.
        /// </summary>
        Ok,

        /// <summary>
        /// DLL Problem OR SQLite connection error
        /// </summary>
        NoDatabase,

        /// <summary>
        /// Call back to Business Center has some DLL/Page/Whatever issue
        /// </summary>
        NoCentralServer,

        /// <summary>
        /// Spider 2000 general failure really
        /// </summary>
        CentralServerTimeout,

        /// <summary>
        /// Returned when Spider2000 Service service API is not authenticated
        /// </summary>
        InvalidServicePasword,
    }
}
