namespace Alrinor.Spider.DataDispatcher.Abstractions
{
    /// <summary>
    /// A transfer whose event id and payload can be read in managed code.
    /// </summary>
    public interface IDDStreamTransfer : IDDTransfer
    {
        uint EventId { get; }

        IStreamObject StreamObject { get; }
    }
}
