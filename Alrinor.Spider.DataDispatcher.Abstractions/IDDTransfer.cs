namespace Alrinor.Spider.DataDispatcher.Abstractions
{
    /// <summary>
    /// One event sent through a data dispatcher.
    /// </summary>
    public interface IDDTransfer
    {
    }
}
