namespace Alrinor.Spider.DataDispatcher.Abstractions
{
    /// <summary>
    /// Receives the transfers that reach a data dispatcher client.
    /// </summary>
    public interface IDDClientCallback
    {
        void OnReceive(IDDTransfer transfer);
    }
}
