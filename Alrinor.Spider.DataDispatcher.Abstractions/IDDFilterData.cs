namespace Alrinor.Spider.DataDispatcher.Abstractions
{
    /// <summary>
    /// Selects the events a client receives.
    /// </summary>
    public interface IDDFilterData
    {
    }
}
