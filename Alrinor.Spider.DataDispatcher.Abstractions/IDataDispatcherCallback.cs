namespace Alrinor.Spider.DataDispatcher.Abstractions
{
    /// <summary>
    /// Receives the events of a data dispatcher server.
    /// </summary>
    public interface IDataDispatcherCallback
    {
    }
}
