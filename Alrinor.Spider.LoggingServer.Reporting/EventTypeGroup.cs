namespace Alrinor.Spider.LoggingServer.Reporting
{
    /// <summary>
    /// Which set of rover connection event types a report asks for: the public ones shown to
    /// customers, or the private (internal) full set.
    /// </summary>
    public enum EventTypeGroup
    {
        Public,
        Private
    }
}
