namespace Alrinor.Spider.DataDispatcher.Abstractions
{
    /// <summary>
    /// How a data dispatcher server checks the clients that connect.
    /// </summary>
    public interface IDataDispatcherAuthentication
    {
    }
}
