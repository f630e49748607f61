namespace Alrinor.Spider.DataDispatcher.Abstractions
{
    /// <summary>
    /// A client that can send transfers back to the dispatcher it is connected to.
    /// </summary>
    public interface IDDTransferSender
    {
        void Send(IDDTransfer transfer);
    }
}
