namespace Alrinor.Spider.DataDispatcher.Abstractions
{
    /// <summary>
    /// A client's name, id and password, by which it identifies itself to a server.
    /// </summary>
    public interface IDDClientInfo
    {
    }
}
