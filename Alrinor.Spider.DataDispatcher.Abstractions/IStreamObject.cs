namespace Alrinor.Spider.DataDispatcher.Abstractions
{
    /// <summary>
    /// The payload of a transfer.
    /// </summary>
    public interface IStreamObject
    {
    }
}
